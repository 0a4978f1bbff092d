namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The help and pay-chart pages of a game, turned by the dashboard.
	/// </summary>
	public class HydraPaychart
	{
		protected PhantomArrayList<PhantomSprite> pListPages = new PhantomArrayList<PhantomSprite>();
		protected PhantomSample pSample_Open;
		protected int iCurrentPage;
		/// <summary>
		/// The animated elements drawn over each page (the page's index is the key).
		/// </summary>
		protected System.Collections.Generic.Dictionary<int, PhantomArrayList<PhantomSprite>> pElements = new System.Collections.Generic.Dictionary<int, PhantomArrayList<PhantomSprite>>();

		/// <summary>
		/// Where the pages are when closed, and how long (ms) they take to move in and out.
		/// </summary>
		public void SetOffScreenDrawRectAndMoveDuration(PhantomRect rect, float fDuration)
		{
		}

		public void SetPayglassDrawRect(PhantomRect rect)
		{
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

		/// <summary>
		/// An animation drawn on the page in the rect (flags: how it is made).
		/// </summary>
		public void AddElementAnimatingTileMap(AnimatingTileMap animation, PhantomRect rect, int iPage, bool bAnimated, int iFlags)
		{
			var element = new PhantomSprite();
			element.CreateFromAnimatingTileMap(animation);
			element.SetMidPosition(new PhantomPoint(rect.x + rect.w / 2f, rect.y + rect.h / 2f));
			if (bAnimated) { element.StartAnimation(); }
			if (!pElements.ContainsKey(iPage)) { pElements[iPage] = new PhantomArrayList<PhantomSprite>(); }
			pElements[iPage].Add(element);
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
			PhantomArrayList<PhantomSprite> elements;
			if (pElements.TryGetValue(iCurrentPage, out elements))
			{
				foreach (PhantomSprite element in elements) { element.Update(); }
			}
		}
	}
}
