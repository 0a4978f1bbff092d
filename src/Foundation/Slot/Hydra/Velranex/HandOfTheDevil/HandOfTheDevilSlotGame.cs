/*
 * Runs a five-reel, three-row slot game with two reel sets: set 0 for base spins and set 1 for
 * free spins, swapped by the calibrate methods. The init overrides build the symbols, reels,
 * sprites, celebrations and cheat buttons from the asset maps and coordinate loaders, so they rely
 * on the asset maps being registered first. During a spin, each reel landing stops the next reel
 * and may trigger wild-expansion and bonus-landing effects, and two timer sprites hold back the
 * spinning-reel state until those effects finish. After a spin, the bonus queue can hold, in
 * order, the Devil's Deck pick, a five-of-a-kind banner, the devil picks bonus, free games with a
 * transition in, and a transition out after the last free spin. The Devil's Deck runs as a
 * substate machine with enter, update and exit handlers, advanced by queued dummy actions on
 * pSprite_BonusTimer and by card-pick callbacks; locked wilds are carried across free spins in
 * bLockedSymbols.
 */
using System;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil
{
	public class HandOfTheDevilSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Used as a timer rather than a visible sprite: dummy actions are queued on it, and its
		/// ActionsComplete gates the spinning-reel state, every bonus update and each Devil's Deck
		/// substate change.
		/// </summary>
		public PhantomSprite pSprite_BonusTimer = new PhantomSprite();
		/// <summary>
		/// Second timer, set by PlayBonusLanding to the length of the bonus-symbol hit animation;
		/// UpdateSpinningReelsState waits for it as well as for pSprite_BonusTimer.
		/// </summary>
		public PhantomSprite pSprite_BonusAnimTimer = new PhantomSprite();
		/// <summary>
		/// Completes partway through the transition-out screen and signals UpdateTransOutBonus to
		/// swap back to the base reel set while the tally screen covers the reels. It is only
		/// updated in RenderSymbolOverlayLayer.
		/// </summary>
		protected PhantomSprite pSprite_TransOutTimer = new PhantomSprite();
		
		private const float _FLOAT0 = 0.0f;
		private const float _FLOAT1 = 1.0f;
		
		/// <summary>
		/// Milliseconds; the fade length for the payline fire sprites and for sound fade-outs.
		/// </summary>
		private const float _SHORT_DURATION = 125.0f;

		/// <summary>
		/// Frames per second for tile-map animations, and the divisor that turns an end frame into
		/// milliseconds: an end frame of 32 gives 1000 * 32 / 16 = 2000 ms.
		/// </summary>
		private const float _STANDARD_FRAMERATE = 16.0f;
		private const float _SEC2MS = 1000.0f;
		
		/// <summary>
		/// Each time a reel lands, the next reel is told to stop after this many milliseconds, so
		/// the reels stop one after another from left to right.
		/// </summary>
		private const float _BASE_REELSTOP_DELAY = 125.0f;

		/// <summary>
		/// Fade level the black box reaches while the five-of-a-kind banner is shown.
		/// </summary>
		private const float _BLACK_BOX_FADE = 0.7f;

		/// <summary>
		/// Total on-screen time of one payline fire: it fades in over 125 ms, starts fading out at
		/// 937.5 - 125 = 812.5 ms, and is gone at 937.5 ms.
		/// </summary>
		private const float _DURATION_PAYLINE_ANIM		= 937.5f;

		/// <summary>
		/// After this many picks without a match, evaluation moves to revealing every card.
		/// </summary>
		private const int nDevilsDeckCardPickMax		= 2;

		/// <summary>
		/// Devil's Deck substates, normally entered in numeric order apart from the loop back from
		/// evaluation to waiting for a pick. The value 8000 lies outside that range and is entered
		/// from the cards-appear state only while the prize-visibility cheat is on. The value -1 in
		/// iDevilsDeckSubstate means no substate is active.
		/// </summary>
		private const int iDEVILSDECK_TRANSIN								= 0;
		private const int iDEVILSDECK_CARDS_APPEAR							= 1;
		private const int iDEVILSDECK_WAIT_FOR_PICK							= 2;
		private const int iDEVILSDECK_REVEAL_PICK							= 3;
		private const int iDEVILSDECK_EVALUATE_RESULTS						= 4;
		private const int iDEVILSDECK_REVEAL_ALL							= 5;
		private const int iDEVILSDECK_END_GAME								= 6;
		private const int iDEVILSDECK_TRANSOUT								= 7;
		private const int iDEVILSDECK_CRAPPY_HACK_STATE_TO_CHEAT_THE_PRIZES	= 8000;

		protected PhantomSprite pSprite_FiveOfAKind;
		protected PhantomSprite pSprite_TransOutIntro;
		protected PhantomSprite pSprite_TransOutBackGround;
		protected PhantomSprite pSprite_TransOutOutro;
		protected PhantomSprite pSprite_TallyFont;
		protected CreditAccumulator tallyCreditAccumulator;
		protected bool bIsNormalSpinsCalibrated;
		
		private HandOfTheDevilAssetMap assetMap_HotD;
		private HydraVelranexAssetMap assetMap_Velranex;
		
		private CoordLoader cl_HotD;
		private CoordLoader cl_Velranex;
		
		/// <summary>
		/// One sprite per reel, indexed by reel ID and drawn over the whole reel when it fills with
		/// wilds.
		/// </summary>
		private PhantomSprite[] pSprites_WildExpand = new PhantomSprite[5];

		private PhantomSprite pSprite_ReelFrameAnticipation = new PhantomSprite();

		/// <summary>
		/// Holds iNumberOfReels sprites, but HandleShowWinningLine indexes them by position along
		/// the payline and moves each one onto the matching symbol.
		/// </summary>
		private PhantomSprite[] pSprites_PaylineFires;
		
		public HandOfTheDevilDevilPicks devilPicksBonus;
		
		/// <summary>
		/// Set from devilPicksBonus.GetSelectedMultiplier when the free games start. It selects the
		/// multiplier wild used for locked symbols as index 12 + multiplier - 1, so a multiplier of
		/// 3 gives symbol 14.
		/// </summary>
		private int iCurrentMultiplier;

		/// <summary>
		/// Number of bonus symbols (index 11) seen so far as the reels of the current spin land. It
		/// picks the escalating landing sound and gates the landing animation, and is reset to 0
		/// every spin.
		/// </summary>
		private int iBonusSymbolsLanded;
		/// <summary>
		/// Indexed [reel][row] with rows 0 to 3, matching the symbol rows the reels report. True
		/// marks a position that holds a locked multiplier wild for the rest of the free games;
		/// CalibrateNormalSpins clears every entry.
		/// </summary>
		private bool[][] bLockedSymbols;
		/// <summary>
		/// Same shape as bLockedSymbols; each sprite shows the locked wild at its position between
		/// spins, because SetLockingWilds hides it once the real symbol has been written into the
		/// reel.
		/// </summary>
		private PhantomSprite[][] pSprites_lockedSymbols;
		private PhantomSprite pSprite_BonusReelsInPlay;
		/// <summary>
		/// Per-reel flag so the full-reel wild flame plays at most once per reel in a free-games
		/// session; CalibrateFreeSpins clears it.
		/// </summary>
		private bool[] bReelAlreadyPlayedFlame;
		private PhantomSprite pSprite_Logo;
		private PhantomSprite pSprite_Sounds;
		private PhantomSample pSample_AnticipationQuip;

		/// <summary>
		/// Cheat toggles and the cheat-window button indices their text colours are kept in sync
		/// with.
		/// </summary>
		private bool bIsCheatingDevilsDeck;
		private bool bIsCheatingDevilsDeckVisibility;
		private int iCheatDevilsDeckIndex;
		private int iCheatDevilsDeckVisibilityIndex;

		/// <summary>
		/// Suit (0 to 3) chosen by the math model as the winning suit; the player wins when the
		/// suit of the last card picked equals it.
		/// </summary>
		private int iDevilsDeckPrizeSuit;
		/// <summary>
		/// Current Devil's Deck substate, or -1 when the feature is not running (set by
		/// ResetSpinBasedVariables and by the final switch out of the transition out).
		/// </summary>
		private int iDevilsDeckSubstate;
		/// <summary>
		/// Prize multiplier from the math model. The credit award is this value times the total
		/// bet, so 50 at a total bet of 30 gives 1500.
		/// </summary>
		private int iDevilsDeckPrizeValue;
		private int iDevilsDeckLastPickedSuit;
		private int nDevilsDeckCardsPicked;

		private PhantomSprite pSprite_FireLoop;
		private PhantomSprite pSprite_DevilsDeckInfotext;
		private PhantomSprite pSprite_DevilsDeckTally;
		private PhantomSprite pSprite_DevilsDeckTallyText;
		private PhantomSprite pSprite_DevilsDeckPickInstructions;
		private PhantomSprite pSprite_DevilsDeckMeter;
		private PhantomSprite pSprite_DevilsDeckMeterText;
		private PhantomSprite pSprite_DevilsDeckBackground;
		private PhantomSprite[] pSprites_DevilsDeckUnpickedOverlays;
		private PhantomSprite[] pSprites_DevilsDeckWinnerBanners;

		/// <summary>
		/// Start and end points for the Devil's Deck slide; InitCoords builds each off-screen point
		/// as a copy of the on-screen point with y increased by 1.
		/// </summary>
		private PhantomPoint pPoint_FireLoopOffscreen;
		private PhantomPoint pPoint_DevilsDeckBackgroundOffscreen;
		private PhantomPoint pPoint_DevilsDeckInfotextOffscreen;
		private PhantomPoint pPoint_DevilsDeckMeterOffscreen;
		private PhantomPoint pPoint_DevilsDeckMeterTextOffscreen;
		private PhantomPoint pPoint_FireLoopOnscreen;
		private PhantomPoint pPoint_DevilsDeckBackgroundOnscreen;
		private PhantomPoint pPoint_DevilsDeckInfotextOnscreen;
		private PhantomPoint pPoint_DevilsDeckMeterOnscreen;
		private PhantomPoint pPoint_DevilsDeckMeterTextOnscreen;

		/// <summary>
		/// Parallel lists sharing one index per card: the pickem object and whether that card is
		/// still unpicked.
		/// </summary>
		private PhantomArrayList<HydraPickemObject> pList_DevilsDeckPickems;
		private PhantomArrayList<bool> pList_DevilsPickemRemainsUnpicked;

		/// <summary>
		/// Multiplier forced into the devil picks bonus, or -1 when no multiplier cheat is
		/// selected.
		/// </summary>
		private int iCheatMultiplier;
		private bool bIsCheating1x;
		private int iCheat1xIndex;
		private bool bIsCheating2x;
		private int iCheat2xIndex;
		private bool bIsCheating3x;
		private int iCheat3xIndex;
		private bool bIsCheating4x;
		private int iCheat4xIndex;
		private bool bIsCheating5x;
		private int iCheat5xIndex;

		/// <summary>
		/// Only checked in ResetSpinBasedVariables, where it gates re-showing the locked wild
		/// sprites at the start of a free spin.
		/// </summary>
		public bool						drawStuff = true;

		/// <summary>
		/// All 17 symbol definitions, cloned separately for each reel set so the two sets do not
		/// share symbol instances.
		/// </summary>
		private HydraSymbol[] pSymbols_Main = new HydraSymbol[17];
		private HydraSymbol[] pSymbols_Free = new HydraSymbol[17];
		private int iNumberOfReels = 5;
		private int iNumberOfRows = 3;

		/// <summary>
		/// Milliseconds the Devil's Deck sprites take to slide between their off-screen and
		/// on-screen points, in both directions.
		/// </summary>
		private float fDevilsDeckAscendDuration = 500.0f;

		public float fX = 1280.0f;
		public float fY = 720.0f;

		public HandOfTheDevilSlotGame()
		{
		}
		
		#region Inits
		public override string GetSlotName()
		{
			return "Hand of the Devil";
		}
		
		/// <summary>
		/// devilPicksBonus is created in InitPostAssetVariables, so this override relies on that
		/// step having run.
		/// </summary>
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			devilPicksBonus.RemoveSlotEventListeners();
		}
		
		public override PhantomSample	GetIntroMusic()							{ return assetMap_HotD.pSample_HOTD_SLOT_INTRO; }
		
		/// <summary>
		/// Runs before assets load. The pickem lists and the sound sprite are created here because
		/// UpdateGame iterates or updates them on every frame.
		/// </summary>
		public override void			InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			m_iFeatureBet		= 10;
			pSprite_Sounds		= new PhantomSprite();
			pList_DevilsDeckPickems = new PhantomArrayList<HydraPickemObject>();
			pList_DevilsPickemRemainsUnpicked = new PhantomArrayList<bool>();
			// -1 marks that no multiplier cheat is active; the cheat buttons set 1 to 5.
			iCheatMultiplier	= -1;
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			
			// The payline count comes from the shapes in the config asset, and every payline is
			// bet.
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("HandOfTheDevil_30_PaylineConfig") );
			
			m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			
			// Both maps are added to the manager here; InitBaseGameCoords later reads their
			// coordinate loaders, so this step must come first.
			assetMap_HotD = new HandOfTheDevilAssetMap(atlas);
			assetMapManager.Add(assetMap_HotD);

			assetMap_Velranex = new HydraVelranexAssetMap(atlas);
			assetMapManager.Add(assetMap_Velranex);
		}
		
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			
			cl_HotD = assetMap_HotD.cl_HotD;
			cl_Velranex = assetMap_Velranex.coordLoader_DASH;
			
			// Only the first base coordinate is replaced; the remaining entries keep whatever the
			// base class set.
			pList_HydraBaseCoords.ReplaceAt(0, cl_HotD.GetRect(0));
		}

		protected override void InitPaychartCoords()
		{
			base.InitPaychartCoords();
			
			pList_HydraPaychartCoords.ReplaceAt(3, cl_Velranex.GetRect(12));
			pList_HydraPaychartCoords.ReplaceAt(0, cl_Velranex.GetRect(13));
			pList_HydraPaychartCoords.ReplaceAt(1, cl_Velranex.GetRect(14));
			pList_HydraPaychartCoords.ReplaceAt(2, cl_Velranex.GetRect(15));
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			
			// The math model must be loaded here, because InitSymbolLists reads symbol pays from
			// it and InitReelSets reads reel probabilities from it.
			mathModel = new HandOfTheDevilMathModel();
			mathModel.SetMathLoader(assetMap_HotD.ml_HotD);
			mathModel.InitMathVars();
		}
		
		protected override void InitSymbolRanks()
		{
			base.InitSymbolRanks();
			
			// Symbols 0 to 7 rank equal to their index.
			iSymbolRank[0]		= 0;
			iSymbolRank[1]		= 1;
			iSymbolRank[2]		= 2;
			iSymbolRank[3]		= 3;
			iSymbolRank[4]		= 4;
			iSymbolRank[5]		= 5;
			iSymbolRank[6]		= 6;
			iSymbolRank[7]		= 7;
		}
		
		public override void		InitPaylineRenderer()
		{
			paylineRenderer			= new HydraPaylineRenderer(null, null);
		}

		protected override void		InitSymbolLists()
		{
			base.InitSymbolLists();
			
			HydraSymbol	symTemp;
			
			PhantomRect	rectTemp		= cl_HotD.GetRect(7);
			
			// Builds all 17 symbols the same way and then marks the special ones: 0 and 12 to 16
			// act as wilds, 12 to 16 also multiply the payline, and 11 is both the bonus and the
			// scatter symbol.
			for (int i = 0; i < 17; ++i)
			{
				symTemp         = new HydraSymbol(i, assetMap_HotD.pAnims_Main[i].Clone(), rectTemp.w, rectTemp.h);
				symTemp.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				symTemp.SetSymbolRank( iSymbolRank[i] );

				// && binds tighter than ||, so this reads as symbol 0 or any symbol from 12 to 16.
				if (i == 0 || i >= 12 && i <= 16)
				{
					symTemp.SetWildBehavior(true, true);
				}
				
				if (i >= 12 && i <= 16)
				{
					// Multiplier equals the symbol index minus 11: symbol 12 gives 1x and symbol
					// 16 gives 5x.
					symTemp.SetPaylineMultiplierBehavior(i - 12 + 1, false);
				}

				if (i == 11)
				{
					symTemp.SetIsBonusSymbol(true);
					symTemp.SetIsScatterSymbol(true);
				}
				
				
				// Each set gets its own clone, so state changed on a base-game symbol does not
				// carry into the free-spin symbols.
				pSymbols_Main[i]=symTemp.Clone(false);
				pSymbols_Free[i]=symTemp.Clone(false);
			}
		}

		/// <summary>
		/// Builds one reel set with iNumberOfReels reels sharing the same symbol list, each reel
		/// with its own strip probabilities. Only set 0 starts active, visible and broadcasting
		/// line info; set 1 is switched on by CalibrateFreeSpins.
		/// </summary>
		protected override void		InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			HydraReelSet	set = new HydraReelSet();
			
			int				i = 0;
			bool			isDefault = (iSetID == 0);
			
			set.SetNumberOfReels(iNumberOfReels);
			set.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
			set.SetReelSetID(iSetID);
			set.AttachPaylineShapes(paylines);
			set.AttachPaylineColors(paylineColors);
			set.SetBetPerLine(betPerLine);
			set.SetPaylinesBetCount(m_iPaylinesBetCount);
			
			for (i = 0; i < iNumberOfReels; ++i)
			{
				HydraSlotReel	reel		= new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i));
				PhantomSample	pReelStop;

				// Reels 0 to 3 use one stop sound and the last reel uses a different one.
				if (i < iNumberOfReels - 1)
				{
					pReelStop	= assetMap_HotD.pSample_ST_BG_ReelStop1;
				}
				else
				{
					pReelStop	= assetMap_HotD.pSample_ST_BG_ReelStop5;
				}
			
				reel.SetReelStopSound(pReelStop);

				set.Add(reel);
			}
			
			// The landing handler chains the stops: each landing stops the next reel.
			set.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEventForReels));
			
			set.AttachPaylineRenderer(paylineRenderer as HydraPaylineRenderer);
			set.SetIsActive(isDefault);
			set.SetIsVisible(isDefault);
			set.SetDoBroadcastLineInfo(isDefault);
			
			set.AttachReelFrameTexture(assetMap_HotD.pTexture_ReelFrame);
			
			set.Init();

			// Without the in-game dashboard, the set's own message text is turned off.
			if (!HydraReelSlotGame.CONFIG_UsingInGameDashboard)
			{
				set.DisableMessageText();
			}
			
			pListReelSets.Add(set);
		}
		
		
		/// <summary>
		/// Maps reels 0 to 4 to coordinate rects 2 to 6. iSetID is not used, so both reel sets
		/// share the same geometry; any other reel ID leaves the rect ID at -1.
		/// </summary>
		private PhantomRect	GetRectForReel(int iSetID, int iReelID)
		{
			int			iReelRectID	= -1;
			
			switch(iReelID)
			{
			case 0:
				iReelRectID		= 2;
				break;
			case 1:
				iReelRectID		= 3;
				break;
			case 2:
				iReelRectID		= 4;
				break;
			case 3:
				iReelRectID		= 5;
				break;
			case 4:
				iReelRectID		= 6;
				break;
			}
			
			return cl_HotD.GetRect(iReelRectID);
		}
		
		/// <summary>
		/// Bounding rect from the top-left of reel 0 to the bottom-right of the last reel. For
		/// example, reels starting at x = 100 with the last reel at x = 900 and w = 150 give a
		/// width of 1050 - 100 = 950.
		/// </summary>
		private PhantomRect	GetRectForAllReels(int iSetID)
		{
			PhantomPoint	ptTopLeft		= new PhantomPoint(GetRectForReel(iSetID, 0).x, GetRectForReel(iSetID, 0).y);
			PhantomPoint	ptBotRight		= new PhantomPoint(GetRectForReel(iSetID, iNumberOfReels - 1).x + GetRectForReel(iSetID, iNumberOfReels - 1).w, GetRectForReel(iSetID, iNumberOfReels - 1).y + GetRectForReel(iSetID, iNumberOfReels - 1).h);
			
			return new PhantomRect(ptTopLeft.x, ptTopLeft.y, ptBotRight.x - ptTopLeft.x, ptBotRight.y - ptTopLeft.y);
		}
		
		/// <summary>
		/// Called for each reel as it lands. It stops the next reel, checks for a reel filled with
		/// wilds during free spins, and then plays the bonus-symbol landing and the base wild-stack
		/// expansion for this reel.
		/// </summary>
		private void		HandleReelLandedEventForReels(int iSetID, int iReelID)
		{
			HydraReelSet			set			= pListReelSets.At(iSetID);
			HydraSlotReel			reel		= set.GetReel(iReelID);
			int			i;
			int			iWildCounter		= 0;
		    
		    // The last reel has no next reel to stop.
		    if (iReelID >= 0 && iReelID < iNumberOfReels - 1)
		    {
				set.GetReel(iReelID + 1).Stop(_BASE_REELSTOP_DELAY);
		    }
			
			// Counts the three visible rows (1 to 3) that hold a wild or a locked position. Only
			// when all three qualify does the flame play, and it plays at most once per reel per
			// free-games session. iWildIndex ends up as the index of the lowest qualifying row.
			if (m_bDoingFreeSpins && !bReelAlreadyPlayedFlame[iReelID])
			{
				int		iWildIndex		= -1;
				
				for(i = 1; i < 4; i++)
				{
					if ( reel.slotSymbols[i].SymbolIsWild() || bLockedSymbols[iReelID][i])
					{
						iWildIndex = reel.GetHydraSymbolOnRow(i).GetIndex();
						iWildCounter++;
					}
				}
				
				if (iWildCounter == 3)
				{
					bReelAlreadyPlayedFlame[iReelID]	= true;
					// Passes set 1 and bPlayAnyway = true, because locked positions may not show a
					// wild index that the exact-count check inside PlayWildExpansion would find.
					PlayWildExpansion(1, iReelID, iWildIndex, true);
				}
			}

			PlayBonusLanding(iSetID, iReelID);
			// Symbol 0 with bPlayAnyway false, so this expansion only plays when the landed reel
			// shows exactly three of symbol 0.
			PlayWildExpansion(iSetID, iReelID, 0, false);
		}

		private void DoWildSymbolFlameUp(int iReelID)
		{
		}

		/// <summary>
		/// Set 0 is the base game and set 1 is the free games; each gets the reel probabilities
		/// stored for its own set ID.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();
			
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as HandOfTheDevilMathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as HandOfTheDevilMathModel).GetReelProbsForSet(1));
		}
		
		public override void		InitPhantomTextures()
		{
			base.InitPhantomTextures();
			
			reelPlateDrawable		= assetMap_HotD.pTexture_ReelPlate;
			// Free spins reuse the base reel plate.
			freeSpinReelPlateDrawable	= reelPlateDrawable;
		}
		
		/// <summary>
		/// Every sprite built here starts at fade level 0 and is shown later through queued fades,
		/// so building them has no visible effect.
		/// </summary>
		public override void 		InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			int				i		= 0;
			int				ix		= 0;
			int				iy		= 0;
			
			CoordLoader		cl		= assetMap_HotD.cl_HotD;

			pSprite_ReelFrameAnticipation.CreateFromAnimatingTileMap(assetMap_HotD.pAnim_ReelPlateFlame);
			pSprite_ReelFrameAnticipation.SetFadeLevel(0.0f);
			pSprite_ReelFrameAnticipation.SetScale(2.0f);
			pSprite_ReelFrameAnticipation.SetMidPosition(cl_HotD.GetMidPoint(0));

			for (i = 0; i < pSprites_WildExpand.Length; i++)
			{
				pSprites_WildExpand[i] = new PhantomSprite();
				pSprites_WildExpand[i].CreateFromTileMap(assetMap_HotD.pTileMap_WildStack);
				pSprites_WildExpand[i].SetScale(2.0f);
				pSprites_WildExpand[i].SetFadeLevel(0.0f);
			}

			pSprites_PaylineFires = new PhantomSprite[iNumberOfReels];
			for (i = 0; i < iNumberOfReels; i++)
			{
				pSprites_PaylineFires[i] = new PhantomSprite();
				pSprites_PaylineFires[i].CreateFromAnimatingTileMap(assetMap_HotD.pAnim_WinHighlight);
				pSprites_PaylineFires[i].SetFadeLevel(0.0f);
				
				pSprites_PaylineFires[i].SetMidPosition(cl_HotD.GetMidPoint(2 + i));		//using ID's 2,3,4,5,6 as middles of reel
			}
			
			// A 5 x 4 grid matching bLockedSymbols, positioned on set 0's symbol centres and
			// filled with the 1x wild tile map. InitTransInBonus rebuilds the grid with the tile
			// map of the chosen multiplier.
			pSprites_lockedSymbols = new PhantomSprite[iNumberOfReels][];
			
			for (ix = 0; ix < 5; ix++)
			{
				pSprites_lockedSymbols[ix] = new PhantomSprite[iNumberOfRows + 1];
				for (iy = 0; iy < 4; iy++)
				{
					pSprites_lockedSymbols[ix][iy] = new PhantomSprite();
					pSprites_lockedSymbols[ix][iy].CreateFromTileMap(assetMap_HotD.pTileMaps_Main[12]);

					pSprites_lockedSymbols[ix][iy].SetMidPosition(pListReelSets.At(0).GetSymbolMidPosition(ix, iy));
					pSprites_lockedSymbols[ix][iy].SetFadeLevel(0.0f);
				}
			}
			
			pSprite_FiveOfAKind = new PhantomSprite();
			pSprite_FiveOfAKind.CreateFromPhantomTexture(assetMap_HotD.pTexture_FiveOfAKind);
			pSprite_FiveOfAKind.SetMidPosition(cl_HotD.GetMidPoint(27));
			pSprite_FiveOfAKind.SetFadeLevel(0.0f);
			
			pSprite_FireLoop = new PhantomSprite();
			pSprite_FireLoop.CreateFromAnimatingTileMap(assetMap_HotD.pAnim_FireLoop);
			pSprite_FireLoop.SetMidPosition(cl.GetMidPoint(11));
			pSprite_FireLoop.SetFadeLevel(0.0f);
			// The x and y scales differ slightly so the fire loop fills its area exactly.
			pSprite_FireLoop.SetXScale(1.997897899150848388671875f);
			pSprite_FireLoop.SetYScale(2.0152778625488281f);
			
			pSprite_DevilsDeckBackground = new PhantomSprite();
			pSprite_DevilsDeckBackground.CreateFromPhantomTexture(assetMap_HotD.pTexture_DevilsDeck);
			pSprite_DevilsDeckBackground.SetMidPosition(cl.GetMidPoint(12));
			pSprite_DevilsDeckBackground.SetFadeLevel(0.0f);
			
			pSprite_DevilsDeckInfotext = new PhantomSprite();
			pSprite_DevilsDeckInfotext.CreateFromTileMap(assetMap_HotD.pTileMap_JackpotInfotexts);
			pSprite_DevilsDeckInfotext.SetMidPosition(cl.GetMidPoint(19));
			pSprite_DevilsDeckInfotext.SetFadeLevel(0.0f);
			
			pSprite_DevilsDeckTally = new PhantomSprite();
			pSprite_DevilsDeckTally.CreateFromTileMap(assetMap_HotD.pTileMap_JackpotTallies);
			pSprite_DevilsDeckTally.SetMidPosition(cl.GetMidPoint(11));
			pSprite_DevilsDeckTally.SetFadeLevel(0.0f);
			pSprite_DevilsDeckTally.SetXScale(2.0022733211517334f);
			pSprite_DevilsDeckTally.SetYScale(2.0111110210418701f);
			
			pSprite_DevilsDeckTallyText = new PhantomSprite();
			pSprite_DevilsDeckTallyText.CreateFromText(string.Empty, assetMap_HotD.pFont_JackPotFont);
			pSprite_DevilsDeckTallyText.SetMidPosition(cl.GetMidPoint(36));
			pSprite_DevilsDeckTallyText.SetDrawWithinWidth(cl.GetRect(36).w);
			pSprite_DevilsDeckTallyText.SetFadeLevel(0.0f);
			
			pSprite_DevilsDeckMeterText = new PhantomSprite();
			pSprite_DevilsDeckMeterText.CreateFromText(string.Empty, assetMap_HotD.pFont_JackPotFont);
			pSprite_DevilsDeckMeterText.SetMidPosition(cl.GetMidPoint(35));
			pSprite_DevilsDeckMeterText.SetDrawWithinWidth(cl.GetRect(35).w);
			pSprite_DevilsDeckMeterText.SetFadeLevel(0.0f);
			
			pSprite_DevilsDeckPickInstructions = new PhantomSprite();
			pSprite_DevilsDeckPickInstructions.CreateFromTileMap(assetMap_HotD.pTileMap_DevilsDeckPickInstructions);
			pSprite_DevilsDeckPickInstructions.SetMidPosition(cl.GetMidPoint(13));
			pSprite_DevilsDeckPickInstructions.SetFadeLevel(0.0f);
			
			pSprite_DevilsDeckMeter = new PhantomSprite();
			pSprite_DevilsDeckMeter.CreateFromTileMap(assetMap_HotD.pTileMap_JackpotMeters);
			pSprite_DevilsDeckMeter.SetMidPosition(cl.GetMidPoint(20));
			pSprite_DevilsDeckMeter.SetFadeLevel(0.0f);
			
			// One dimming overlay per card, placed at the same rects (14 + i) that
			// SetupPickemObjects gives the four pickems.
			pSprites_DevilsDeckUnpickedOverlays = new PhantomSprite[4];
			for (i = 0; i < pSprites_DevilsDeckUnpickedOverlays.Length; i++)
			{
				pSprites_DevilsDeckUnpickedOverlays[i] = new PhantomSprite();
				pSprites_DevilsDeckUnpickedOverlays[i].CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
				pSprites_DevilsDeckUnpickedOverlays[i].SetMidPosition(cl.GetMidPoint(14 + i));
				pSprites_DevilsDeckUnpickedOverlays[i].SetFadeLevel(0.0f);
				pSprites_DevilsDeckUnpickedOverlays[i].SetXScale(1.4941719770431519f);
				pSprites_DevilsDeckUnpickedOverlays[i].SetYScale(2.17361116409301758f);
			}
			
			// One banner per suit, indexed by suit, all sharing one position; only the prize
			// suit's banner is faded in.
			pSprites_DevilsDeckWinnerBanners = new PhantomSprite[4];
			for (i = 0; i < 4; i++)
			{
				pSprites_DevilsDeckWinnerBanners[i] = new PhantomSprite();
				pSprites_DevilsDeckWinnerBanners[i].CreateFromAnimatingTileMap(assetMap_HotD.pAnims_WinnerBanners[i]);
				pSprites_DevilsDeckWinnerBanners[i].SetMidPosition(cl.GetMidPoint(18));
				pSprites_DevilsDeckWinnerBanners[i].SetFadeLevel(0.0f);
				pSprites_DevilsDeckWinnerBanners[i].SetScale(2.0f);
			}
			
			pSprite_TransOutIntro = new PhantomSprite();
			pSprite_TransOutIntro.CreateFromAnimatingTileMap(assetMap_HotD.pAnim_TallyScreenIntro);
			pSprite_TransOutIntro.SetMidPosition(assetMap_HotD.cl_HotD.GetMidPoint(11));
			pSprite_TransOutIntro.SetScale(2.0f);
			pSprite_TransOutIntro.SetFadeLevel(0.0f);
			
			pSprite_TransOutBackGround = new PhantomSprite();
			pSprite_TransOutBackGround.CreateFromAnimatingTileMap(assetMap_HotD.pAnim_TallyScreenLoop);
			pSprite_TransOutBackGround.SetMidPosition(assetMap_HotD.cl_HotD.GetMidPoint(11));
			pSprite_TransOutBackGround.SetFadeLevel(0.0f);
			
			pSprite_TransOutOutro = new PhantomSprite();
			pSprite_TransOutOutro.CreateFromAnimatingTileMap(assetMap_HotD.pAnim_TallyScreenOutro);
			pSprite_TransOutOutro.SetMidPosition(assetMap_HotD.cl_HotD.GetMidPoint(11));
			pSprite_TransOutOutro.SetScale(2.0f);
			pSprite_TransOutOutro.SetFadeLevel(0.0f);
			
			pSprite_TallyFont = new PhantomSprite();
			pSprite_TallyFont.CreateFromText(string.Empty, assetMap_HotD.pFont_TallyFont);
			pSprite_TallyFont.SetMidPosition(assetMap_HotD.cl_HotD.GetMidPoint(10));
			pSprite_TallyFont.SetDrawWithinWidth(assetMap_HotD.cl_HotD.GetRect(10).w);
			pSprite_TallyFont.SetFadeLevel(0.0f);
			
			// The accumulator writes its counting-up total into pSprite_TallyFont and shows
			// abbreviated money strings.
			tallyCreditAccumulator = new CreditAccumulator(pSprite_TallyFont);
			tallyCreditAccumulator.SetUsesAbbreviatedMoneyString(true);
			
			// Sized to the reel plate so that fading it to 0.7 darkens the reels behind the
			// five-of-a-kind banner.
			pSprite_BlackBox = new PhantomSprite();
			pSprite_BlackBox.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
			pSprite_BlackBox.SetFadeLevel(0.0f);
			pSprite_BlackBox.SetMidPosition(GetReelPlateDrawRect().Center());
			pSprite_BlackBox.SetDesiredDimensions(GetReelPlateDrawRect().w, GetReelPlateDrawRect().h);

			InitBorderSprite(0, assetMap_HotD.pTextures_ReelplateBorders[0], cl_HotD.GetMidPoint(40));
			InitBorderSprite(1, assetMap_HotD.pTextures_ReelplateBorders[1], cl_HotD.GetMidPoint(37));
			InitBorderSprite(3, assetMap_HotD.pTextures_ReelplateBorders[3], cl_HotD.GetMidPoint(38));
			InitBorderSprite(2, assetMap_HotD.pTextures_ReelplateBorders[2], cl_HotD.GetMidPoint(39));
		}

		protected override void InitDashboard()
		{
			base.InitDashboard();
			if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
			{
				// The dashboard is only built when the in-game dashboard is configured;
				// InitReelSet checks the same flag.
				pDashboard		= assetMap_Velranex.CreateDashboard();
			}
		}

		public override void		InitPaycharts()
		{
			m_pPaychartObject		= assetMap_Velranex.CreatePaychart(pList_HydraPaychartCoords);
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());


			// Help screen textures are appended as extra paychart pages in array order.
			for (int i = 0; i < assetMap_HotD.pTextures_HelpScreen.Length; i++ )
			{
				m_pPaychartObject.AddPaychartPage(assetMap_HotD.pTextures_HelpScreen[i]);
			}

		}
		
		protected override void InitCoords()
		{
			base.InitCoords();
			
			CoordLoader cl						= assetMap_HotD.cl_HotD;
			
			pPoint_FireLoopOnscreen				= cl.GetMidPoint(11);
			pPoint_DevilsDeckBackgroundOnscreen	= cl.GetMidPoint(12);
			pPoint_DevilsDeckInfotextOnscreen	= cl.GetMidPoint(19);
			pPoint_DevilsDeckMeterOnscreen		= cl.GetMidPoint(20);
			pPoint_DevilsDeckMeterTextOnscreen	= cl.GetMidPoint(35);

			// Each off-screen point is the on-screen point moved by 1 in y, so the ascend and
			// descend moves run between these two points.
			pPoint_FireLoopOffscreen				= pPoint_FireLoopOnscreen.Clone();
			pPoint_FireLoopOffscreen.y				+= 1;
			pPoint_DevilsDeckBackgroundOffscreen	= pPoint_DevilsDeckBackgroundOnscreen.Clone();
			pPoint_DevilsDeckBackgroundOffscreen.y	+= 1;
			pPoint_DevilsDeckInfotextOffscreen		= pPoint_DevilsDeckInfotextOnscreen.Clone();
			pPoint_DevilsDeckInfotextOffscreen.y	+= 1;
			pPoint_DevilsDeckMeterOffscreen			= pPoint_DevilsDeckMeterOnscreen.Clone();
			pPoint_DevilsDeckMeterOffscreen.y		+= 1;
			pPoint_DevilsDeckMeterTextOffscreen		= pPoint_DevilsDeckMeterTextOnscreen.Clone();
			pPoint_DevilsDeckMeterTextOffscreen.y	+= 1;
			
			fDevilsDeckAscendDuration = 500.0f;
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
		
			// Count-up durations in milliseconds, given in pairs for 18 entries and passed with no
			// win amounts alongside.
			float[] rDefaultDurations = {959f, 959f, 2165f, 2165f, 2600f, 2600f, 4381f, 4381f, 9686f, 9686f, 26107f, 26107f, 35000f, 35000f, 80172f, 80172f, 160922f, 160922f};
		
			pSlotCelebrationManager = new HandOfTheDevilCelebrations(m_bShowAsCash);
			
			pSlotCelebrationManager.InitBaseSamples(assetMap_HotD.pSamples_Bangups);
			
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations(null, rDefaultDurations);
			
			// Win-tier thresholds for tiers 0 to 3; tiers 1 to 3 then get their particle systems
			// and loop delays.
			pSlotCelebrationManager.SetThreshold(0, 0.0f);
			pSlotCelebrationManager.SetThreshold(1, 10.0f);
			pSlotCelebrationManager.SetThreshold(2, 25.0f);
			pSlotCelebrationManager.SetThreshold(3, 75.0f);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoins, 1);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoins, 2);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoinsAndGems, 3);
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2000.0f);
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500.0f);
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2500.0f);
			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_HotD.pSample_FGLoop, assetMap_HotD.pSample_FGRollUp, assetMap_HotD.pSample_FGRollUpEnd);

			(pSlotCelebrationManager as HandOfTheDevilCelebrations).AttachCoordLoader(cl_HotD);
			(pSlotCelebrationManager as HandOfTheDevilCelebrations).AddMainAreaAnimatingTileMap(assetMap_HotD.aeComp_BigWin, cl_HotD.GetMidPoint(33), 3);
		}
		
		public override void InitInfotexts()
		{
			base.InitInfotexts();
		
			// The logo and the bonus-reels banner share the game layer; CalibrateNormalSpins and
			// CalibrateFreeSpins swap them by fade level.
			pSprite_Logo	= new PhantomSprite();
			pSprite_Logo.CreateFromPhantomTexture(assetMap_HotD.pTexture_Logo);
			pSprite_Logo.SetMidPosition(cl_HotD.GetMidPoint(8));
			
			pSprite_BonusReelsInPlay	= new PhantomSprite();
			pSprite_BonusReelsInPlay.CreateFromPhantomTexture(assetMap_HotD.pTexture_BonusReelInPlay);
			pSprite_BonusReelsInPlay.SetMidPosition(cl_HotD.GetMidPoint(9));
			pSprite_BonusReelsInPlay.SetFadeLevel(0.0f);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			
			// Built after the reel sets exist, because it takes set 0; it reports completion
			// through CheckPayoutStatus.
			devilPicksBonus		= new HandOfTheDevilDevilPicks(assetMap_HotD, mathModel as HandOfTheDevilMathModel, pListReelSets.At(0), new HandOfTheDevilDevilPicks.CheckPayStatusDelegate(CheckPayoutStatus), bInstaSpinsEnabled);
			
			// Both grids are sized 5 reels by 4 rows, matching the sprite grid built in
			// InitPhantomSprites.
			bReelAlreadyPlayedFlame		= new bool[5];

			bLockedSymbols				= new bool [5][];

			for (int ix = 0; ix < 5; ix++)
			{
				bReelAlreadyPlayedFlame[ix] = false;

				bLockedSymbols[ix] = new bool[4];

				for (int iy = 0; iy < 4; iy++)
				{
					bLockedSymbols[ix][iy] = false;
				}
			}

			iBonusSymbolsLanded			= 0;
			
		}
		#endregion
		
		/// <summary>
		/// Adds a forced free-spin result, five multiplier cheats that exclude each other, and two
		/// Devil's Deck toggles. Each button index is read right after its button is added, so the
		/// matching toggle handler can recolour it.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			int					i;
			int					j;
			
			// Two entries, each holding one stop value per reel, passed to the cheat window
			// unchanged.
			int[][][]			cheatFreeSpinSet	= new int[2][][];
			for (i = 0; i < 2; ++i)
			{
				cheatFreeSpinSet[i] = new int [iNumberOfReels][];

				for (j = 0; j < iNumberOfReels; ++j)
				{
					cheatFreeSpinSet[i][j] = new int[1];
				}
			}
			
			cheatFreeSpinSet[0][0][0]	= 0;
			cheatFreeSpinSet[0][1][0]	= 8;
			cheatFreeSpinSet[0][2][0]	= 18;
			cheatFreeSpinSet[0][3][0]	= 14;
			cheatFreeSpinSet[0][4][0]	= 12;
			cheatFreeSpinSet[1][0][0]	= 27;
			cheatFreeSpinSet[1][1][0]	= 14;
			cheatFreeSpinSet[1][2][0]	= 6;
			cheatFreeSpinSet[1][3][0]	= 5;
			cheatFreeSpinSet[1][4][0]	= 13;
			
			pCheatWindow.ActivateFreeSpinCheat(cheatFreeSpinSet);


			pCheatWindow.AddCustomCheat("Cheat 1x Multiplier", Cheat1xMultiplier);
			iCheat1xIndex			= pCheatWindow.GetLastCustomButtonIndex();
		
			pCheatWindow.AddCustomCheat("Cheat 2x Multiplier", Cheat2xMultiplier);
			iCheat2xIndex			= pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Cheat 3x Multiplier", Cheat3xMultiplier);
			iCheat3xIndex			= pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Cheat 4x Multiplier", Cheat4xMultiplier);
			iCheat4xIndex			= pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Cheat 5x Multiplier", Cheat5xMultiplier);
			iCheat5xIndex			= pCheatWindow.GetLastCustomButtonIndex();

			ResetMultiplierCheats();

			pCheatWindow.AddCustomCheat("Devil's Deck Feature", CheatDevilsDeckFeature);
			iCheatDevilsDeckIndex	= pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatDevilsDeckIndex, bIsCheatingDevilsDeck);

			pCheatWindow.AddCustomCheat("Show Devil's Deck Prizes", CheatDevilsDeckVisibility);
			iCheatDevilsDeckVisibilityIndex	= pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatDevilsDeckVisibilityIndex, bIsCheatingDevilsDeckVisibility);
		}

		/// <summary>
		/// Toggles forcing the Devil's Deck. InitDevilsDeckBonus turns it off again, so one toggle
		/// affects only one feature.
		/// </summary>
		private void CheatDevilsDeckFeature(ButtonEvent e)
		{
			bIsCheatingDevilsDeck = !bIsCheatingDevilsDeck;
			pCheatWindow.SetCheatTextColor(iCheatDevilsDeckIndex, bIsCheatingDevilsDeck);
		}

		/// <summary>
		/// The new visibility is applied at once to any cards already dealt; when no cards exist
		/// the loop inside does nothing.
		/// </summary>
		private void CheatDevilsDeckVisibility(ButtonEvent e)
		{
			bIsCheatingDevilsDeckVisibility = !bIsCheatingDevilsDeckVisibility;
			pCheatWindow.SetCheatTextColor(iCheatDevilsDeckVisibilityIndex, bIsCheatingDevilsDeckVisibility);
			
			EnterCrappyHackStateToCheatThePrizes(-1, 0.0f);
		}

		private void ResetDevilsDeckCheat()
		{
			bIsCheatingDevilsDeck = false;
			pCheatWindow.SetCheatTextColor(iCheatDevilsDeckIndex, bIsCheatingDevilsDeck);
		}

		/// <summary>
		/// Clears every multiplier cheat and its button colour; iCheatMultiplier returns to -1.
		/// </summary>
		private void ResetMultiplierCheats()
		{
			iCheatMultiplier		= -1;
			bIsCheating1x			= false;
			bIsCheating2x			= false;
			bIsCheating3x			= false;
			bIsCheating4x			= false;
			bIsCheating5x			= false;

			pCheatWindow.SetCheatTextColor(iCheat1xIndex, bIsCheating1x);
			pCheatWindow.SetCheatTextColor(iCheat2xIndex, bIsCheating2x);
			pCheatWindow.SetCheatTextColor(iCheat3xIndex, bIsCheating3x);
			pCheatWindow.SetCheatTextColor(iCheat4xIndex, bIsCheating4x);
			pCheatWindow.SetCheatTextColor(iCheat5xIndex, bIsCheating5x);
		}

		/// <summary>
		/// Selecting one multiplier clears the others through DoCheat. If 2x is on and 3x is
		/// clicked, 3x turns on, 2x turns off and iCheatMultiplier becomes 3; clicking 3x again
		/// sets it back to -1.
		/// </summary>
		private void Cheat1xMultiplier(ButtonEvent e)
		{
			bIsCheating1x = DoCheat(iCheat1xIndex, bIsCheating1x);
			iCheatMultiplier = bIsCheating1x ? 1 : -1;
		}

		private void Cheat2xMultiplier(ButtonEvent e)
		{
			bIsCheating2x = DoCheat(iCheat2xIndex, bIsCheating2x);
			iCheatMultiplier = bIsCheating2x ? 2 : -1;
		}

		private void Cheat3xMultiplier(ButtonEvent e)
		{
			bIsCheating3x = DoCheat(iCheat3xIndex, bIsCheating3x);
			iCheatMultiplier = bIsCheating3x ? 3 : -1;
		}

		private void Cheat4xMultiplier(ButtonEvent e)
		{
			bIsCheating4x = DoCheat(iCheat4xIndex, bIsCheating4x);
			iCheatMultiplier = bIsCheating4x ? 4 : -1;
		}

		private void Cheat5xMultiplier(ButtonEvent e)
		{
			bIsCheating5x = DoCheat(iCheat5xIndex, bIsCheating5x);
			iCheatMultiplier = bIsCheating5x ? 5 : -1;
		}

		/// <summary>
		/// Flips the value, clears all multiplier flags, recolours only the chosen button and
		/// returns the flipped value for the caller to store, so at most one multiplier flag stays
		/// set.
		/// </summary>
		private bool DoCheat(int iIndex, bool bCurrentVal)
		{
			bCurrentVal		= !bCurrentVal;

			ResetMultiplierCheats();

			pCheatWindow.SetCheatTextColor(iIndex, bCurrentVal);

			return bCurrentVal;
		}
		
		/// <summary>
		/// For the payline now shown, wilds play their win animation during free spins, and each
		/// non-bonus winning symbol gets a fire sprite that fades in over 125 ms and out by 937.5
		/// ms.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			int i;
			HydraSymbol symbol;
			

			float fNow = PhantomUtil.PhantomGetTimeMS();

			SlotEventShowWinningLine		castedEvent	= e as SlotEventShowWinningLine;
			WinningLineInfo					line		= castedEvent.winningLines.At(castedEvent.currentShowingIndex);
			PhantomArrayList<HydraSymbol>	symbols		= line.GetSymbolsInPayline();

			for(i = 0; i < line.winningSymbolCount; i++)
			{
				symbol = symbols.At(i);
				
				if(symbol.SymbolIsWild() && m_bDoingFreeSpins)
				{
					symbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
				}

				if(!symbol.IsBonusSymbol())
				{
					// i is the symbol's position along the payline, so the sprite is moved onto
					// the symbol rather than kept on its reel.
					pSprites_PaylineFires[i].SetMidPosition(symbol.GetMidPosition());
					pSprites_PaylineFires[i].QueueFade(fNow, _FLOAT0, _FLOAT1, _SHORT_DURATION);
					pSprites_PaylineFires[i].QueueFade(fNow + _DURATION_PAYLINE_ANIM - _SHORT_DURATION, _FLOAT1, _FLOAT0, _SHORT_DURATION);
				}
			}

			assetMap_HotD.pAnim_WinHighlight.StartAnimating();
		}

		/// <summary>
		/// Clearing the queue first stops any pending fade-in from showing a fire again after it is
		/// hidden.
		/// </summary>
		private void FadeOutPaylineFires()
		{
			for (int i = 0; i < pSprites_PaylineFires.Length; i++)
			{
				pSprites_PaylineFires[i].ClearActionsQueue();
				pSprites_PaylineFires[i].SetFadeLevel(0.0f);
			}
		}
		
		/// <summary>
		/// Runs once the spin result is set. Anticipation starts for a stack of symbol-0 wilds that
		/// meets the win condition, or for four or more bonus symbols.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();

			if (ShouldAnticipateForWildStacks() || ShouldAnticipateFourOrMoreBonusSymbols())
			{
				StartReelFrameAnticipation();
			}
		}

		protected override void ResetSpinBasedVariables()
		{
			// During free spins the locked wild sprites are shown again before the reels spin,
			// because SetLockingWilds hid them after writing the wilds into the reels.
			if (m_bDoingFreeSpins && drawStuff)
			{
				for (int ix = 0; ix < 5; ix++)
				{
					for (int iy = 0; iy < 4; iy++)
					{
						if (bLockedSymbols[ix][iy] == true)
						{
							pSprites_lockedSymbols[ix][iy].SetFadeLevel(1.0f);
						}
					}
				}
			}
			
			// The base reset runs after the locked sprites are shown and before this game's own
			// per-spin state is cleared.
			base.ResetSpinBasedVariables();
			
			FadeOutPaylineFires();
			
			StopWildExpansions();

			pSample_AnticipationQuip		= null;
			iDevilsDeckSubstate		= -1;

			iBonusSymbolsLanded		= 0;

			iDevilsDeckPrizeValue	= 0;
		}
	
		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();
			
			// Plays the last-free-game sound when a free spin starts with no spins left after it.
			if (m_bDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				pSprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMap_HotD.pSample_LastFreeGame);
			}
		}
		
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			StopReelFrameAnticipation();
		}

		public override void UpdateGame()
		{
			base.UpdateGame();
			
			int i = 0;
			
			pSprite_ReelFrameAnticipation.Update();
			
			pSprite_BonusTimer.Update();
			pSprite_BonusAnimTimer.Update();
			
			// Both per-reel arrays hold five sprites, so one loop updates them together.
			for (i = 0; i < pSprites_WildExpand.Length; i++)
			{
				pSprites_PaylineFires[i].Update();
				pSprites_WildExpand[i].Update();
			}
			
			for (i = 0; i < pList_DevilsDeckPickems.Size(); i++)
			{
				HydraPickemObject	pickem	= pList_DevilsDeckPickems.At(i);
				pickem.Update();
			}
			
			pSprite_Logo.Update();
			pSprite_BonusReelsInPlay.Update();

			pSprite_Sounds.Update();
			pSprite_FireLoop.Update();
			pSprite_DevilsDeckBackground.Update();
			pSprite_DevilsDeckInfotext.Update();
			pSprite_DevilsDeckTally.Update();
			pSprite_DevilsDeckTallyText.Update();
			pSprite_DevilsDeckMeterText.Update();
			pSprite_DevilsDeckPickInstructions.Update();
			pSprite_DevilsDeckMeter.Update();
			for (i = 0; i < pSprites_DevilsDeckUnpickedOverlays.Length; i++)
			{
				pSprites_DevilsDeckUnpickedOverlays[i].Update();
			}
			for (i = 0; i < 4; i++)
			{
				pSprites_DevilsDeckWinnerBanners[i].Update();
			}
		}
		
		public override void UpdateBonusTriggeredState()
		{
			base.UpdateBonusTriggeredState();
			
			pSprite_Sounds.Update();
		}

		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			
			pSprite_Logo.Draw();
			pSprite_BonusReelsInPlay.Draw();
		}
		
		/// <summary>
		/// Draw order sets layering: locked wilds, the transition-out screens and tally, wild
		/// expansions, the anticipation frame, and then the Devil's Deck sprites and cards on top.
		/// Several sprites are updated only here, so their queued actions advance only while this
		/// layer renders.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			
			for (int ix = 0; ix < 5; ix++)
			{
				for (int iy = 0; iy < 4; iy++)
				{
					pSprites_lockedSymbols[ix][iy].Update();
					pSprites_lockedSymbols[ix][iy].Draw();
				}
			}
			
			pSprite_TransOutBackGround.Update();
			pSprite_TransOutBackGround.Draw();

			pSprite_TransOutIntro.Update();
			pSprite_TransOutIntro.Draw();
			
			tallyCreditAccumulator.Update(SlotMachineDenominations.PENNY, m_bShowAsCash, m_iBetPerLine);
			pSprite_TallyFont.Update();
			pSprite_TallyFont.Draw();
			
			pSprite_TransOutOutro.Update();
			pSprite_TransOutOutro.Draw();
			
			for (int i = 0; i < pSprites_WildExpand.Length; i++)
			{
				pSprites_WildExpand[i].Draw();
			}

			pSprite_ReelFrameAnticipation.Draw();
			
			// pSprite_BonusTimer is also updated in UpdateGame.
			pSprite_BonusTimer.Update();
			pSprite_TransOutTimer.Update();
			
			pSprite_DevilsDeckTally.Draw();
			pSprite_DevilsDeckTallyText.Draw();
			pSprite_FireLoop.Draw();
			pSprite_DevilsDeckBackground.Draw();
			pSprite_DevilsDeckInfotext.Draw();
			pSprite_DevilsDeckPickInstructions.Draw();
			pSprite_DevilsDeckMeter.Draw();
			pSprite_DevilsDeckMeterText.Draw();
			for (int i = 0; i < pList_DevilsDeckPickems.Size(); i++)
			{
				HydraPickemObject	pickem	= pList_DevilsDeckPickems.At(i);
				pickem.Draw();
			}
			for (int i = 0; i < pSprites_DevilsDeckUnpickedOverlays.Length; i++)
			{
				pSprites_DevilsDeckUnpickedOverlays[i].Draw();
			}
			for (int i = 0; i < 4; i++)
			{
				pSprites_DevilsDeckWinnerBanners[i].Draw();
			}
			
			RenderDashboard();
		}
		
		/// <summary>
		/// Drawn above the reels: payline fires, the devil picks overlays, the black box and the
		/// five-of-a-kind banner, with the banner drawn last.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			for (int i = 0; i < pSprites_PaylineFires.Length; i++)
			{
				pSprites_PaylineFires[i].Draw();	
			}
			
			devilPicksBonus.Update();
			devilPicksBonus.DrawOverlays();
			
			pSprite_BlackBox.Update();
			pSprite_BlackBox.Draw();
			
			pSprite_FiveOfAKind.Update();
			pSprite_FiveOfAKind.Draw();
		}
		
		public override void RenderBonusRound()
		{
			// The game layers are drawn first so the base bonus rendering appears on top of the
			// reels.
			RenderGameLayers();
			
			base.RenderBonusRound();
		}

		/// <summary>
		/// Holds back the base spinning-reel logic while a wild expansion (750 ms) or a bonus
		/// landing animation is still timed.
		/// </summary>
		public override void UpdateSpinningReelsState()
		{
			if(pSprite_BonusTimer.ActionsComplete() && pSprite_BonusAnimTimer.ActionsComplete())
			{
				base.UpdateSpinningReelsState();
			}
		}
		
		#region Utility
		/// <summary>
		/// Returns the first active set, 0 or 1, or -1 when neither is active.
		/// </summary>
		private int			GetCurrentlyActiveSet()
		{
			int				i						= 0;
			
			for (i = 0; i < 2; i++)
			{
				if (pListReelSets.At(i).GetIsActive())
				{
					return i;
				}
			}
			
			return -1;
		}
		
		private int			GetNumOfSymbolsOnReel(int iSetID, int iReelID, int iSymbolType)
		{
			//-----------------------------------------------------------
			//_________ DO NOT _________ Include the top or bottom icons
			//-----------------------------------------------------------
			
			int				i						= 0;
			int				iNumberOfSymbolsOnReel	= 0;
			
			// Rows 1 to iNumberOfRows are the visible rows, so with 3 rows this checks rows 1, 2
			// and 3.
			for(i = 1; i < iNumberOfRows + 1; ++i)
			{
				if(GetSymbolImageIndex(iSetID, iReelID, i) == iSymbolType)
				{
					iNumberOfSymbolsOnReel++;
				}
			}
			
			return iNumberOfSymbolsOnReel;
		}
		
		private int			GetTotalNumberOfSymbolsOnReels(int iSetID, int iSymbolType)
		{
			//-----------------------------------------------------------
			//_________ DO NOT _________ Include the top or bottom icons
			//-----------------------------------------------------------
			
			int				i						= 0;
			int				iSymbolNum				= 0;
			
			for(i = 0; i < iNumberOfReels; ++i)
			{
				iSymbolNum += GetNumOfSymbolsOnReel(iSetID, i, iSymbolType);
			}
			
			return iSymbolNum;
		}

		/// <summary>
		/// True when more than 4 symbol-0 wilds are visible, some reel shows all three, and the
		/// spin's dummy total win is at least five times the total bet. At a total bet of 30 the
		/// win must reach 150.
		/// </summary>
		private bool		ShouldAnticipateForWildStacks()
		{
			HydraReelSet set		= GetAppropriateReelSet();
			
			int i					= 0;
			int iWildNum			= 0;
			int iWildIndex			= 0;

			// Computed once before the reel scan, because every qualifying reel uses the same win
			// condition.
			bool didBonusPayOut		= GetDummyTotalWinAmount() >= 5 * GetTotalBetAmount(true);
			
			if (GetTotalNumberOfSymbolsOnReels(set.GetReelSetID(), iWildIndex) > 4)
			{
				for (i = 0; i < iNumberOfReels; i++)
				{
					if( GetNumOfSymbolsOnReel(set.GetReelSetID(), i, iWildIndex) > 2 && didBonusPayOut)
					{
						return true;
					}
				}
			}
			
			return false;
		}

		private bool		ShouldAnticipateFourOrMoreBonusSymbols()
		{
			HydraReelSet set = GetAppropriateReelSet();
			
			return GetTheNumberOfBonusSymbolsInAReallyInconvenientFashion(set, 11) >= 4;	//hardcoding ID of the bonus symbol for now..
		}
		
		/// <summary>
		/// Counts a symbol index over each reel's visible rows, starting at row 1, reading it
		/// through GetSymbolImageIndexOffReelStrip instead of the reel-image lookup the other
		/// counters use.
		/// </summary>
		private int			GetTheNumberOfBonusSymbolsInAReallyInconvenientFashion(HydraReelSet pSet, int iSymbolIndex)
		{
			int				iBonusSymbolCount		= 0;

			for (int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				for (int j = 1; j <= pSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					if (pSet.GetSymbolImageIndexOffReelStrip(i, j) == iSymbolIndex)
					{
						iBonusSymbolCount++;
					}
				}
			}

			return iBonusSymbolCount;
		}

		/// <summary>
		/// Shows the flame frame at full fade at once, plays a random quip and the anticipation
		/// bed, and delays reel 0's stop to 3000 ms. Each landing then stops the next reel 125 ms
		/// later, so the whole row of stops shifts later with it.
		/// </summary>
		private void		StartReelFrameAnticipation()
		{
			float	fTimeNow	= PhantomUtil.PhantomGetTimeMS();
			
			pSprite_ReelFrameAnticipation.ClearActionsQueue();
			pSprite_ReelFrameAnticipation.QueueFade(fTimeNow, 1.0f, 1.0f, 0.0f);
			pSprite_ReelFrameAnticipation.QueueStartAnimation(fTimeNow);

			// The integer Random.Range excludes its maximum, so any quip index from 0 to Length -
			// 1 can be chosen.
			int		iRandom	= UnityEngine.Random.Range(0, assetMap_HotD.pSamples_AnticipationQuips.Length);
			pSample_AnticipationQuip = assetMap_HotD.pSamples_AnticipationQuips[iRandom];
			
			pSprite_Sounds.QueuePlaySound(fTimeNow, pSample_AnticipationQuip);
			
			HydraReelSet set		= GetAppropriateReelSet();
			set.GetReel(0).Stop(3000.0f);
			
			pSprite_Sounds.QueuePlaySound(fTimeNow, assetMap_HotD.pSample_PreCogBG);
		}
		
		private void		StopReelFrameAnticipation()
		{
			float	fTimeNow	= PhantomUtil.PhantomGetTimeMS();
			
			pSprite_ReelFrameAnticipation.ClearActionsQueue();
			pSprite_ReelFrameAnticipation.QueueFade(fTimeNow, 0.0f, 0.0f, 0.0f);
			pSprite_ReelFrameAnticipation.QueueStopAnimation(fTimeNow);
			
			pSprite_Sounds.QueueFadeOutSound(fTimeNow, _SHORT_DURATION, assetMap_HotD.pSample_PreCogBG, false);
			// The quip is only set when anticipation started this spin and is cleared to null on
			// every spin reset.
			if(pSample_AnticipationQuip != null)
			{
				pSprite_Sounds.QueueFadeOutSound(fTimeNow, _SHORT_DURATION, pSample_AnticipationQuip, false);
			}
		}

		/// <summary>
		/// Plays the full-reel wild animation when the reel shows exactly three of the given
		/// symbol, or when forced. It does nothing under insta-spins. It queues the tile animation
		/// at 16 fps, fades out at 750 ms and makes pSprite_BonusTimer last that long, so reel
		/// processing waits for it.
		/// </summary>
		private void		PlayWildExpansion(int iSetID, int iReelID, int iWildSymbolId, bool bPlayAnyway)
		{
			float fTimeNow				= PhantomUtil.PhantomGetTimeMS();
			HydraReelSet set			= pListReelSets.At(iSetID);

			if (set.GetNumberOfSymbolsOnReel(iReelID, iWildSymbolId) == 3 || bPlayAnyway)
			{
				if (!bInstaSpinsEnabled)
				{
					pSprites_WildExpand[iReelID].ClearActionsQueue();
					pSprites_WildExpand[iReelID].QueueFade(fTimeNow, 0.0f, 1.0f, 0.0f);
					// Row 2 is the middle of visible rows 1 to 3, so the stack is centred on the
					// reel.
					pSprites_WildExpand[iReelID].SetMidPosition(GetSymbolMidPosition(iSetID, iReelID, 2));
					pSprites_WildExpand[iReelID].QueueTileMapAnimation(fTimeNow, 0, pSprites_WildExpand[iReelID].GetNumberOfTiles() - 1, _STANDARD_FRAMERATE);
					pSprites_WildExpand[iReelID].QueueFade(fTimeNow + 750.0f, 1.0f, 0.0f, _FLOAT1);
					pSprite_Sounds.QueuePlaySound(fTimeNow, assetMap_HotD.pSample_WildStack);

					// Clearing first means the most recent expansion sets the wait, instead of
					// waits adding up.
					pSprite_BonusTimer.ClearActionsQueue();
					pSprite_BonusTimer.QueueDummyAction(fTimeNow + 750.0f, _FLOAT1);
				}
			}
		}

		private void		StopWildExpansions()
		{
			float fTimeNow				= PhantomUtil.PhantomGetTimeMS();
			
			for (int i = 0; i < pSprites_WildExpand.Length; i++)
			{
				pSprites_WildExpand[i].ClearActionsQueue();
				pSprites_WildExpand[i].QueueFade(fTimeNow, 0.0f, 0.0f, 0.0f);
				// Resets to the first tile so the next expansion starts from frame 0.
				pSprites_WildExpand[i].SetCurrentTile(0);
			}
		}
		#endregion
		
		public override float GetPaylineCycleInterval()
		{
			return 2000.0f;
		}
		
		public HydraReelSet	GetAppropriateReelSet()
		{
			return pListReelSets.At(GetAppropriateReelSetID());
		}
		
		public virtual int GetAppropriateReelSetID()
		{
			if(m_bDoingFreeSpins)
			{
				return 1;
			}
			
			return 0;
		}

		/// <summary>
		/// Order matters: the Devil's Deck is queued only in the base game, and locked wilds are
		/// written into set 1 before the five-of-a-kind and free-games checks read the reels. The
		/// multiplier cheat goes to the devil picks bonus, and reel probabilities are reset before
		/// free games are checked.
		/// </summary>
		protected override void		AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			if (WillDevilsDeckFeatureActivate())
			{
				AddDevilsDeckBonusToQueue(theQueue);
			}
			

			if(m_bDoingFreeSpins)
			{
				// Writing locked wilds into the reels here lets the dummy payline and scatter
				// counts below include them.
				SetLockingWilds();
			}
			
			AddFiveOfAKindBonusToQueue(theQueue);
			devilPicksBonus.AddBonus(theQueue, iCheatMultiplier);
			mathModel.ResetReelProbs(true);
			
			AddFreeGamesBonusToQueue(theQueue);
		}

		protected override void		AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
		
			// Only queues something after the last free spin.
			AddTransOutBonusToQueue(theQueue);			
		}
		
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();

			// For bonus ID 4 the free-spin win offset is rebuilt from the active set's dummy
			// paylines, then the Devil's Deck award is added: a prize of 50 at a total bet of 30
			// adds 1500.
			if (GetCurrentBonusID() == 4)
			{
				ForRealSetTheFreeSpinWinOffsetBecauseTheBaseWontTakeTheFeatureBetIntoAccount();
				iFreeSpinWinOffset					+= iDevilsDeckPrizeValue * GetTotalBetAmount(true);

				float fNow = PhantomUtil.PhantomGetTimeMS();
				
				if (!bInstaSpinsEnabled)
				{
					pSprite_Sounds.QueuePlaySound(fNow, assetMap_HotD.pSample_ProgressiveAlarm);
					pSprite_Sounds.QueuePlaySound(fNow + 500.0f, assetMap_HotD.pSample_FGIntro);
				}
			}
		}

		public override void InitBonus()
		{
			base.InitBonus();
			
			// Dispatches on the queued unique IDs: 0 is five of a kind, 2 the free-games
			// transition in, 3 the transition out and 5 the Devil's Deck.
			switch(GetCurrentBonusID())
			{
			case 5:
				InitDevilsDeckBonus();
				break;
			case 0:
				InitFiveOfAKindBonus();
				break;
			case 2:
				InitTransInBonus();
				break;
			case 3:
				InitTransOutBonus();
				break;
			}
		}

		public override void		UpdateBonus()
		{
			base.UpdateBonus();
			
			switch(GetCurrentBonusID())
			{
			case 0:
				UpdateFiveOfAKindBonus();
				break;
			case 2:
				UpdateTransInBonus();
				break;
			case 3:
				UpdateTransOutBonus();
				break;
			case 5:
				UpdateDevilsDeckBonus();
				break;
			}
		}

		
		//----------------------------------------
		//------- Five of a Kind Bonus Functions
		//----------------------------------------
		
		protected virtual void		AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 0 when any normal payline of the current result wins with five symbols;
			// it only shows a banner and does not pay itself.
			bool gotAFiveOfAKind	= GetIsFiveOfAKindOnReels();

			if (gotAFiveOfAKind)
			{
				BonusInformation info = new BonusInformation();
				info.eTaskType = BonusRoundTasks.BONUS;
				info.iUniqueID = 0;
				info.bNeedToShowTriggeredText = false;
				info.fTimeToShowTriggered = 0.0f;
				info.fTimeToTransitionOutOf = 0.0f;
				info.m_bUsePayoutTaskQueue = false;
				info.bNeedsToShowPaylineInfo = false;
				
				AddBonusToQueue(info, theQueue);
			}
		}
		
		protected bool				GetIsFiveOfAKindOnReels()
		{
			HydraReelSet			set			= pListReelSets.At(GetAppropriateReelSetID());
			// Dummy paylines evaluate the current stops at the current bet without paying them
			// out.
			PhantomArrayList<WinningLineInfo> dummyLines = set.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, m_bDoingFreeSpins);
			
			for (int i = 0; i < dummyLines.Size(); i++)
			{
				if (dummyLines.At(i).winningSymbolCount == 5 && dummyLines.At(i).winningLineType == WinningLineTypes.NORMAL_PAYLINE)
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Timeline from t: the box darkens to 0.7 over 1000 ms while the banner slides from point
		/// 27 to point 28; at t + 2500 both reverse over 500 ms; at t + 3000 the banner hides and
		/// the timer ends. Under insta-spins nothing is queued, so the timer is already complete
		/// and the bonus ends on its next update.
		/// </summary>
		protected void		InitFiveOfAKindBonus()
		{
			float				fTimeNow			= PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_BlackBox.QueueFade(fTimeNow, 0.0f, _BLACK_BOX_FADE, _SEC2MS);
				
				pSprite_FiveOfAKind.QueueFade(fTimeNow, pSprite_FiveOfAKind.GetFadeLevel(), 1.0f, 0.0f);
				
				pSprite_FiveOfAKind.QueueMove(fTimeNow, cl_HotD.GetMidPoint(27), cl_HotD.GetMidPoint(28), _SEC2MS);
				pSprite_FiveOfAKind.QueuePlaySound(fTimeNow, assetMap_HotD.pSample_5ofakind, false);
				
				fTimeNow += 2500.0f;
				
				pSprite_FiveOfAKind.QueueMove(fTimeNow, cl_HotD.GetMidPoint(28), cl_HotD.GetMidPoint(27), 500.0f);
				pSprite_BlackBox.QueueFade(fTimeNow, _BLACK_BOX_FADE, 0.0f, 500.0f);
				fTimeNow += 500.0f;
				
				pSprite_FiveOfAKind.QueueFade(fTimeNow, pSprite_FiveOfAKind.GetFadeLevel(), 0.0f, 0.0f);
				pSprite_FiveOfAKind.QueueFadeOutSound(fTimeNow, _SHORT_DURATION, assetMap_HotD.pSample_5ofakind, false);
				
				pSprite_BonusTimer.QueueDummyAction(fTimeNow, 1.0f);
			}
		}

		protected void		UpdateFiveOfAKindBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		
		//----------------------------------
		//----- Free Games Bonus Functions
		//----------------------------------

		protected virtual void		AddFreeGamesBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
			int ix, iy;
			// Three or more scatter symbols (index 11) in the active set trigger 10 free games.
			if (pListReelSets.At(GetAppropriateReelSetID()).GetTotalNumberOfSymbolsOnReels(11, true)	> 2)
			{
				BonusInformation				info		= new BonusInformation();

				info.bHideHUDItems			= false;
				info.bNeedsToShowPaylineInfo = true;
				info.bNeedToShowTriggeredText = true;
				info.eTaskType				= BonusRoundTasks.FREE_SPINS;
				info.iUniqueID				= 1;
				info.fTimeToShowTriggered	= 0.0f;
				info.fTimeToTransitionOutOf	= 0.0f;
				info.m_bUsePayoutTaskQueue	= true;
				info.iFreeSpinCount			= 10;
				info.line.winningLineType	= WinningLineTypes.SPECIFIC_SYMBOLS;
				
				info.line.AddWinningSymbol(11);				
				
				// Records every visible bonus symbol so that the trigger line highlights their
				// positions; the winning symbol ends up as the last one found.
				for (ix = 0; ix < 5; ix++)
				{
					for (iy = 1; iy < 4; iy++)
					{
						HydraSymbol eetTemp	= pListReelSets.At(GetAppropriateReelSetID()).GetHydraSymbolImage(ix, iy);
						if (eetTemp.GetIndex() == 11)
						{
							winningSymbols.Add(eetTemp);
							info.line.AddSymbolOfInterest(ix, iy);
							info.line.SetWinningHydraSymbol(eetTemp);
						}
					}
				}
				
				info.line.winningSymbolCount	= winningSymbols.Size();
				info.line.SetSymbolsInPayline(winningSymbols);
				info.line.payboxColor					= new PhantomColor(_FLOAT0, _FLOAT0, _FLOAT1, _FLOAT1);

				// The transition in is placed in the free-spin bonus's own task queue, so it runs
				// as part of that bonus.
				AddTransInBonusToQueue(info.m_TaskQueue);

				// Adding the line to the set makes the trigger show like a winning line.
				pListReelSets.At(GetAppropriateReelSetID()).AddWinningLine(info.line);
				AddBonusToQueue(info, theQueue);
			}
		}
		
		//---------------------------
		//------ Transition In Bonus
		//---------------------------

		public override void		CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
		
			pListReelSets.At(0).SetIsActive(true);
			pListReelSets.At(0).SetIsVisible(true);
			pListReelSets.At(0).SetDoBroadcastLineInfo(true);
		
			pListReelSets.At(1).EndPaylineCycle();
			pListReelSets.At(1).SetIsActive(false);
			pListReelSets.At(1).SetIsVisible(false);
			pListReelSets.At(1).SetDoBroadcastLineInfo(false);
		
			// This is lame. I am attempting to fade these, so I can jam these in when we need to, either way, both need to be rendered.
			pSprite_Logo.SetFadeLevel(1.0f);
			pSprite_BonusReelsInPlay.SetFadeLevel(0.0f);
			
			
			for (int ix = 0; ix < 5; ix++)
			{
				for (int iy = 0; iy < 4; iy++)
				{
					pSprites_lockedSymbols[ix][iy].SetFadeLevel(0.0f);
					bLockedSymbols[ix][iy] = false;
				}
			}
		}

		/// <summary>
		/// Randomizes set 1 before showing it. m_bDoingFreeSpins is set before
		/// ResetSpinBasedVariables so the reset takes its free-spin branch, and every reel may
		/// flame once again.
		/// </summary>
		public override void		CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
		
			pListReelSets.At(0).SetIsActive(false);
			pListReelSets.At(0).SetIsVisible(false);
			pListReelSets.At(0).SetDoBroadcastLineInfo(false);

			pListReelSets.At(1).RandomizeReels();
			pListReelSets.At(1).SetIsActive(true);
			pListReelSets.At(1).SetIsVisible(true);
			pListReelSets.At(1).SetDoBroadcastLineInfo(true);

			// This is lame. I am attempting to fade these, so I can jam these in when we need to, either way, both need to be rendered.
			pSprite_Logo.SetFadeLevel(0.0f);
			pSprite_BonusReelsInPlay.SetFadeLevel(1.0f);

			m_bDoingFreeSpins = true;
			
			ResetSpinBasedVariables();
			
			for (int ix = 0; ix < 5; ix++)
			{
				bReelAlreadyPlayedFlame[ix] = false;
			}
		}
		
		/// <summary>
		/// For each visible row on the landed reel that shows symbol 11, plays an escalating
		/// landing sound and a hit animation 250 ms later, while the count still allows three in
		/// total. The counter grows even under insta-spins, where no effects are queued.
		/// </summary>
		private void				PlayBonusLanding(int iSetID, int iReelID)
		{
			//-----------------------------------------------------------
			//_________ DO NOT _________ Include the top or bottom icons
			//-----------------------------------------------------------
			
			float					fNow				= PhantomUtil.PhantomGetTimeMS();
			float					fDelay				= 250.0f;
			
			int						i;

			HydraReelSet			set					= pListReelSets.At(iSetID);
			AnimatingTileMap		anim				= assetMap_HotD.pAnim_AnticipationLogoSymbol;

			for(i = 1; i < 4; ++i)
			{
				// iReelID - iBonusSymbolsLanded < 3 stops the effect once three bonus symbols can
				// no longer be reached: with no bonus symbol on reels 0 to 2, reel 3 gives 3 - 0 =
				// 3 and plays nothing, while one earlier bonus symbol gives 3 - 1 = 2 and plays.
				if (set.GetSymbolImageIndex(iReelID, i) == 11 && iReelID - iBonusSymbolsLanded < 3)
				{
					// Sound index 0, 1, then 2 for the first, second and later bonus symbols.
					int temp						= Mathf.Min(iBonusSymbolsLanded, 2);
					iBonusSymbolsLanded				= iBonusSymbolsLanded + 1;

					if (!bInstaSpinsEnabled)
					{
						pSprite_Sounds.QueuePlaySound(fNow, assetMap_HotD.pSamples_Anticipations[temp]);

						set.GetHydraSymbolImage(iReelID, i).AddHydraActionToQueue(new HydraSymbolActionHitAnimation(fNow + fDelay, anim.GetAnimationDuration(), anim));

						// Restarting this timer makes reel processing wait for the latest hit
						// animation.
						pSprite_BonusAnimTimer.ClearActionsQueue();
						pSprite_BonusAnimTimer.QueueDummyAction(fNow + fDelay, anim.GetAnimationDuration());
					}
				}



			}
		}
		
		/// <summary>
		/// Walks every position of set 1. Locked positions are overwritten with the current
		/// multiplier wild, and newly landed copies of that wild become locked. The overlay sprites
		/// are hidden because the reels now show the wilds themselves.
		/// </summary>
		private void				SetLockingWilds()
		{
			HydraReelSetIterator it = new HydraReelSetIterator(pListReelSets.At(1), false);
			int index				= 12 + iCurrentMultiplier - 1;
			
			while (it.GetNext())
			{
				if (bLockedSymbols[it.iReelID][it.iRowID])
				{
					it.pSet.SetSymbolType(it.iReelID, it.iRowID, index);
				}
				else if (it.pSymbol.GetIndex() == index)
				{
					bLockedSymbols[it.iReelID][it.iRowID] = true;
				}
				
				pSprites_lockedSymbols[it.iReelID][it.iRowID].SetFadeLevel(0.0f);
			}
		}

		protected virtual void		AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation info				= new BonusInformation();
			
			info.eTaskType						= BonusRoundTasks.BONUS;
			info.iUniqueID						= 2;
			info.fTimeToShowTriggered			= 0.0f;
			info.fTimeToTransitionOutOf			= 0.0f;
			info.m_bUsePayoutTaskQueue			= false;
			info.bNeedsToShowPaylineInfo		= false;
				
			AddBonusToQueue(info, theQueue);
		}
		
		/// <summary>
		/// Stores the multiplier chosen in the devil picks bonus, even under insta-spins, so
		/// SetLockingWilds uses it. Outside insta-spins it rebuilds the locked-wild sprites with
		/// that multiplier's wild tiles, waits 1000 ms and starts the free-game music.
		/// </summary>
		protected void				InitTransInBonus()
		{
			float						fTimeNow	= PhantomUtil.PhantomGetTimeMS();

			iCurrentMultiplier					= devilPicksBonus.GetSelectedMultiplier();

			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(fTimeNow, 1000.0f);

				for (int ix = 0; ix < 5; ix++)
				{
					for (int iy = 0; iy < 4; iy++)
					{
						pSprites_lockedSymbols[ix][iy]		= new PhantomSprite();
						pSprites_lockedSymbols[ix][iy].CreateFromTileMap(assetMap_HotD.pTileMaps_Main[12 + iCurrentMultiplier - 1]);
						
						pSprites_lockedSymbols[ix][iy].SetMidPosition(pListReelSets.At(0).GetSymbolMidPosition(ix, iy));
						pSprites_lockedSymbols[ix][iy].SetFadeLevel(0.0f);
					}
				}

				pSlotCelebrationManager.StartFreeSpinMusic();
			}
		}

		protected void				UpdateTransInBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

