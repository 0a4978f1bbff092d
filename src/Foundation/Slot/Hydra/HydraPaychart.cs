namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The help and pay-chart pages of a game, turned by the dashboard.
	/// </summary>
	public class HydraPaychart
	{
		protected PhantomArrayList<PhantomSprite> pListPages = new PhantomArrayList<PhantomSprite>();
		protected PhantomRect   payglassDrawRect;
		protected PhantomRect   offScreenDrawRect;
		protected float         fMoveDuration;
		protected PhantomSample pSample_Open;
		protected int iCurrentPage;

		/// <summary>
		/// Where the pages are when closed, and how long (ms) they take to move in and out.
		/// </summary>
		public void SetOffScreenDrawRectAndMoveDuration(PhantomRect rect, float fDuration)
		{
			offScreenDrawRect = rect;
			fMoveDuration     = fDuration;
		}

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

		/// <summary>
		/// A page drawn from the texture.
		/// </summary>
		public void AddPaychartPage(PhantomTexture pageTexture)
		{
			var page = new PhantomSprite();
			page.CreateFromPhantomTexture(pageTexture);
			AddPaychartPageSprite(page);
		}

		/// <summary>
		/// A texture drawn on the page in the rect.
		/// </summary>
		public void AddElementTexture(PhantomTexture texture, PhantomRect rect, int iPage, bool bAnimated, int iLayer)
		{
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
