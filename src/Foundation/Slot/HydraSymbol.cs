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
		/// <summary>
		/// Of a wild: the pays of a line of wilds alone, when they differ from its own pays.
		/// </summary>
		protected int[]            iWildOnlySymbolPays;
		protected bool bScatterPayMustBeAdjacent;
		protected bool bCountOneScatterPerReel;
		protected PhantomArrayList<HydraSymbolActionHitAnimation> pListActions = new PhantomArrayList<HydraSymbolActionHitAnimation>();
		protected bool bIsWild;
		protected bool bWildPaysOnItsOwn;
		protected bool bIsScatter;
		protected bool bIsBonus;
		protected bool bRenderAnimated;
		protected bool bRenderOverPaylines;
		/// <summary>
		/// The multiplier the symbol gives a payline it wins on (and a line of wilds alone); several
		/// additive multipliers on a line add up.
		/// </summary>
		protected int  iPaylineMultiplier = 1;
		protected int  iWildOnlyMultiplier = 1;
		protected bool bMultiplierAdditive;
		protected RenderTransform pRenderTransform = new RenderTransform();
		protected PhantomArrayList<PhantomSprite> pAECompSymbolAnimations = new PhantomArrayList<PhantomSprite>();
		/// <summary>
		/// Holds the fades queued on the symbol (a win's blink).
		/// </summary>
		public PhantomSprite pSprite_Controller = new PhantomSprite();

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
		/// The pay for the given count of this symbol, in bets (its row is by column, count minus 1).
		/// </summary>
		public int GetSymbolPay(int count)
		{
			return count >= 1 && count <= iSymbolPays.Length ? iSymbolPays[count - 1] : 0;
		}

		/// <summary>
		/// A wild stands in for the other symbols of a line (never a scatter or bonus symbol); it pays
		/// a line of its own only if bPaysOnItsOwn.
		/// </summary>
		public void SetWildOnlySymbolPay(int[] pays)
		{
			iWildOnlySymbolPays = pays;
		}

		/// <summary>
		/// The pay of a line of this many wilds alone, in bets.
		/// </summary>
		public int GetWildOnlySymbolPay(int count)
		{
			int[] pays = iWildOnlySymbolPays ?? iSymbolPays;
			return count >= 1 && count <= pays.Length ? pays[count - 1] : 0;
		}

		/// <summary>
		/// Of a scatter: only scatters on adjacent reels from the first count.
		/// </summary>
		public bool ScatterPayMustBeAdjacent()
		{
			return bScatterPayMustBeAdjacent;
		}

		/// <summary>
		/// Of a scatter: a reel counts at most one.
		/// </summary>
		public bool CountOneScatterPerReel()
		{
			return bCountOneScatterPerReel;
		}

		public void SetSymbolRank(int iRank)
		{
		}

		public void SetPaylineMultiplierBehavior(int iMultiplier, bool bMultiplies)
		{
			iPaylineMultiplier = bMultiplies ? iMultiplier : 1;
		}

		public void SetWildOnlyMultiplierBehavior(int iMultiplier, bool bMultiplies)
		{
			iWildOnlyMultiplier = bMultiplies ? iMultiplier : 1;
		}

		public void SetMultiplierBehaviorAdditive()
		{
			bMultiplierAdditive = true;
		}

		public bool IsMultiplierBehaviorAdditive()
		{
			return bMultiplierAdditive;
		}

		/// <summary>
		/// The multiplier of a payline the symbol is on (of a line of wilds alone when bWildOnly).
		/// </summary>
		public int GetPaylineMultiplier(bool bWildOnly)
		{
			return bWildOnly ? iWildOnlyMultiplier : iPaylineMultiplier;
		}

		public void SetVisibility(bool bVisibleIn)
		{
		}

		/// <summary>
		/// Queues an animation of the symbol (the renderer stand-in shows nothing).
		/// </summary>
		public void AddHydraActionToQueue(HydraSymbolActionHitAnimation action)
		{
			pListActions.Add(action);
		}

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

		public void SetAnimatingTileMap(AnimatingTileMap animation)
		{
			pAnimation = animation;
		}

		/// <summary>
		/// The symbol's rect (its size) centred where it is drawn now.
		/// </summary>
		public PhantomRect GetRectAtCurrentPosition()
		{
			PhantomPoint mid = midPosition;
			return new PhantomRect(mid.x - fSymbolWidth / 2f, mid.y - fSymbolHeight / 2f, fSymbolWidth, fSymbolHeight);
		}

		/// <summary>
		/// How long (ms) the symbol's win animation plays.
		/// </summary>
		public void SetAnimationDuration(float fDuration)
		{
		}

		/// <summary>
		/// The scale, colour and fade the symbol is drawn with.
		/// </summary>
		public RenderTransform GetRenderTransform()
		{
			return pRenderTransform;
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

		public void StopAnimation()
		{
			foreach (PhantomSprite sprite in pAECompSymbolAnimations)
			{
				sprite.StopAnimation();
			}
			pListActions.Clear();
		}

		/// <summary>
		/// The symbol's art changed: it is drawn anew.
		/// </summary>
		public void SetSymbolAsDirty()
		{
		}

		public virtual void Draw(RenderTransform trans)
		{
		}

		/// <summary>
		/// Whether the symbol is drawn with the reels' second layer, over the others.
		/// </summary>
		public virtual bool DoesSymbolRenderOnSecondLayer()
		{
			return false;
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
			pNewSymbol.iWildOnlySymbolPays = iWildOnlySymbolPays;
			pNewSymbol.bScatterPayMustBeAdjacent = bScatterPayMustBeAdjacent;
			pNewSymbol.bCountOneScatterPerReel   = bCountOneScatterPerReel;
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