#region Devil's Deck Pickem
		/// <summary>
		/// The Devil's Deck only runs in the base game, when forced by the cheat or when the math
		/// model reports it should.
		/// </summary>
		private bool				WillDevilsDeckFeatureActivate()
		{
			HandOfTheDevilMathModel castMathModel = mathModel as HandOfTheDevilMathModel;
			if (GetAppropriateReelSetID() == 0)
			{
				return bIsCheatingDevilsDeck || castMathModel.ShouldWeDoDevilPickem();
			}
			
			return false;
		}
		
		/// <summary>
		/// Asks the math model to set the progressive pick prize and returns its suit;
		/// InitDevilsDeckBonus calls this before reading the award.
		/// </summary>
		private int					GetDevilsDeckPrizeSuit()
		{
			HandOfTheDevilMathModel castMathModel = mathModel as HandOfTheDevilMathModel;

			return castMathModel.SetProgressivePickemPrize();
		}

		private int					GetDevilsDeckCreditAward(int iPrizeSuit)
		{
			HandOfTheDevilMathModel castMathModel = mathModel as HandOfTheDevilMathModel;

			return castMathModel.GetProgressivePickemPrize();
		}

		//----------------------------------------
		//--------- Transition Out Bonus Functions
		//----------------------------------------
		protected virtual void		AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 3 after the last free spin, when no spins remain.
			if (m_bDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				BonusInformation info			= new BonusInformation();
				
				info.eTaskType					= BonusRoundTasks.BONUS;
				info.iUniqueID					= 3;
				info.fTimeToShowTriggered		= 0.0f;
				info.fTimeToTransitionOutOf		= 0.0f;
				info.m_bUsePayoutTaskQueue		= false;
				info.bNeedsToShowPaylineInfo	= false;
				
								
				AddBonusToQueue(info, theQueue);
			}
		}
		
		/// <summary>
		/// Timeline from t: the intro animation plays for endFrame * 1000 / frameRate ms (30 frames
		/// at 15 fps gives 2000 ms), then the loop starts. The tally fades in at t + 400 and counts
		/// up over 5000 ms from t + 500, and the normal-spin swap is timed for t + 1000. The
		/// closing sound plays at t + 6000, the loop and tally fade at t + 9000 with the outro, and
		/// the bonus timer ends at t + 9500.
		/// </summary>
		protected void				InitTransOutBonus()
		{
			float					fNow				= PhantomUtil.PhantomGetTimeMS();

			// Lets UpdateTransOutBonus calibrate normal spins exactly once during this transition.
			bIsNormalSpinsCalibrated						= false;
			
			pListReelSets.At(GetAppropriateReelSetID()).EndPaylineCycle(true);

			if (!bInstaSpinsEnabled)
			{
				FadeOutPaylineFires();

				pSprite_TransOutIntro.SetCurrentTile(0);
				pSprite_TransOutIntro.QueueFade(fNow, 0.0f, 1.0f, 1.0f);
				pSprite_TransOutIntro.QueueStartAnimation(fNow);
				
				pSprite_Sounds.QueuePlaySound(fNow, assetMap_HotD.pSample_FGOutro);
				
				float duration			= (pSprite_TransOutIntro.GetAnimatingTileMap().GetEndFrame() * 1000.0f) / (pSprite_TransOutIntro.GetAnimatingTileMap().GetFrameRate());
				
				pSprite_TransOutIntro.QueueFade(fNow + duration, 1.0f, 0.0f, 0.0f);

				pSprite_TransOutBackGround.SetCurrentTile(0);
				pSprite_TransOutBackGround.QueueFade(fNow + duration, 0.0f, 1.0f, 0.0f);
				pSprite_TransOutBackGround.QueueStartAnimation(fNow + duration);

				fNow					+= 200.0f;
			
				pSprite_TallyFont.QueueFade(fNow + 200.0f, 0.0f, 1.0f, 1.0f);
				
				fNow					+= 50.0f;
				
				// The tally includes iFreeSpinWinOffset, so an award added to the offset when the
				// bonus triggered is counted too.
				tallyCreditAccumulator.Add(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, 5000.0f, fNow + 250.0f);

			
				fNow					+= 750.0f;
				pSprite_TransOutTimer.QueueDummyAction(fNow, 1.0f);
			
				pSlotCelebrationManager.StopFreeSpinMusic(500.0f);
			
				fNow					+= 5000.0f;
			
				pSprite_Sounds.QueuePlaySound(fNow, assetMap_HotD.pSample_HowGoodWasThat);
				
				fNow					+= 3000.0f;
			
				pSprite_TransOutBackGround.QueueStopAnimation(fNow);
				pSprite_TransOutBackGround.QueueFade(fNow, 1.0f, 0.0f, 1.0f);
				pSprite_TallyFont.QueueFade(fNow, 1.0f, 0.0f, 1.0f);
				
				pSprite_TransOutOutro.SetCurrentTile(0);
				pSprite_TransOutOutro.QueueFade(fNow, 0.0f, 1.0f, 1.0f);
				pSprite_TransOutOutro.QueueStartAnimation(fNow);
				
				pSprite_Sounds.QueuePlaySound(fNow, assetMap_HotD.pSample_FlameTransition);
				
				fNow					+= 500.0f;
				pSprite_TransOutOutro.QueueFade(fNow, 1.0f, 0.0f, 1.0f);
				pSprite_BonusTimer.QueueDummyAction(fNow, 1.0f);
			}
		}

		/// <summary>
		/// Two checks: the first swaps back to the base reels once, behind the tally screen; the
		/// second ends the bonus after the screen finishes, resetting the tally first.
		/// </summary>
		protected void				UpdateTransOutBonus()
		{
			if (!bIsNormalSpinsCalibrated)
			{
				if(pSprite_TransOutTimer.ActionsComplete())
				{
					bIsNormalSpinsCalibrated		= true;
					CalibrateNormalSpins();
				}
			}

			if(pSprite_BonusTimer.ActionsComplete())
			{
				tallyCreditAccumulator.Reset();
				CheckPayoutStatus();
			}
		}


		//----------------------------------------
		//--------- Devil's Deck Bonus Functions
		//----------------------------------------
	
		private void				AddDevilsDeckBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation info						= new BonusInformation();
			info.bHideHUDItems							= false;
			info.bNeedsToShowPaylineInfo				= true;
			info.bNeedToShowFreeSpinsRemainText			= false;
			info.bNeedToShowTriggeredText				= true;
			info.eTaskType								= BonusRoundTasks.BONUS;
			info.fTimeToShowTriggered					= 0.0f;
			info.fTimeToTransitionOutOf					= 0.0f;
			info.iUniqueID								= 5;
			
			AddBonusToQueue(info, theQueue);
		}
		
		/// <summary>
		/// Order matters: the suit must be set in the math model before the award is read, the pick
		/// flags are cleared before new cards append theirs, and the force cheat is turned off so
		/// it applies to one feature only.
		/// </summary>
		private void				InitDevilsDeckBonus()
		{
			ResetDevilsDeckCheat();
			
			pList_DevilsPickemRemainsUnpicked.Clear();
			
			iDevilsDeckPrizeSuit				= GetDevilsDeckPrizeSuit();
			SetupDevilsDeckGraphics(iDevilsDeckPrizeSuit);
			nDevilsDeckCardsPicked				= 0;
			iDevilsDeckLastPickedSuit			= -1;
			
			iDevilsDeckPrizeValue				= GetDevilsDeckCreditAward(iDevilsDeckPrizeSuit);
			
			SetupPickemObjects();
			
			SwitchToDevilsDeckSubstate(iDEVILSDECK_TRANSIN);
		}
		
		private void				SetupDevilsDeckGraphics(int iPrizeSuit)
		{
			// Tile index equals the suit, 0 to 3, for both the info text and the meter.
			pSprite_DevilsDeckInfotext.SetCurrentTile(iPrizeSuit);
			pSprite_DevilsDeckMeter.SetCurrentTile(iPrizeSuit);
		}
		
		/// <summary>
		/// Creates one pickem per dealt card at rects 14 onward. The prize ID is the card's
		/// position, which HandleDevilDeckPicked uses to clear its unpicked flag, and the prize
		/// value is the card ID, which gives the suit.
		/// </summary>
		private void				SetupPickemObjects()
		{
			int[]					ids		= GetDevilsDeckCards();

			for(int i = 0; i < ids.Length; ++i)
			{
				HydraPickemObject	pickem	= new HydraPickemObject(
					assetMap_HotD.cl_HotD.GetRect(14 + i),
					new HydraPickemObject.TransferPrizeInfo(HandleDevilDeckPicked),
					ids[i],
					i);
				
				pickem.SetInstaSpinsEnabled(bInstaSpinsEnabled);

				pickem.AddOverlayAnimation(assetMap_HotD.pAnim_CardBack);
				pickem.AddIntroAnimation(assetMap_HotD.pAnim_CardOpening);
				pickem.AddRevealAnimation(GetRevealAnimationForCard(ids[i]));
				pickem.AddPrizeTexture(GetPrizeTextureForCard(ids[i]));
				pickem.SetShowUnpickedToPlayRevealSprite(true);
				
				pList_DevilsDeckPickems.Add(pickem);
				pList_DevilsPickemRemainsUnpicked.Add(true);
				
			}
		}
		
		private AnimatingTileMap		GetRevealAnimationForCard(int iCardId)
		{
			return assetMap_HotD.pAnims_CardFrontsOpening[iCardId];
		}
		
		private PhantomTexture			GetPrizeTextureForCard(int iCardId)
		{
			return assetMap_HotD.pTextures_CardFronts[iCardId];
		}

		/// <summary>
		/// Called every frame. Most substates wait for pSprite_BonusTimer and then switch; waiting
		/// for a pick does nothing here, because the card's pick callback makes that switch.
		/// </summary>
		private void				UpdateDevilsDeckBonus()
		{
			switch(iDevilsDeckSubstate)
			{
			case iDEVILSDECK_TRANSIN:
				{
					UpdateDevilsDeckTransIn();
					break;
				}
			case iDEVILSDECK_CARDS_APPEAR:
				{
					UpdateDevilsDeckCardsAppear();
					break;
				}
			case iDEVILSDECK_WAIT_FOR_PICK:
				{
					UpdateDevilsDeckWaitForPick();
					break;
				}
			case iDEVILSDECK_CRAPPY_HACK_STATE_TO_CHEAT_THE_PRIZES:
				{
					UpdateCrappyHackStateToCheatThePrizes();
					break;
				}
			case iDEVILSDECK_REVEAL_PICK:
				{
					UpdateDevilsDeckRevealPick();
					break;
				}
			case iDEVILSDECK_EVALUATE_RESULTS:
				{
					UpdateDevilsDeckEvaluateResults();
					break;
				}
			case iDEVILSDECK_REVEAL_ALL:
				{
					UpdateDevilsDeckRevealAll();
					break;
				}
			case iDEVILSDECK_END_GAME:
				{
					UpdateDevilsDeckEndGame();
					break;
				}
			case iDEVILSDECK_TRANSOUT:
				{
					UpdateDevilsDeckTransOut();
					break;
				}
			}
		}
		
		
		/// <summary>
		/// Writes the credit award into the meter, fades the Devil's Deck sprites in at once and
		/// slides them on-screen over 500 ms, plays the intro sound and, 1500 ms later, the looping
		/// wait sound. The timer ends when the slide does.
		/// </summary>
		private void				EnterDevilsDeckTransIn(int iPreviousSubstate, float fStartTime)
		{
			float					fTime					= fStartTime;
			float					fFadeDuration			= 0.0f;
			
			// Start Me UP
			if (!bInstaSpinsEnabled)
			{
				pSprite_DevilsDeckMeterText.SetText(HydraUtil.GetMoneyStringFromPennies(iDevilsDeckPrizeValue * GetTotalBetAmount(true), true, m_iBetPerLine >= 100, true, 1));
				
				pSprite_FireLoop.QueueFade(fTime, 0.0f, _FLOAT1, fFadeDuration);
				pSprite_FireLoop.QueueMove(fTime, pPoint_FireLoopOffscreen, pPoint_FireLoopOnscreen, fDevilsDeckAscendDuration);
				
				pSprite_DevilsDeckBackground.QueueFade(fTime, 0.0f, _FLOAT1, fFadeDuration);
				pSprite_DevilsDeckBackground.QueueMove(fTime, pPoint_DevilsDeckBackgroundOffscreen, pPoint_DevilsDeckBackgroundOnscreen, fDevilsDeckAscendDuration);
				
				pSprite_DevilsDeckInfotext.QueueFade(fTime, 0.0f, _FLOAT1, fFadeDuration);
				pSprite_DevilsDeckInfotext.QueueMove(fTime, pPoint_DevilsDeckInfotextOffscreen, pPoint_DevilsDeckInfotextOnscreen, fDevilsDeckAscendDuration);
				
				pSprite_DevilsDeckMeter.QueueFade(fTime, 0.0f, _FLOAT1, fFadeDuration);
				pSprite_DevilsDeckMeter.QueueMove(fTime, pPoint_DevilsDeckMeterOffscreen, pPoint_DevilsDeckMeterOnscreen, fDevilsDeckAscendDuration);
				
				pSprite_DevilsDeckMeterText.QueueFade(fTime, 0.0f, _FLOAT1, fFadeDuration);
				pSprite_DevilsDeckMeterText.QueueMove(fTime, pPoint_DevilsDeckMeterTextOffscreen, pPoint_DevilsDeckMeterTextOnscreen, fDevilsDeckAscendDuration);
				
				pSprite_FireLoop.QueueStartAnimation(fTime);
				
				float			tempTime				= fTime;
				float			pickIntroDelay			= 1500.0f;
				
				pSprite_Sounds.QueuePlaySound(tempTime, assetMap_HotD.pSample_CardIntro);
				tempTime								+= pickIntroDelay;
				
				pSprite_Sounds.QueuePlaySound(tempTime, assetMap_HotD.pSample_CardWait, true); // Loopin'
				
				
				// fFadeDuration is 0, so the timer ends after the 500 ms slide.
				fTime									+= fFadeDuration + fDevilsDeckAscendDuration;
				pSprite_BonusTimer.QueueDummyAction(fTime, _FLOAT1);
			}
		}
		
		private void				UpdateDevilsDeckTransIn()
		{
			if(pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToDevilsDeckSubstate(iDEVILSDECK_CARDS_APPEAR);
			}
		}
		
		private void				ExitDevilsDeckTransIn(int iSubstateToBecome, float fStartTime)
		{
		}
		
		private void				EnterDevilsDeckCardsAppear(int iPreviousSubstate, float fStartTime)
		{
			// (1000 * endFrame + 1) / frameRate: an end frame of 24 at 24 fps gives 24001 / 24,
			// about 1000 ms, for the card-opening animation.
			float					duration					= (_SEC2MS * assetMap_HotD.pAnim_CardOpening.GetEndFrame() + 1.0f) / assetMap_HotD.pAnim_CardOpening.GetFrameRate();
			
			float					fTime						= fStartTime;
			
			for(int i = 0; i < pList_DevilsDeckPickems.Size(); ++i)
			{
				HydraPickemObject	pickem	= pList_DevilsDeckPickems.At(i);
				pickem.ActivateButton();
			}
			
			fTime													+= duration;
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(fTime, 1.0f);
			}
		}
		
		/// <summary>
		/// With the prize-visibility cheat on, the cards are first made see-through by state 8000;
		/// otherwise picking starts.
		/// </summary>
		private void				UpdateDevilsDeckCardsAppear()
		{
			if(pSprite_BonusTimer.ActionsComplete())
			{
				if (bIsCheatingDevilsDeckVisibility)
				{
					SwitchToDevilsDeckSubstate(iDEVILSDECK_CRAPPY_HACK_STATE_TO_CHEAT_THE_PRIZES);
				}
				else
				{
					SwitchToDevilsDeckSubstate(iDEVILSDECK_WAIT_FOR_PICK);
				}
			}
		}
		
		private void				ExitDevilsDeckCardsAppear(int iSubstateToBecome, float fStartTime)
		{
		}

		/// <summary>
		/// Plays the first-pick or one-more-pick prompt, pops the previous instruction out and the
		/// next one in, then enables only the cards not yet picked.
		/// </summary>
		private void				EnterDevilsDeckWaitForPick(int iPreviousSubstate, float fStartTime)
		{
			int						i;
			float					fTime							= fStartTime;
			
			PlayPickACardSound(fTime);
			
			
			// Pop Me Out
			if(iPreviousSubstate != iDEVILSDECK_TRANSIN || iPreviousSubstate != iDEVILSDECK_CRAPPY_HACK_STATE_TO_CHEAT_THE_PRIZES)
			{
				// Pop-out takes 60 + 300 = 360 ms, so the new instruction pops in after the old
				// one has gone.
				fTime								+= PopOutPickInstructions(fTime);
			}
			
			// Pop Me In
			{
				// The instruction tile is the number of cards picked so far: 0 for the first
				// prompt, 1 for the second.
				PopInPickInstructions(nDevilsDeckCardsPicked, fTime);
			}
			
			for(i = 0; i < pList_DevilsDeckPickems.Size(); ++i)
			{
				HydraPickemObject	pickem		= pList_DevilsDeckPickems.At(i);
				bool				remains		= pList_DevilsPickemRemainsUnpicked.At(i);
				
				pickem.SetButtonEnabled(remains);
			}
		}
		
		private void				PlayPickACardSound(float fTime)
		{
			PhantomSample			pickSample	= nDevilsDeckCardsPicked == 0 ? assetMap_HotD.pSample_PickACard : assetMap_HotD.pSample_PickOneMoreCard;
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_Sounds.QueuePlaySound(fTime, pickSample);
			}
		}

		/// <summary>
		/// With the cheat on, prizes show at 0.75 and card backs at 0.25; with it off, at 0 and 1.
		/// The toggle handler also calls this directly, so it can run while no state is active.
		/// </summary>
		private void				EnterCrappyHackStateToCheatThePrizes(int iPreviousSubstate, float fStartTime)
		{
			float					fPrizePercent				= bIsCheatingDevilsDeckVisibility ? 0.75f : 0.0f;
			float					fOverlayPercent				= 1.0f - fPrizePercent;	

			for(int i = 0; i < pList_DevilsDeckPickems.Size(); ++i)
			{
				HydraPickemObject	pickem						= pList_DevilsDeckPickems.At(i);

				pickem.SetPrizeVisibility(fPrizePercent, fOverlayPercent);
			}
		}
		
		private void				UpdateCrappyHackStateToCheatThePrizes()
		{
			// Normally already complete when entered, so picking starts on the next update.
			if(pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToDevilsDeckSubstate(iDEVILSDECK_WAIT_FOR_PICK);
			}
		}
		
		private void				ExitCrappyHackStateToCheatThePrizes(int iSubstateToBecome, float fStartTime)
		{
		}

		private void				UpdateDevilsDeckWaitForPick()
		{
		}
		
		/// <summary>
		/// Leaving the wait state disables every card, so no second pick can be made while a card
		/// reveals.
		/// </summary>
		private void				ExitDevilsDeckWaitForPick(int iSubstateToBecome, float fStartTime)
		{
			for(int i = 0; i < pList_DevilsDeckPickems.Size(); ++i)
			{
				HydraPickemObject	pickem						= pList_DevilsDeckPickems.At(i);
				pickem.SetButtonEnabled(false);
			}
		}
		
		private void				EnterDevilsDeckRevealPick(int iPreviousSubstate, float fStartTime)
		{
		}
		
		private void				UpdateDevilsDeckRevealPick()
		{
			if(pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToDevilsDeckSubstate(iDEVILSDECK_EVALUATE_RESULTS);
			}

		}
		
		private void				ExitDevilsDeckRevealPick(int iSubstateToBecome, float fStartTime)
		{
		}
		
		/// <summary>
		/// A 1 ms wait before deciding between another pick and revealing all.
		/// </summary>
		private void				EnterDevilsDeckEvaluateResults(int iPreviousSubstate, float fStartTime)
		{
			float					fTime						= PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(fTime, 1.0f);
			}
		}
		
		private void				UpdateDevilsDeckEvaluateResults()
		{
			if(pSprite_BonusTimer.ActionsComplete())
			{
				int					i						= GetStateToChangeToAfterEvaluation();
				
				SwitchToDevilsDeckSubstate(i);
			}
		}
		
		private void				ExitDevilsDeckEvaluateResults(int iSubstateToBecome, float fStartTime)
		{
		}
		
		/// <summary>
		/// Reveals each unpicked card and dims it with a 0.75 overlay, plays a loss line or, on a
		/// match, the prize suit's banner for endFrame * 1000 / 16 ms. Then it pops the instruction
		/// out and waits 1000 ms more. revealDuration keeps the last reveal's length, since all
		/// reveals start together.
		/// </summary>
		private void				EnterDevilsDeckRevealAll(int iPreviousSubstate, float fStartTime)
		{
			float					fTime						= fStartTime;
			
			// Reveal Remaining Cards
			float					revealDuration				= 0.0f;
			
			if (!bInstaSpinsEnabled)
			{
				for(int i = 0; i < pList_DevilsDeckPickems.Size(); ++i)
				{
					HydraPickemObject	pickem						= pList_DevilsDeckPickems.At(i);
					bool				remains						= pList_DevilsPickemRemainsUnpicked.At(i);
					
					if(remains)
					{
						revealDuration							= pickem.ShowUnpicked(fTime);
						pSprites_DevilsDeckUnpickedOverlays[i].QueueFade(fTime, 0.0f, 0.75f, 0.0f);
					}
				}
				
				// Show Winner Sprite if Player Picked Correctly, otherwise, show "Better luck next time"
				if(!DidPlayerPickCorrectSuit())
				{
					pSprite_Sounds.QueuePlaySound(fTime, assetMap_HotD.pSample_BetterLuckNextTime);
				}
				else
				{
					pSprite_Sounds.QueuePlaySound(fTime, assetMap_HotD.pSample_EvilLaugh);
					
					pSprites_DevilsDeckWinnerBanners[iDevilsDeckPrizeSuit].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
					pSprites_DevilsDeckWinnerBanners[iDevilsDeckPrizeSuit].QueueStartAnimation(fTime);

					float duration		= (_SEC2MS * pSprites_DevilsDeckWinnerBanners[iDevilsDeckPrizeSuit].GetAnimatingTileMap().GetEndFrame()) / _STANDARD_FRAMERATE;
					
					pSprites_DevilsDeckWinnerBanners[iDevilsDeckPrizeSuit].QueueFade(fTime + duration, 1.0f, 0.0f, 0.0f);
				}
				
				// Pop Me Out
				fTime														+= revealDuration;
				fTime														+= PopOutPickInstructions(fTime);
				fTime														+= _SEC2MS;
				
				pSprite_BonusTimer.QueueDummyAction(fTime, 1.0f);
			}
		}
		
		private void				UpdateDevilsDeckRevealAll()
		{
			if(pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToDevilsDeckSubstate(iDEVILSDECK_END_GAME);
			}
		}
	
		private void				ExitDevilsDeckRevealAll(int iSubstateToBecome, float fStartTime)
		{
		}
	
		private void				EnterDevilsDeckEndGame(int iPreviousSubstate, float fStartTime)
		{
			float					fTime						= fStartTime;
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(fTime, 1.0f);
			}
		}
		
		private void				UpdateDevilsDeckEndGame()
		{
			if(pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToDevilsDeckSubstate(iDEVILSDECK_TRANSOUT);
			}
		}
		
		private void				ExitDevilsDeckEndGame(int iSubstateToBecome, float fStartTime)
		{
		}
		
		/// <summary>
		/// Stops the wait loop. On a win it shows the award tally over the prize suit's tile. It
		/// slides the Devil's Deck sprites back off-screen over 500 ms, then hides them and the
		/// banners, and adds 6000 ms for the outro sound on a win.
		/// </summary>
		private void				EnterDevilsDeckTransOut(int iPreviousSubstate, float fStartTime)
		{
			float					fTime						= fStartTime;
			float					fFadeDuration				= 0.0f;
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_Sounds.QueueStopSound(fTime, assetMap_HotD.pSample_CardWait);
				
				if(DidPlayerPickCorrectSuit())
				{
					pSprite_DevilsDeckTallyText.SetText(HydraUtil.GetMoneyStringFromPennies(iDevilsDeckPrizeValue * GetTotalBetAmount(true), true, m_iBetPerLine >= 100, true, 1));
					pSprite_DevilsDeckTallyText.QueueFade(fTime, 0.0f, _FLOAT1, 0.0f);
					
					pSprite_DevilsDeckTally.QueueFade(fTime, 0.0f, _FLOAT1, 0.0f);
					pSprite_DevilsDeckTally.SetCurrentTile(iDevilsDeckPrizeSuit);
				}
				
				// Shut Me Down
				pSprite_FireLoop.QueueMove(fTime, pPoint_FireLoopOnscreen, pPoint_FireLoopOffscreen, fDevilsDeckAscendDuration);
				
				pSprite_DevilsDeckBackground.QueueMove(fTime, pPoint_DevilsDeckBackgroundOnscreen, pPoint_DevilsDeckBackgroundOffscreen, fDevilsDeckAscendDuration);
				
				pSprite_DevilsDeckInfotext.QueueMove(fTime, pPoint_DevilsDeckInfotextOnscreen, pPoint_DevilsDeckInfotextOffscreen, fDevilsDeckAscendDuration);
				
				pSprite_DevilsDeckMeterText.QueueMove(fTime, pPoint_DevilsDeckMeterTextOnscreen, pPoint_DevilsDeckMeterTextOffscreen, fDevilsDeckAscendDuration);
				
				pSprite_DevilsDeckMeter.QueueMove(fTime, pPoint_DevilsDeckMeterOnscreen, pPoint_DevilsDeckMeterOffscreen, fDevilsDeckAscendDuration);
				
				for(int i = 0; i < pSprites_DevilsDeckUnpickedOverlays.Length; ++i)
				{
					pSprites_DevilsDeckUnpickedOverlays[i].QueueFade(fTime, pSprites_DevilsDeckUnpickedOverlays[i].GetFadeLevel(), 0.0f, 0.0f);
				}
				
				fTime									+= fDevilsDeckAscendDuration;
				
				pSprite_FireLoop.QueueFade(fTime, _FLOAT1, 0.0f, fFadeDuration);
				pSprite_DevilsDeckBackground.QueueFade(fTime, _FLOAT1, 0.0f, fFadeDuration);
				pSprite_DevilsDeckInfotext.QueueFade(fTime, _FLOAT1, 0.0f, fFadeDuration);
				pSprite_DevilsDeckMeterText.QueueFade(fTime, _FLOAT1, 0.0f, fFadeDuration);
				pSprite_DevilsDeckMeter.QueueFade(fTime, _FLOAT1, 0.0f, fFadeDuration);
				
				for(int i = 0; i < pSprites_DevilsDeckWinnerBanners.Length; ++i)
				{
					pSprites_DevilsDeckWinnerBanners[i].QueueFade(fTime, pSprites_DevilsDeckWinnerBanners[i].GetFadeLevel(), 0.0f, 0.0f);
				}
				
				fTime									+= fFadeDuration;
				
				if(DidPlayerPickCorrectSuit())
				{
					pSprite_Sounds.QueuePlaySound(fTime, assetMap_HotD.pSample_CardOutro);
					fTime								+= 6000.0f;
				}
				
				pSprite_BonusTimer.QueueDummyAction(fTime, 1.0f);
			}
			
			// Clearing the list removes the cards from every update and draw loop; the next
			// feature deals new ones.
			pList_DevilsDeckPickems.Clear();
		}
		
		private void				UpdateDevilsDeckTransOut()
		{
			if(pSprite_BonusTimer.ActionsComplete())
			{
				// -1 leaves the machine: the transition-out exit handler runs, and no enter
				// handler matches -1.
				SwitchToDevilsDeckSubstate(-1);
			}
		}
		
		/// <summary>
		/// Fades the tally out over 250 ms. On a win the current bonus's line is added to set 0 so
		/// the award shows as a winning line, and CheckPayoutStatus then ends the bonus.
		/// </summary>
		private void				ExitDevilsDeckTransOut(int iSubstateToBecome, float fStartTime)
		{
			if (!bInstaSpinsEnabled)
			{
				float fTime				= fStartTime;
				pSprite_DevilsDeckTally.QueueFade(fTime, pSprite_DevilsDeckTally.GetFadeLevel(), 0.0f, 250.0f);
				pSprite_DevilsDeckTallyText.QueueFade(fTime, pSprite_DevilsDeckTallyText.GetFadeLevel(), 0.0f, 250.0f);
			}
			
			if (DidPlayerPickCorrectSuit())
			{
				BonusInformation info	= m_CurrentBonusStack.Last();
				pListReelSets.At((0)).AddWinningLine(info.line);
			}
			
			CheckPayoutStatus();
		}

