namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel symbol: its index on the strips, its pays, whether it is wild, scatter or bonus, its
	/// animation and size, and where it is drawn.
	/// </summary>
	public class HydraSymbol
	{
		protected int              iSymbolIndex;
		protected AnimatingTileMap pAnimation;
		protected float            fSymbolWidth;
		protected float            fSymbolHeight;
		protected PhantomPoint     midPosition;
		protected int[]            iSymbolPays = new int[0];
		protected bool bIsWild;
		protected bool bWildPaysOnItsOwn;
		protected bool bIsScatter;
		protected bool bIsBonus;
		protected bool bRenderAnimated;
		protected bool bRenderOverPaylines;
		protected PhantomArrayList<PhantomSprite> pAECompSymbolAnimations = new PhantomArrayList<PhantomSprite>();

		public HydraSymbol(int index, AnimatingTileMap animation, float width, float height)
		{
			iSymbolIndex  = index;
			pAnimation    = animation;
			fSymbolWidth  = width;
			fSymbolHeight = height;
		}

		public int GetIndex()
		{
			return iSymbolIndex;
		}

		public void SetSymbolPay(int[] pays)
		{
			iSymbolPays = pays;
		}

		/// <summary>
		/// The pay for the given count of this symbol, in bets.
		/// </summary>
		public int GetSymbolPay(int count)
		{
			return count >= 0 && count < iSymbolPays.Length ? iSymbolPays[count] : 0;
		}

		/// <summary>
		/// A wild stands in for the other symbols of a line (never a scatter or bonus symbol); it pays
		/// a line of its own only if bPaysOnItsOwn.
		/// </summary>
		public void SetWildBehavior(bool bWild, bool bPaysOnItsOwn)
		{
			bIsWild           = bWild;
			bWildPaysOnItsOwn = bPaysOnItsOwn;
		}

		public bool SymbolIsWild()
		{
			return bIsWild;
		}

		public bool WildPaysOnItsOwn()
		{
			return bWildPaysOnItsOwn;
		}

		public void SetIsScatterSymbol(bool bScatter)
		{
			bIsScatter = bScatter;
		}

		public bool IsScatterSymbol()
		{
			return bIsScatter;
		}

		public void SetIsBonusSymbol(bool bBonus)
		{
			bIsBonus = bBonus;
		}

		public bool IsBonusSymbol()
		{
			return bIsBonus;
		}

		public void SetRenderBehavior(bool bAnimated, bool bOverPaylines)
		{
			bRenderAnimated     = bAnimated;
			bRenderOverPaylines = bOverPaylines;
		}

		public AnimatingTileMap GetAnimatingTileMap()
		{
			return pAnimation;
		}

		public void SetAECompAsSymbolAnimation(AnimatingAEComposition pComp)
		{
			pAECompSymbolAnimations.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(pComp, midPosition, 1f));
		}

		public void ClearListOfAECompsAsSymbolsAnimations()
		{
			pAECompSymbolAnimations.Clear();
		}

		public PhantomArrayList<PhantomSprite> GetAECompSymbolAnimations()
		{
			return pAECompSymbolAnimations;
		}

		public void StartAnimation(WinningLineTypes lineType)
		{
			foreach (PhantomSprite sprite in pAECompSymbolAnimations)
			{
				sprite.StartAnimation();
			}
		}

		public virtual void Draw(RenderTransform trans)
		{
		}

		public virtual void SetMidPosition(PhantomPoint pMidPoint)
		{
			midPosition = pMidPoint;
		}

		public PhantomPoint GetMidPosition()
		{
			return midPosition;
		}

		/// <summary>
		/// A copy of the symbol with its own flags and animations, sharing its art.
		/// </summary>
		public HydraSymbol Clone(bool bDeep)
		{
			HydraSymbol pNewSymbol = GetNewInstaceOfSymbolForCloning();
			CopyInto_Cheap(pNewSymbol);
			return pNewSymbol;
		}

		protected virtual HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new HydraSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
		}

		protected virtual void CopyInto_Cheap(HydraSymbol pNewSymbol)
		{
			pNewSymbol.midPosition         = midPosition;
			pNewSymbol.iSymbolPays         = iSymbolPays;
			pNewSymbol.bIsWild             = bIsWild;
			pNewSymbol.bWildPaysOnItsOwn   = bWildPaysOnItsOwn;
			pNewSymbol.bIsScatter          = bIsScatter;
			pNewSymbol.bIsBonus            = bIsBonus;
			pNewSymbol.bRenderAnimated     = bRenderAnimated;
			pNewSymbol.bRenderOverPaylines = bRenderOverPaylines;
			pNewSymbol.pAECompSymbolAnimations.AddRange(pAECompSymbolAnimations);
		}
	}
}
