namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel symbol: its index on the strips, its animation and size, and where it is drawn.
	/// </summary>
	public class HydraSymbol
	{
		protected int              iSymbolIndex;
		protected AnimatingTileMap pAnimation;
		protected float            fSymbolWidth;
		protected float            fSymbolHeight;
		protected PhantomPoint     midPosition;

		public HydraSymbol(int index, AnimatingTileMap animation, float width, float height)
		{
			iSymbolIndex  = index;
			pAnimation    = animation;
			fSymbolWidth  = width;
			fSymbolHeight = height;
		}

		public virtual void Draw(RenderTransform trans)
		{
		}

		public virtual void SetMidPosition(PhantomPoint pMidPoint)
		{
			midPosition = pMidPoint;
		}

		protected virtual HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new HydraSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
		}

		protected virtual void CopyInto_Cheap(HydraSymbol pNewSymbol)
		{
			pNewSymbol.midPosition = midPosition;
		}
	}
}