//-------------------------------------------------------------------------
//----------------- Functions related to state changes for devils deck
//-------------------------------------------------------------------------
		private void SwitchToDevilsDeckSubstate(int iSubstateToBecome)
		{
			// Exit and enter share one timestamp: exit learns the new state and enter learns the
			// old one, and the field is updated only after both run.
			float	fTime		= PhantomUtil.PhantomGetTimeMS();
			
			ExitCurrentSubstate(iDevilsDeckSubstate, iSubstateToBecome, fTime);
			EnterSubstate(iDevilsDeckSubstate, iSubstateToBecome, fTime);
			
			
			iDevilsDeckSubstate = iSubstateToBecome;
			
			
			// Under insta-spins a random enabled card is clicked automatically. The loop needs at
			// least one enabled card; this state is only reached with at most one of the four
			// cards picked, so three or four are always enabled.
			if (bInstaSpinsEnabled && iDevilsDeckSubstate == iDEVILSDECK_WAIT_FOR_PICK)
			{
				HydraPickemObject pickemObject;
				
				do
				{
					int iIndex = UnityEngine.Random.Range(0, pList_DevilsDeckPickems.Size());
					pickemObject = pList_DevilsDeckPickems.At(iIndex);
				}
				while(!pickemObject.GetButtonEnabled());
				
				pickemObject.Handle_AutomatedClick();
			}
		}

		private void ExitCurrentSubstate(int iExitingSubstate, int iSubstateToBecome, float fTime)
		{
			switch (iExitingSubstate)
			{
			case iDEVILSDECK_TRANSIN:
				{
					ExitDevilsDeckTransIn(iSubstateToBecome, fTime);
					break;
				}
			case iDEVILSDECK_CARDS_APPEAR:
				{
					ExitDevilsDeckCardsAppear(iSubstateToBecome, fTime);
					break;
				}
			case iDEVILSDECK_CRAPPY_HACK_STATE_TO_CHEAT_THE_PRIZES:
				{
					ExitCrappyHackStateToCheatThePrizes(iSubstateToBecome, fTime);
					break;
				}
			case iDEVILSDECK_WAIT_FOR_PICK:
				{
					ExitDevilsDeckWaitForPick(iSubstateToBecome, fTime);
					break;
				}
			case iDEVILSDECK_REVEAL_PICK:
				{
					ExitDevilsDeckRevealPick(iSubstateToBecome, fTime);
					break;
				}
			case iDEVILSDECK_EVALUATE_RESULTS:
				{
					ExitDevilsDeckEvaluateResults(iSubstateToBecome, fTime);
					break;
				}
			case iDEVILSDECK_REVEAL_ALL:
				{
					ExitDevilsDeckRevealAll(iSubstateToBecome, fTime);
					break;
				}
			case iDEVILSDECK_END_GAME:
				{
					ExitDevilsDeckEndGame(iSubstateToBecome, fTime);
					break;
				}
			case iDEVILSDECK_TRANSOUT:
				{
					ExitDevilsDeckTransOut(iSubstateToBecome, fTime);
					break;
				}
			}
		}

		private void EnterSubstate(int iExitingSubstate, int iSubstateToBecome, float fTime)
		{
			switch (iSubstateToBecome)
			{
			case iDEVILSDECK_TRANSIN:
				{
					EnterDevilsDeckTransIn(iExitingSubstate, fTime);
					break;
				}
			case iDEVILSDECK_CARDS_APPEAR:
				{
					EnterDevilsDeckCardsAppear(iExitingSubstate, fTime);
					break;
				}
			case iDEVILSDECK_CRAPPY_HACK_STATE_TO_CHEAT_THE_PRIZES:
				{
					EnterCrappyHackStateToCheatThePrizes(iExitingSubstate, fTime);
					break;
				}
			case iDEVILSDECK_WAIT_FOR_PICK:
				{
					EnterDevilsDeckWaitForPick(iExitingSubstate, fTime);
					break;
				}
			case iDEVILSDECK_REVEAL_PICK:
				{
					EnterDevilsDeckRevealPick(iExitingSubstate, fTime);
					break;
				}
			case iDEVILSDECK_EVALUATE_RESULTS:
				{
					EnterDevilsDeckEvaluateResults(iExitingSubstate, fTime);
					break;
				}
			case iDEVILSDECK_REVEAL_ALL:
				{
					EnterDevilsDeckRevealAll(iExitingSubstate, fTime);
					break;
				}
			case iDEVILSDECK_END_GAME:
				{
					EnterDevilsDeckEndGame(iExitingSubstate, fTime);
					break;
				}
			case iDEVILSDECK_TRANSOUT:
				{
					EnterDevilsDeckTransOut(iExitingSubstate, fTime);
					break;
				}
			}
		}

