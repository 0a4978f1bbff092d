namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The help and pay-chart pages of a game, turned by the dashboard.
	/// </summary>
	public class HydraPaychart
	{
		protected PhantomArrayList<PhantomSprite> pListPages = new PhantomArrayList<PhantomSprite>();
		protected PhantomRect   payglassDrawRect;
		protected PhantomSample pSample_Open;
		protected int iCurrentPage;

		public void SetPayglassDrawRect(PhantomRect rect)
		{
			payglassDrawRect = rect;
		}

		public void SetPaychartOpenSound(PhantomSample sample)
		{
			pSample_Open = sample;
		}

		public void AddPaychartPageSprite(PhantomSprite page)
		{
			pListPages.Add(page);
		}

		public int GetCurrentPage()
		{
			return iCurrentPage;
		}

		public void Open()
		{
			iCurrentPage = 0;
			if (pSample_Open != null) { pSample_Open.Play(); }
		}

		public void NextPage()
		{
			if (pListPages.Size() > 0) { iCurrentPage = (iCurrentPage + 1) % pListPages.Size(); }
		}

		public void PreviousPage()
		{
			if (pListPages.Size() > 0) { iCurrentPage = (iCurrentPage + pListPages.Size() - 1) % pListPages.Size(); }
		}

		public void Update()
		{
			if (iCurrentPage < pListPages.Size()) { pListPages[iCurrentPage].Update(); }
		}
	}
}