//-------------------------------------------------------------------------
//------------------------- Miscellaneous Devils Deck Functions
//-------------------------------------------------------------------------
		private void HandleDevilDeckPicked(int iPrizeID, int iPrizeValue, float fRevealDuration)
		{
			pList_DevilsPickemRemainsUnpicked.ReplaceAt(iPrizeID, false);
			nDevilsDeckCardsPicked++;
			
			iDevilsDeckLastPickedSuit				= GetSuitFromCardId(iPrizeValue);
			
			SwitchToDevilsDeckSubstate(iDEVILSDECK_REVEAL_PICK);
			
			float				fTime				= PhantomUtil.PhantomGetTimeMS();


			if (!bInstaSpinsEnabled)
			{
				pSprite_Sounds.QueuePlaySound(fTime, assetMap_HotD.pSample_CardFlip);
				fTime											+= fRevealDuration;
			
				pSprite_BonusTimer.QueueDummyAction(fTime, 1.0f);
			}
			
			if (DidPlayerPickCorrectSuit())
			{
				// Award is the prize value times the total bet: 50 at a total bet of 30 gives
				// 1500.
				m_i64BonusWinAmount		= iDevilsDeckPrizeValue * GetTotalBetAmount(true);
			}
		}
		
		/// <summary>
		/// Deals one card from each ID range (the integer Random.Range excludes its maximum, giving
		/// 0-11, 12-24, 25-36 and 37-49), shuffles them and returns all four, so each suit appears
		/// exactly once in random positions.
		/// </summary>
		private int[]				GetDevilsDeckCards()
		{
			//We know that cards with ids 0 - 11 are the camel
			//ids 12 - 24 are the pig
			//ids 25 - 36 are the card
			//and ids 37 - 49 are the crocodile
			//We will use this as our deck
			PhantomArrayList<int>	cards					= new PhantomArrayList<int>();
			
			cards.Add(UnityEngine.Random.Range(0, 12));
			cards.Add(UnityEngine.Random.Range(12, 25));
			cards.Add(UnityEngine.Random.Range(25, 37));
			cards.Add(UnityEngine.Random.Range(37, 50));
			
			for(int i = 0; i < 20; ++i)
			{
				cards.Shuffle();
			}
			
			int[]					array					= new int[4];
			
			for(int i = 0; i < 4; ++i)
			{
				array[i]								= cards.PopFront();
			}
			
			return array;
		}
		
		private bool				AreDevilsDeckPicksExhausted()
		{
			// True after the second pick.
			return nDevilsDeckCardsPicked >= nDevilsDeckCardPickMax;
		}
		
		private bool				DidPlayerPickCorrectSuit()
		{
			return iDevilsDeckLastPickedSuit == iDevilsDeckPrizeSuit;
		}
		
		private int					GetStateToChangeToAfterEvaluation()
		{
			// A match or a second pick ends picking; otherwise the player picks again.
			if(AreDevilsDeckPicksExhausted() || DidPlayerPickCorrectSuit())
			{
				return iDEVILSDECK_REVEAL_ALL;
			}
			
			return iDEVILSDECK_WAIT_FOR_PICK;
		}
		
		/// <summary>
		/// Boundaries match the ranges dealt in GetDevilsDeckCards; for example card 30 is above 24
		/// and at most 36, so suit 2.
		/// </summary>
		private int					GetSuitFromCardId(int iCardId)
		{
			if(iCardId <= 11)
			{
				return 0;	// Camels
			}
			
			if(iCardId <= 24)
			{
				return 1;	// Pigs
			}
			
			if(iCardId <= 36)
			{
				return 2;	// Cards
			}
			
			return 3;		// Crocs
		}
		
		private string				GetSuitStringFromSuitId(int iSuitId)
		{
			// Any suit outside 0 to 3 gives an empty string.
			string					s				= string.Empty;
			switch(iSuitId)
			{
			case 0:
				s													= "Hearts";
				break;
			case 1:
				s													= "Spades";
				break;
			case 2:
				s													= "Diamonds";
				break;
			case 3:
				s													= "Clubs";
				break;
			}
			
			return s;
		}

		//---------------------------------------------------
		//------------ Pick 'Em Instruction Pop In PopOuts
		//---------------------------------------------------
		private float				PopInPickInstructions(int iNumPicks, float fStartTime)
		{
			int						i								= iNumPicks;
			float					fTime							= fStartTime;
			
			float					pushForward						= 300.0f;
			float					mymin							= 1.25f;
			float					pushOut							= pushForward - pushForward / mymin;
			float					popOut							= 1.0f;
			
			// Flash Me Fwd
			if (!bInstaSpinsEnabled)
			{
				pSprite_DevilsDeckPickInstructions.QueueTileMapAnimation(fTime, i, i, _STANDARD_FRAMERATE);
				pSprite_DevilsDeckPickInstructions.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
				pSprite_DevilsDeckPickInstructions.QueueScale(fTime, _FLOAT0, mymin, pushForward);
				
				fTime													+= pushForward;
				pSprite_DevilsDeckPickInstructions.QueueScale(fTime, mymin, _FLOAT1, pushOut / popOut);
			}
			
			fTime														+= pushOut / popOut;
			
			return fTime - fStartTime;
		}
		
		/// <summary>
		/// Scales the instruction from 1 to 1.25 over 60 ms, then down to 0 over 300 ms, then hides
		/// it. It returns 360 ms, or 0 under insta-spins.
		/// </summary>
		private float				PopOutPickInstructions(float fStartTime)
		{
			float					fTime									= fStartTime;
			
			float					pushForward								= 300.0f;
			float					mymin									= 1.25f;
			float					pushOut									= pushForward - pushForward / mymin;
			float					popOut									= 1.0f;
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_DevilsDeckPickInstructions.QueueScale(fTime, _FLOAT1, mymin, pushOut);
				
				fTime														+= pushOut;
				
				pSprite_DevilsDeckPickInstructions.QueueScale(fTime, mymin, _FLOAT0, pushForward / popOut);
				
				fTime														+= pushForward / popOut;
				
				pSprite_DevilsDeckPickInstructions.QueueFade(fTime, _FLOAT1, _FLOAT0, _FLOAT0);
			}
			
			return fTime - fStartTime;
		}
#endregion

		protected override float	GetTransitionOutOfFreeSpinModeDuration()
		{
			return 10f; // This is a lie, we can't exit early because we have a substate machine
		}
		
		public override void		SetScatterPayout()
		{
			// Only active sets compute scatter pay, so base and free-spin sets never both pay for
			// one spin.
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				HydraReelSet set			= pListReelSets.At(i);
				
				if (set.GetIsActive())
				{
					pListReelSets.At(i).SetScatterPayout(GetTotalBetAmount(true), m_iBetPerLine, m_bDoingFreeSpins);
				}
			}
		}
		
		/// <summary>
		/// Resets iFreeSpinWinOffset to the total of credits won by every dummy payline in the
		/// active sets. InitBonusTriggered then adds the Devil's Deck award on top.
		/// </summary>
		public void					ForRealSetTheFreeSpinWinOffsetBecauseTheBaseWontTakeTheFeatureBetIntoAccount()
		{
			iFreeSpinWinOffset		= 0;
			
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				HydraReelSet set			= pListReelSets.At(i);
				
				if (set.GetIsActive())
				{
					PhantomArrayList<WinningLineInfo> dummyLines = set.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, m_bDoingFreeSpins);
					
					for (int j = 0; j < dummyLines.Size(); j++)
					{
						iFreeSpinWinOffset		+= dummyLines.At(j).creditsWon;
					}
				}
			}
		}
	}
}
