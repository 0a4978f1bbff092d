/*
 * Runs a five-reel, forty-line slot game in which each spin uses a pair of reel sets. One is a
 * four-row companion set that shows results and broadcasts lines. The other is a five-row hot zone
 * set that stops after the companion's fourth reel and has a registered swap of symbol 10 to 11.
 * After a spin, SetupPostSpinVariables reads winnings from the hot zone set and counts bonus
 * symbols on the companion set, and AddPrePayBonusRoundsToQueue then queues numbered bonus steps.
 * InitBonus and UpdateBonus dispatch on those numbers, and most steps wait on a shared timer
 * sprite before calling CheckPayoutStatus. Free spins swap both sets for their free-spin twins.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD
{
	public class PlayboyHotZoneHDSlotGame : HydraReelSlotGame
	{
		// Asset Maps
		private PlayboyHotZoneHDAssetMap assetMap_PBHZ;
		private HydraVelranexAssetMap assetMap_VelranexBase;
		
		// Reel Set ID's
		private static int REELSET_NORMAL = 0;
		private static int REELSET_FREE = 1;
		
		// Symbols
		protected int iSubGameState = 1;
		private HydraSymbol[] pSymbols;
		
		// REELPLATE STUFF
		private PhantomSprite pSprite_InfoTextFS;
		
		// RANDOM WITHOUT REPLACE STUFF
		private RandomWithoutRepeat pRWR_Storyboard;
		
		// TRACKING STUFF
		private int iCurrentReelSet;
		private int iCurrentHotZoneReelSet;
		
		/// <summary>
		/// Count of bonus symbols (types 10 and 11) on the companion set this spin; it picks the
		/// free-spin award, the retrigger award and the pay index used in InitFreeSpinsTriggered.
		/// </summary>
		private int nBonusSymbolsLanded;
		/// <summary>
		/// Set when a retrigger is queued; it keeps AreFreeSpinsCompleted false for that spin so no
		/// transition out is queued while spins were just added.
		/// </summary>
		private bool bDidRetrigger;
		
		/// <summary>
		/// Sprite with no graphic, used only as a time-ordered queue of sound actions; the sounds
		/// fire when UpdateGame calls its Update.
		/// </summary>
		private PhantomSprite pSprite_Sounds;
		/// <summary>
		/// Sprite with no graphic whose dummy actions act as a countdown; bonus Init methods queue
		/// an action ending when their animations should be over, and the Update methods wait for
		/// ActionsComplete before calling CheckPayoutStatus.
		/// </summary>
		private PhantomSprite pSprite_BonusTimer;
		
		/// <summary>
		/// Null from ResetSpinBasedVariables until SetupPostSpinVariables fills it, so the bonus
		/// checks that read it only work after that setup.
		/// </summary>
		private PhantomArrayList<WinningLineInfo> winningLinesThisSpin;
		/// <summary>
		/// Number of bonus-landing sounds played this spin, capped at 2; it indexes
		/// pSamples_BonusLandings and feeds IsBonusPossible.
		/// </summary>
		private int nTriggersPlayed;
		private long i64SpinWinnings;
		/// <summary>
		/// Celebration level the spin's winnings will reach, computed before the pays so the
		/// big-win bonus (102) can choose its intro.
		/// </summary>
		private int nProjectedCelebrationLevel;
		
		// BIGWIN STUFF
		private PhantomSprite pSprite_BigWinButts;
		private PhantomSprite pSprite_BigWinHipCheck;
		private PhantomSprite pSprite_CorkPop;
		private PhantomSprite pSprite_CorkPopParticles;
		private PhantomSprite pSprite_Movie;
		/// <summary>
		/// Kept so that ResetSpinBasedVariables can stop a big-win intro sound still queued on the
		/// next spin.
		/// </summary>
		private PhantomSample pSample_BigWinIntro = null;
		private PhantomSprite pSprite_BigWinIntro = null;
		private PhantomSprite pSprite_ZBlackBox;
		private PhantomSprite pSprite_TransOutBubbles;
		/// <summary>
		/// Delay in ms from the start of the transition-out animation to the whoosh sound in the
		/// tally bonus.
		/// </summary>
		private float fTimeToPlayWhoosh = 2500f;
		
		// 5OFAKIND STUFF
		private PhantomSprite pSprite_FiveOfAKind;
		
		// BONUS TRIGGERED STUFF
		private float fBaseReelStopDelay = 100;
		private PhantomSprite[] pSprites_BonusTrigger;
		private PhantomSprite[] pSprites_BonusSnow;
		
		// TRANS IN A STUFF
		private PhantomSprite pSprite_TransInAnim;
		private PhantomSprite pSprite_TransInBunnySparkles;
		/// <summary>
		/// Duration in ms that the first free-spin transition holds the bonus before it finishes.
		/// </summary>
		private float fTimeTillTransInAEnd = 2500f;
		
		// TRANS IN B STUFF
		private PhantomSprite pSprite_FGAwarded;
		
		// INDIVIDUAL SCORES STUFF
		private float fTimeForTransC;
		
		// TALLY UP BONUS STUFF
		private PhantomSprite pSprite_TallyBackground;
		/// <summary>
		/// Only fTimeToZoom, the tally durations and fTimeToWaitForTransOut are read below;
		/// fTimeToZoom delays the tally text fade-in and, halved, the background fade-out.
		/// </summary>
		private float fBounceTime = 350f;
		private PhantomSprite pSprite_TallyFont;
		private float fTimeToZoom = 200f;
		private PhantomSprite pSprite_FreeGamesFont;
		private CreditAccumulator pAccum_Tally;
		/// <summary>
		/// Count-up runs 5000 ms, then the result is held 2000 ms, so the transition out starts
		/// 7000 ms after the count-up begins.
		/// </summary>
		private float fTallyDuration = 5000f;
		private float fTallyWait = 2000f;
		private PhantomSprite pSprite_TransOutAnim;
		private float fTimeToWaitForTransOut = 3000f;
		
		// HOT ZONE STUFF
		private PhantomSprite[][] pSprites_HotZoneChanges;
		
		// FRAME SPARK STUFF
		private PhantomArrayList<PhantomSprite> pListSprites_FrameSparks;
		
		// BONUS SNOWS ON SYMBOLS STUFF
		private PhantomArrayList<PhantomSprite> pListSprites_BonusSnows;
		/// <summary>
		/// Set by the default big-win case and cleared as soon as the movie has been queued, so it
		/// only carries the choice within InitBigWinPreCountupAnimationBonus.
		/// </summary>
		private bool bShouldPlayMovieCelebration = false;
		/// <summary>
		/// Screen points of bonus symbols on the companion set, filled in the same order as the
		/// bonus line's symbol types so HandleWinningLine can reposition symbol 11 by the same
		/// index.
		/// </summary>
		private PhantomArrayList<PhantomPoint> pList_PointForBonusWilds;
		/// <summary>
		/// Flipped on every level-one big win so the two level-one intro animations alternate.
		/// </summary>
		private bool bButtCheck = false;
		
		private long i64HotZoneChangeSoundThreshold = 500; // This only works at 1 credit per payline

		public PlayboyHotZoneHDSlotGame()
		{

		}

		/// <summary>
		/// Returns the game's display name.
		/// </summary>
		public override string GetSlotName()
		{
			return "Playboy Hot Zone";
		}

		/// <summary>
		/// Both maps share the base atlas and are registered with the manager after the base maps.
		/// </summary>
		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();

			assetMap_PBHZ = new PlayboyHotZoneHDAssetMap(atlas);
			this.assetMapManager.Add(assetMap_PBHZ);
			
			assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);
			this.assetMapManager.Add(assetMap_VelranexBase);
		}
		
		/// <summary>
		/// Sets the game to 40 paylines, all bet, with 4 help pages, and starts on the base pair of
		/// reel sets (0 and 2). The sound queue and timer sprites are created here so later Init
		/// steps can queue actions on them.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			pListSprites_BonusSnows = new PhantomArrayList<PhantomSprite>();
			pListSprites_FrameSparks = new PhantomArrayList<PhantomSprite>();
			
			iSubGameState = 1;

			this.m_iNumberOfPaylines = 40;
			this.m_iPaylinesBetCount = 40;
			this.m_iNumberOfPaycharts = 4;
			
			iCurrentReelSet = 0;
			iCurrentHotZoneReelSet = 2;
			
			bDidRetrigger = false;
			nBonusSymbolsLanded = 0;
			pSprite_Sounds = new PhantomSprite();
			pSprite_BonusTimer = new PhantomSprite();
			winningLinesThisSpin = null;
			nTriggersPlayed = 0;
		}
		
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			
			// Replaces the first base coordinate rect with this game's rect 0.
			pList_HydraBaseCoords.ReplaceAt(0, assetMap_PBHZ.pCoords.GetRect(0));			// HYDRABASE_RECT_NUDGINGMETERBOX
		}

		protected override void InitCoords()
		{
			base.InitCoords();
		}
		 
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			// The math loader is attached before InitMathVars, so the model has its data source
			// when it sets its variables.
			this.mathModel = new PlayboyHotZoneHDMathModel();
			this.mathModel.SetMathLoader(assetMap_PBHZ.pMaths);
			this.mathModel.InitMathVars();
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			
			// The six card-rank compositions are clipped to the symbol cell rect 8, the same rect
			// used for symbol sizes below.
			PhantomRect pRect_SlotSymbol = assetMap_PBHZ.pCoords.GetRect(8);
			assetMap_PBHZ.pAEC_Symbol_Ace.CreateRelativeClipRect(pRect_SlotSymbol);
			assetMap_PBHZ.pAEC_Symbol_King.CreateRelativeClipRect(pRect_SlotSymbol);
			assetMap_PBHZ.pAEC_Symbol_Queen.CreateRelativeClipRect(pRect_SlotSymbol);
			assetMap_PBHZ.pAEC_Symbol_Jack.CreateRelativeClipRect(pRect_SlotSymbol);
			assetMap_PBHZ.pAEC_Symbol_Ten.CreateRelativeClipRect(pRect_SlotSymbol);
			assetMap_PBHZ.pAEC_Symbol_Nine.CreateRelativeClipRect(pRect_SlotSymbol);
			
			HydraPhantomMathModel pMM = this.mathModel as HydraPhantomMathModel;
			
			// Builds 14 symbols indexed 0 to 13, each with its pay row from the math model;
			// generic animations are set first, then indices 0 to 11 get their specific
			// compositions, which replace them.
			this.pSymbols = new HydraSymbol[14];
			
			PhantomRect pRectToUse = assetMap_PBHZ.pCoords.GetRect(8);
			for(int i = 0; i < 14; i++)
			{
				pSymbols[i] = new HydraSymbol(i, assetMap_PBHZ.pAnims_Symbols[i], pRectToUse.w, pRectToUse.h);
				pSymbols[i].SetSymbolPay( pMM.GetHydraSymbolPays(i) );
				
				if(assetMap_PBHZ.pAnims_Symbols[i] is AnimatingAEComposition)
				{
					AnimatingAEComposition tempAEC = assetMap_PBHZ.pAnims_Symbols[i] as AnimatingAEComposition;
					pSymbols[i].SetAECompAsSymbolAnimation(tempAEC);
				}
			}
			
			pSymbols[0].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_Wild);
			pSymbols[1].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_Bunnies);
			pSymbols[2].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_DollarSign);
			pSymbols[3].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_Cherry);
			pSymbols[4].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_Ace);
			pSymbols[5].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_King);
			pSymbols[6].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_Queen);
			pSymbols[7].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_Jack);
			pSymbols[8].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_Ten);
			pSymbols[9].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_Nine);
			pSymbols[10].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_Symbol_BonusHit);
			pSymbols[11].SetAECompAsSymbolAnimation(assetMap_PBHZ.pAEC_SymbolFS_BonusWild);

			// Symbols 0 and 11 are the wilds; 11 is the form symbol 10 takes in the hot zone.
			pSymbols[0].SetWildBehavior(true, true);
			pSymbols[11].SetWildBehavior(true, true);
			
			// Set the "hardcoded" behavior for Bunnies
			pSymbols[10].SetWildBehavior(false, false);
			pSymbols[10].SetIsScatterSymbol(true);
			pSymbols[10].SetIsBonusSymbol(true);
			
			// Symbol 11 also counts as scatter and bonus, so GetNumberOfBonusSymbolsLandedThisSpin
			// and IsBonusSymbol checks include it alongside 10.
			pSymbols[11].SetIsScatterSymbol(true);
			pSymbols[11].SetIsBonusSymbol(true);
			pSymbols[11].SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(0)); // Bonus Hits pay for just as much as regular wilds do, duplicate the code.
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();
			
			// Sets 0 and 1 are added first because InitHotZoneReelSet looks up its companion by
			// list index, so list positions must equal IDs; sets 2 and 3 would get a null
			// companion if built earlier.
			InitReelSet(0, this.m_iBetPerLine, this.pSymbols, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), (this.mathModel as HydraPhantomMathModel).GetReelProbsForSet(0));
			InitReelSet(1, this.m_iBetPerLine, this.pSymbols, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), (this.mathModel as HydraPhantomMathModel).GetReelProbsForSet(1));
			InitHotZoneReelSet(2, this.m_iBetPerLine, this.pSymbols, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), (this.mathModel as HydraPhantomMathModel).GetReelProbsForSet(2));
			InitHotZoneReelSet(3, this.m_iBetPerLine, this.pSymbols, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), (this.mathModel as HydraPhantomMathModel).GetReelProbsForSet(3));

			// Every set is built disabled, so only the base pair 0 and 2 is switched on here.
			EnableReelSet(REELSET_NORMAL);
			EnableHotZoneReelSet(2);
		}

        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Builds a companion set of 5 reels with 4 visible rows, routing each landing to
			// HandleReelLandedEvent so reels stop one after another, and appends it to
			// pListReelSets at the next index.
			int iReelCount = 5;
			int iVisibleRows = 4;
			
			HydraReelSet tempReelSet = new HydraReelSet();
			tempReelSet.SetReelSetID(reelSetID);
			tempReelSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);
			tempReelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
			tempReelSet.SetNumberOfReels(iReelCount);
			tempReelSet.AttachPaylineShapes(paylines);
			tempReelSet.AttachPaylineColors(paylineColors);
			tempReelSet.SetBetPerLine(betPerLine);
			tempReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			
			for(int i = 0; i < iReelCount; i++)
			{
				HydraSlotReel tempReel = new HydraSlotReel(i, symbols, reelProbs[i], iVisibleRows, GetClipRectForReelOnSet(reelSetID, i));
				tempReel.SetReelStopSound( assetMap_PBHZ.pSample_reelstop );
				
				tempReelSet.Add( tempReel );
			}
			
			PlayboyHotZoneHDPaylineRenderer payline = new PlayboyHotZoneHDPaylineRenderer();
			// The payline renderer leaves symbol 10 unanimated; its hit animation is queued
			// separately in DoBonusLandingWork.
			payline.AddSymbolToNotAnimate(10);
			tempReelSet.AttachPaylineRenderer(payline);
			tempReelSet.Init();
			
			this.pListReelSets.Add(tempReelSet);
			
			DisableReelSet(reelSetID);
		}
		
		private void InitHotZoneReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Builds a hot zone set with 5 visible rows whose reels keep 2 extra symbols on even
			// positions and 5 on odd ones, tied to the companion set that shares its spin.
			int iReelCount = 5;
			int iVisibleRows = 5;
			int i, j;
			
			int iEvenExtraSymbols = 2;
			int iOddExtraSymbols = 5;
			
			HydraReelSet main = GetCompanionReelSetForHotZoneSet(reelSetID);
			int[][] offsetPayLines = new int[paylines.Length][];
			
			for(i = 0; i < paylines.Length; i++)
			{
				offsetPayLines[i] = new int[paylines[i].Length];
				
				for(j = 0; j < paylines[i].Length; j++)
				{
					// Shifts every payline row down by one to match the hot zone layout; a payline
					// row of 3 on the companion set becomes row 4 here.
					offsetPayLines[i][j] = paylines[i][j] + (iEvenExtraSymbols - 1);
				}
			}
			
			HotZoneReelSet tempReelSet = new HotZoneReelSet(12, main);
			tempReelSet.SetReelSetID(reelSetID);
			tempReelSet.SetNumberOfReels(iReelCount);
			tempReelSet.AttachPaylineShapes(offsetPayLines);
			tempReelSet.AttachPaylineColors(paylineColors);
			tempReelSet.SetBetPerLine(betPerLine);
			tempReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			
			for(i = 0; i < iReelCount; i++)
			{
				HotZoneReel tempReel = new HotZoneReel(i, symbols, reelProbs[i], iVisibleRows, GetClipRectForHotZoneReelOnSet(reelSetID, i), iEvenExtraSymbols, iOddExtraSymbols, 0 );
				// Hot zone reels spin at a fixed speed with no bounce or wind-up and use the
				// direct symbol size option.
				tempReel.SetBounceEnabled(false);
				tempReel.SetDoesReelWindUpBeforeSpinning(false);
				tempReel.SetStandardReelSpinSpeed(0.0025f);
				// Registers a swap of bonus symbol 10 to symbol 11 on each hot zone reel;
				// GetHotZoneChangedSymbol later reads the swapped symbols.
				tempReel.AddCustomSymbolChangeForSymbol(10, 11);
				tempReel.SetUseDirectSymbolSizeOption(true);
				tempReelSet.Add( tempReel );
			}
			
			tempReelSet.Init();
			// Randomized at build time so the hot zone set starts on random positions.
			tempReelSet.RandomizeReels();
			
			this.pListReelSets.Add(tempReelSet);
			
			DisableReelSet(reelSetID);
		}
		
		private HydraReelSet GetCompanionReelSetForHotZoneSet(int iReelSetId)
		{
			// Maps a hot zone set to its companion: 2 to 0 and 3 to 1; any other ID gives null,
			// which the callers do not check, so only 2 and 3 may be passed.
			switch(iReelSetId)
			{
				case 2:
					return pListReelSets.At(REELSET_NORMAL);
				case 3:
					return pListReelSets.At(REELSET_FREE);
			}
			
			return null;
		}
		
		private HotZoneReelSet GetHotZoneReelsetForCompanionSet(int iReelSetId)
		{
			// Reverse of the mapping above: companion 0 gives hot zone set 2 and 1 gives 3, cast
			// to HotZoneReelSet; other IDs give null.
			switch(iReelSetId)
			{
				case 0:
					return pListReelSets.At(2) as HotZoneReelSet;
				case 1:
					return pListReelSets.At(3) as HotZoneReelSet;
			}
			
			return null;
		}

        public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			this.pPaylineConfiguration = new PaylineConfig_40Lines_PlayboyHotZone();
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Picks storyboard tracks without repeats across the whole range of reel-spin samples.
			pRWR_Storyboard = new RandomWithoutRepeat(0, assetMap_PBHZ.pSamples_ReelSpin.Length);
			
			int i = 0;
			// The hot zone ID is still 2 here, so pSet is the base companion set; it needs the
			// reel sets already built.
			HydraReelSet pSet = GetCompanionReelSetForHotZoneSet(iCurrentHotZoneReelSet);
			
			InitHotZoneChangeOverlays();
			
			pList_PointForBonusWilds = new PhantomArrayList<PhantomPoint>();
			
			pAccum_Tally = new CreditAccumulator(null);
			// The tally accumulator plays the alarm bang-up sample while it counts.
			pAccum_Tally.AttachBangupAndStinger(assetMap_PBHZ.pSample_ProgressiveAlarm_5Sec, null);
			
			pSprites_BonusTrigger = new PhantomSprite[pSet.GetNumberOfReels()];
			pSprites_BonusSnow = new PhantomSprite[pSet.GetNumberOfReels()];
			
			// One trigger animation and one snow effect per reel, first placed on row 1 and
			// hidden; ShowFreeSpinsTriggered moves them to the row where a bonus symbol landed.
			for(i = 0; i < pSprites_BonusTrigger.Length; i++)
			{
				pSprites_BonusTrigger[i] = new PhantomSprite();
				pSprites_BonusTrigger[i].CreateFromAnimatingTileMap(assetMap_PBHZ.pAEC_Symbol_BonusTrigger.Clone());
				pSprites_BonusTrigger[i].SetMidPosition(pSet.GetSymbolMidPosition(i, 1));
				pSprites_BonusTrigger[i].SetFadeLevel(0.0f);
				
				pSprites_BonusSnow[i] = new PhantomSprite();
				pSprites_BonusSnow[i].CreateFromParticleSystem(assetMap_PBHZ.pParticleSys_BonusSnow.Clone());
				pSprites_BonusSnow[i].SetMidPosition(pSet.GetSymbolMidPosition(i, 1));
				pSprites_BonusSnow[i].SetFadeLevel(0.0f);
			}
		}
		
		private void InitHotZoneChangeOverlays()
		{
			int i = 0;
			int j = 0;
			HydraReelSet pSet = pListReelSets.At(REELSET_NORMAL);
			
			// Builds one wild-morph overlay per reel row on the base companion set, used by the
			// hot zone change bonus (100).
			pSprites_HotZoneChanges = new PhantomSprite[pSet.GetNumberOfReels()][];
			
			for(i = 0; i < pSprites_HotZoneChanges.Length; i++)
			{
				// Sized rows + 1 so 1-based row numbers index directly; element 0 is also built,
				// updated and drawn but never faded in.
				pSprites_HotZoneChanges[i] = new PhantomSprite[pSet.GetNumberOfVisibleRowsForReel(i) + 1];
				
				for(j = 0; j <= pSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					pSprites_HotZoneChanges[i][j] = new PhantomSprite();
					pSprites_HotZoneChanges[i][j].CreateFromParticleSystem(assetMap_PBHZ.pParticleSys_WildMorph.Clone());
					pSprites_HotZoneChanges[i][j].SetMidPosition(pSet.GetSymbolMidPosition(i, j));
					pSprites_HotZoneChanges[i][j].SetFadeLevel(0.0f);
				}
			}
		}

		public override void InitPaycharts()
		{
			this.m_pPaychartObject = new HydraPaychart();
			this.m_pPaychartObject.SetPayglassDrawRect( assetMap_PBHZ.pCoords.GetRect(9) );
			
			// Adds four pages with the same background, then places pieces by page index 0 to 3:
			// page 1 uses rects 10 to 21, page 2 rects 22 to 24, page 3 rects 25 to 29 and page 4
			// rects 30 to 34.
			for(int i = 0; i < this.m_iNumberOfPaycharts; i++)
			{
				this.m_pPaychartObject.AddPaychartPage( assetMap_PBHZ.pTexture_HelpScreenBG );
			}
			
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[0], assetMap_PBHZ.pCoords.GetRect(10), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[1], assetMap_PBHZ.pCoords.GetRect(11), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[2], assetMap_PBHZ.pCoords.GetRect(12), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[3], assetMap_PBHZ.pCoords.GetRect(13), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[4], assetMap_PBHZ.pCoords.GetRect(14), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[5], assetMap_PBHZ.pCoords.GetRect(15), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[6], assetMap_PBHZ.pCoords.GetRect(16), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[7], assetMap_PBHZ.pCoords.GetRect(17), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[8], assetMap_PBHZ.pCoords.GetRect(18), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[9], assetMap_PBHZ.pCoords.GetRect(19), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[10], assetMap_PBHZ.pCoords.GetRect(20), 0, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG1_HelpPieces[11], assetMap_PBHZ.pCoords.GetRect(21), 0, false, 2);
			
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG2_HelpPieces[0], assetMap_PBHZ.pCoords.GetRect(22), 1, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG2_HelpPieces[1], assetMap_PBHZ.pCoords.GetRect(23), 1, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG2_HelpPieces[2], assetMap_PBHZ.pCoords.GetRect(24), 1, false, 2);
			
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG3_HelpPieces[0], assetMap_PBHZ.pCoords.GetRect(25), 2, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG3_HelpPieces[1], assetMap_PBHZ.pCoords.GetRect(26), 2, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG3_HelpPieces[2], assetMap_PBHZ.pCoords.GetRect(27), 2, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG3_HelpPieces[3], assetMap_PBHZ.pCoords.GetRect(28), 2, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG3_HelpPieces[4], assetMap_PBHZ.pCoords.GetRect(29), 2, false, 2);
			
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG4_HelpPieces[0], assetMap_PBHZ.pCoords.GetRect(30), 3, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG4_HelpPieces[1], assetMap_PBHZ.pCoords.GetRect(31), 3, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG4_HelpPieces[2], assetMap_PBHZ.pCoords.GetRect(32), 3, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG4_HelpPieces[3], assetMap_PBHZ.pCoords.GetRect(33), 3, false, 2);
			this.m_pPaychartObject.AddElementTexture(assetMap_PBHZ.pTextures_PG4_HelpPieces[4], assetMap_PBHZ.pCoords.GetRect(34), 3, false, 2);
		}

		public override void InitCelebrations()
		{
			this.pSlotCelebrationManager = new PlayboyHotZoneHDSlotCelebrations(this.m_bShowAsCash);
			
			// Thresholds are set for levels 1 to 4 at 10, 20, 30 and 40.
			this.pSlotCelebrationManager.SetThreshold(1, 10);
			this.pSlotCelebrationManager.SetThreshold(2, 20);
			this.pSlotCelebrationManager.SetThreshold(3, 30);
			this.pSlotCelebrationManager.SetThreshold(4, 40);
			
			// The two arrays are paired by position; for example the third entries pair 100 with
			// 3792 ms.
			int[] iWinAmounts = new int[] { 0, 25, 100, 400, 800 };
			float[] fCountupDurations = new float[] { 0, 1269, 3792, 10106, 15162 };
			
			this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(iWinAmounts, fCountupDurations);
			
			this.pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
			this.pSlotCelebrationManager.SetUsesCounterloop(false);
			
			this.pSlotCelebrationManager.InitBaseSamples(this.assetMap_PBHZ.pSamples_Bangups, null);
			
			this.pSlotCelebrationManager.InitFreeSpinSamples(this.assetMap_PBHZ.pSample_FG_Audio, this.assetMap_PBHZ.pSample_SJSFGRack, this.assetMap_PBHZ.pSample_SJSFGRackEnd);
			
			// Levels one and two use coin particles, levels three to five coins and bills.
			this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_VelranexBase.pParticle_Coins, SlotCelebrationManager.CELEBRATION_LEVEL_ONE);
			this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_VelranexBase.pParticle_Coins, SlotCelebrationManager.CELEBRATION_LEVEL_TWO);
			this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_VelranexBase.pParticle_CoinsAndBills, SlotCelebrationManager.CELEBRATION_LEVEL_THREE);
			this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_VelranexBase.pParticle_CoinsAndBills, SlotCelebrationManager.CELEBRATION_LEVEL_FOUR);
			this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_VelranexBase.pParticle_CoinsAndBills, SlotCelebrationManager.CELEBRATION_LEVEL_FIVE);
			
			this.pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(250);
		}
		
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			this.reelPlateDrawable = assetMap_PBHZ.pTexture_BaseReelPlate;
			this.freeSpinReelPlateDrawable = assetMap_PBHZ.pTexture_FGReelPlate;
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			CoordLoader coordMap = assetMap_PBHZ.pCoords;
			
			// Every big-win, transition and tally sprite is built hidden (fade 0) at midpoint 0,
			// and the bonus steps fade them in when needed.
			this.pSprite_BigWinButts = new PhantomSprite();
			this.pSprite_BigWinButts.CreateFromAnimatingTileMap(assetMap_PBHZ.pAEC_BigWinButtAnim);
			this.pSprite_BigWinButts.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_BigWinButts.SetFadeLevel(0.0f);
			
			this.pSprite_BigWinHipCheck = new PhantomSprite();
			this.pSprite_BigWinHipCheck.CreateFromAnimatingTileMap(assetMap_PBHZ.pAEC_BigWinHipCheckAnim);
			this.pSprite_BigWinHipCheck.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_BigWinHipCheck.SetFadeLevel(0.0f);
			
			this.pSprite_CorkPop = new PhantomSprite();
			this.pSprite_CorkPop.CreateFromAnimatingTileMap(assetMap_PBHZ.pAEC_BigWinCorkPop);
			this.pSprite_CorkPop.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_CorkPop.SetFadeLevel(0.0f);
			
			this.pSprite_CorkPopParticles = new PhantomSprite();
			this.pSprite_CorkPopParticles.CreateFromParticleSystem(assetMap_PBHZ.pParticleSys_CorkParticles.Clone());
			this.pSprite_CorkPopParticles.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_CorkPopParticles.SetFadeLevel(0.0f);
			
			this.pSprite_FiveOfAKind = new PhantomSprite();
			this.pSprite_FiveOfAKind.CreateFromAnimatingTileMap(assetMap_PBHZ.pAEC_FiveOfAKind);
			this.pSprite_FiveOfAKind.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_FiveOfAKind.SetFadeLevel(0.0f);
			
			this.pSprite_Movie = new PhantomSprite();
			// The movie sprite sits at point 36 and stays hidden until RenderGameOverlay sets its
			// alpha while it has pending actions or is visible.
			this.pSprite_Movie.CreateFromMovieClip("BigWinMovieOGG.ogv", 1, 16.0f, 1800, 1004);
			this.pSprite_Movie.SetMidPosition(coordMap.GetMidPoint(36));
			this.pSprite_Movie.SetFadeLevel(0.0f);
			
			// A colored box scaled by 45 and faded in behind the movie to darken the view during
			// the movie celebration.
			this.pSprite_ZBlackBox = new PhantomSprite();
			this.pSprite_ZBlackBox.CreateFromPhantomTexture(this.assetMap_HydraBase.pTexture_coloredBox);
			this.pSprite_ZBlackBox.SetMidPosition( coordMap.GetMidPoint(0) );
			this.pSprite_ZBlackBox.SetScale(45.0f);
			this.pSprite_ZBlackBox.SetFadeLevel(0.0f);
			
			this.pSprite_TransInAnim = new PhantomSprite();
			this.pSprite_TransInAnim.CreateFromAnimatingTileMap(assetMap_PBHZ.pAEC_Transition_BunnyFront);
			this.pSprite_TransInAnim.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_TransInAnim.SetFadeLevel(0.0f);
			
			this.pSprite_TransInBunnySparkles = new PhantomSprite();
			this.pSprite_TransInBunnySparkles.CreateFromParticleSystem(assetMap_PBHZ.pParticleSys_TransInBunnySparkles);
			this.pSprite_TransInBunnySparkles.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_TransInBunnySparkles.SetFadeLevel(0.0f);

			this.pSprite_FGAwarded = new PhantomSprite();
			this.pSprite_FGAwarded.CreateFromAnimatingTileMap(assetMap_PBHZ.pAEC_YouWon_FreeGames);
			this.pSprite_FGAwarded.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_FGAwarded.SetFadeLevel(0.0f);
			
			this.pSprite_TallyBackground = new PhantomSprite();
			this.pSprite_TallyBackground.CreateFromAnimatingTileMap(assetMap_PBHZ.pAEC_YouWon);
			this.pSprite_TallyBackground.SetMidPosition( coordMap.GetMidPoint(0) );
			this.pSprite_TallyBackground.SetFadeLevel(0.0f);

			this.pSprite_TallyFont = new PhantomSprite();
			// The tally amount and the free-games count share rect 35 and are confined to its
			// width.
			this.pSprite_TallyFont.CreateFromText(string.Empty, assetMap_PBHZ.pFont_Tally);
			this.pSprite_TallyFont.SetMidPosition(coordMap.GetMidPoint(35));
			this.pSprite_TallyFont.SetDrawWithinWidth( coordMap.GetRect(35).w );
			this.pSprite_TallyFont.SetFadeLevel(0.0f);

			this.pSprite_FreeGamesFont = new PhantomSprite();
			this.pSprite_FreeGamesFont.CreateFromText(string.Empty, assetMap_PBHZ.pFont_Tally);
			this.pSprite_FreeGamesFont.SetMidPosition(coordMap.GetMidPoint(35));
			this.pSprite_FreeGamesFont.SetDrawWithinWidth( coordMap.GetRect(35).w );
			this.pSprite_FreeGamesFont.SetFadeLevel(0.0f);
			
			this.pSprite_TransOutAnim = new PhantomSprite();
			this.pSprite_TransOutAnim.CreateFromAnimatingTileMap(assetMap_PBHZ.pAEC_TransitionOut_Bunny);
			this.pSprite_TransOutAnim.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_TransOutAnim.SetFadeLevel(0.0f);
			
			this.pSprite_TransOutBubbles = new PhantomSprite();
			this.pSprite_TransOutBubbles.CreateFromParticleSystem(assetMap_PBHZ.pParticleSys_TransOutBubbles);
			this.pSprite_TransOutBubbles.SetMidPosition(coordMap.GetMidPoint(0));
			this.pSprite_TransOutBubbles.SetFadeLevel(0.0f);

			this.pSprite_InfoTextFS = new PhantomSprite();
			this.pSprite_InfoTextFS.CreateFromPhantomTexture(this.assetMap_PBHZ.pTexture_InfoTextFS);
			this.pSprite_InfoTextFS.SetMidPosition(coordMap.GetMidPoint(2));
			// Fully opaque from the start, but RenderReelPlateLayer draws it only during free
			// spins.
			this.pSprite_InfoTextFS.SetFadeLevel(1.0f);
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			// Targets are laid out as reel set, then reel, then one stop position; every set
			// starts at 0 and only the base set 0 gets specific positions.
			int[][][] reelsTargets = new int[4][][];
			reelsTargets[0] = new int[5][];
			reelsTargets[0][0] = new int[1];
			reelsTargets[0][1] = new int[1];
			reelsTargets[0][2] = new int[1];
			reelsTargets[0][3] = new int[1];
			reelsTargets[0][4] = new int[1];
			
			for(int j = 1; j < reelsTargets.Length; j++)
			{
				reelsTargets[j] = new int[5][];

				for(int k = 0; k < reelsTargets[j].Length; k++)
				{
					reelsTargets[j][k] = new int[1];
					reelsTargets[j][k][0] = 0;	// Default 0, unchanged basically
				}
			}
			reelsTargets[3][4] = new int[1];
			
			//Setup targets for standard spins
			reelsTargets[0][0][0] = 8; // Reel0
			reelsTargets[0][1][0] = 51; // Reel1
			reelsTargets[0][2][0] = 40; // Reel2
			reelsTargets[0][3][0] = 34; // Reel3
			reelsTargets[0][4][0] = 2; // Reel4
			
			//Setup for FS spins
			reelsTargets[1][0][0] = 0;
			reelsTargets[1][1][0] = 0;
			reelsTargets[1][2][0] = 0;
			reelsTargets[1][3][0] = 0;
			reelsTargets[1][4][0] = 0;
			
			// Hands the targets to the cheat window and adds three big-win buttons that force
			// fixed stops.
			pCheatWindow.ActivateFreeSpinCheat( reelsTargets );
			pCheatWindow.AddCustomCheat( "Level 1 Big Win", HandleLvlOneBigWin, false);
			pCheatWindow.AddCustomCheat( "Level 2 Big Win", HandleLvlTwoBigWin, false);
			pCheatWindow.AddCustomCheat( "Level 3 Big Win", HandleLvlThreeBigWin, false);
		}
		
		private void HandleLvlOneBigWin(ButtonEvent e)
		{
			// Chooses the hot zone and companion sets matching the current mode, sets all five hot
			// zone reels to one position, then sets each companion reel to its listed position and
			// marks both sets to cheat.
			HotZoneReelSet freeSpinReelSet = GetHotZoneReelsetForCompanionSet(iCurrentReelSet);
			HydraReelSet freeSpinCompanionSet = GetCompanionReelSetForHotZoneSet(iCurrentHotZoneReelSet);
			
			freeSpinReelSet.CheatReel(0, 1379);
			freeSpinReelSet.CheatReel(1, 1379);
			freeSpinReelSet.CheatReel(2, 1379);
			freeSpinReelSet.CheatReel(3, 1379);
			freeSpinReelSet.CheatReel(4, 1379);

			freeSpinReelSet.GetReel(0).SetReelPosition(1379);
			freeSpinReelSet.GetReel(1).SetReelPosition(1379);
			freeSpinReelSet.GetReel(2).SetReelPosition(1379);
			freeSpinReelSet.GetReel(3).SetReelPosition(1379);
			freeSpinReelSet.GetReel(4).SetReelPosition(1379);

			freeSpinReelSet.SetReelsToCheat();
			
			// Holds one position per companion reel, so its length has to match the reel count of
			// 5.
			int[] reelPositions = new int[] { 20, 59, 14, 9, 2 };
			
			for(int i = 0; i < freeSpinCompanionSet.GetNumberOfReels(); i++)
			{
				freeSpinCompanionSet.GetReel(i).SetReelPosition( reelPositions[i] );
				freeSpinCompanionSet.CheatReel(i, reelPositions[i]);
				freeSpinCompanionSet.SetReelsToCheat();
			}
		}
		
		private void HandleLvlTwoBigWin(ButtonEvent e)
		{
			// Same procedure as HandleLvlOneBigWin with other hot zone and companion positions.
			HotZoneReelSet freeSpinReelSet = GetHotZoneReelsetForCompanionSet(iCurrentReelSet);
			HydraReelSet freeSpinCompanionSet = GetCompanionReelSetForHotZoneSet(iCurrentHotZoneReelSet);
			
			freeSpinReelSet.CheatReel(0, 9);
			freeSpinReelSet.CheatReel(1, 9);
			freeSpinReelSet.CheatReel(2, 9);
			freeSpinReelSet.CheatReel(3, 9);
			freeSpinReelSet.CheatReel(4, 9);

			freeSpinReelSet.GetReel(0).SetReelPosition(9);
			freeSpinReelSet.GetReel(1).SetReelPosition(9);
			freeSpinReelSet.GetReel(2).SetReelPosition(9);
			freeSpinReelSet.GetReel(3).SetReelPosition(9);
			freeSpinReelSet.GetReel(4).SetReelPosition(9);

			freeSpinReelSet.SetReelsToCheat();
			
			int[] reelPositions = new int[] { 10, 58, 14, 9, 2 };
			
			for(int i = 0; i < freeSpinCompanionSet.GetNumberOfReels(); i++)
			{
				freeSpinCompanionSet.GetReel(i).SetReelPosition( reelPositions[i] );
				freeSpinCompanionSet.CheatReel(i, reelPositions[i]);
				freeSpinCompanionSet.SetReelsToCheat();
			}
		}
		
		private void HandleLvlThreeBigWin(ButtonEvent e)
		{
			// Same procedure as HandleLvlOneBigWin with a third set of positions.
			HotZoneReelSet freeSpinReelSet = GetHotZoneReelsetForCompanionSet(iCurrentReelSet);
			HydraReelSet freeSpinCompanionSet = GetCompanionReelSetForHotZoneSet(iCurrentHotZoneReelSet);
			
			freeSpinReelSet.CheatReel(0, 1142);
			freeSpinReelSet.CheatReel(1, 1142);
			freeSpinReelSet.CheatReel(2, 1142);
			freeSpinReelSet.CheatReel(3, 1142);
			freeSpinReelSet.CheatReel(4, 1142);

			freeSpinReelSet.GetReel(0).SetReelPosition(1142);
			freeSpinReelSet.GetReel(1).SetReelPosition(1142);
			freeSpinReelSet.GetReel(2).SetReelPosition(1142);
			freeSpinReelSet.GetReel(3).SetReelPosition(1142);
			freeSpinReelSet.GetReel(4).SetReelPosition(1142);

			freeSpinReelSet.SetReelsToCheat();
			
			int[] reelPositions = new int[] { 24, 59, 14, 9, 2 };
			
			for(int i = 0; i < freeSpinCompanionSet.GetNumberOfReels(); i++)
			{
				freeSpinCompanionSet.GetReel(i).SetReelPosition( reelPositions[i] );
				freeSpinCompanionSet.CheatReel(i, reelPositions[i]);
				freeSpinCompanionSet.SetReelsToCheat();
			}
		}

		private PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID)
		{
			// The set ID is not used; every companion reel takes rect 3 plus its reel index, so
			// reels 0 to 4 use rects 3 to 7.
			return assetMap_PBHZ.pCoords.GetRect(3 + iReelID);
		}
		
		private PhantomRect GetClipRectForHotZoneReelOnSet(int iSetID, int iReelID)
		{
			// Hot zone reels take rect 37 plus their index, so reels 0 to 4 use rects 37 to 41.
			return assetMap_PBHZ.pCoords.GetRect(37 + iReelID);
		}

        public override PhantomSample GetIntroMusic()
		{
			return assetMap_PBHZ.pSample_Intro;
		}

		protected override void ResetSpinBasedVariables()
		{
			// Clears the spin's effect sprites and counters and hides the trigger and snow sprites
			// before the next spin starts.
			base.ResetSpinBasedVariables();

			pListSprites_FrameSparks.Clear();
			pListSprites_BonusSnows.Clear();
			
			for(int i = 0; i < pSprites_BonusTrigger.Length; i++)
			{
				pSprites_BonusTrigger[i].SetFadeLevel(0.0f);
				pSprites_BonusSnow[i].SetFadeLevel(0.0f);
			}
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			// Derives the active pair from the current mode, so it stays in step with
			// CalibrateFreeSpins and CalibrateNormalSpins.
			iCurrentReelSet = (m_bDoingFreeSpins) ? REELSET_FREE : REELSET_NORMAL;
			iCurrentHotZoneReelSet = (m_bDoingFreeSpins) ? 3 : 2;
			
			bDidRetrigger = false;
			nBonusSymbolsLanded = 0;
			
			winningLinesThisSpin = null;
			
			nTriggersPlayed = 0;
			
			// Cancel a big win intro sound that may still be pending
			if(pSample_BigWinIntro != null)
			{
				pSprite_Sounds.QueueStopSound(fCurrentTime, pSample_BigWinIntro);
			}
		}

		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// The next non-repeating track is picked on every call, but it is only faded in
			// outside free spins; the intro is faded out either way.
			this.m_pSampleStoryBoardMusic = assetMap_PBHZ.pSamples_ReelSpin[pRWR_Storyboard.GetNextIndex()];

			if(!m_bDoingFreeSpins && m_pSampleStoryBoardMusic != null)
			{
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				pSprite_Sounds.QueueFadeInSound( fCurrentTime, fFadeInTime, m_pSampleStoryBoardMusic, false, 100);
			}
			
			FadeOutIntro(fFadeInTime);
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			if(this.m_pSampleStoryBoardMusic != null)
			{
				if(this.m_pSampleStoryBoardMusic.IsPlaying())
				{
					// Fades the storyboard track only while it is still playing.
					this.m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime, -1, 8);
				}
			}
		}

		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			
			// Winnings are summed from the hot zone set's dummy paylines before any pays are
			// shown, and the projected level is computed from them against the total bet.
			HydraReelSet pSetToQueryEndSymbols = GetReelsetToUseForDummyPaylines();
			PlayboyHotZoneHDSlotCelebrations pCelebrations = pSlotCelebrationManager as PlayboyHotZoneHDSlotCelebrations;
			
			winningLinesThisSpin = pSetToQueryEndSymbols.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, m_bDoingFreeSpins);
			i64SpinWinnings = GetWinningsFromThesePaylines(winningLinesThisSpin);
			nProjectedCelebrationLevel = pCelebrations.CalculateCelebrationLevel( this.GetTotalBetAmount(false), this.i64SpinWinnings );
			
			// Bonus symbols are counted on the companion set of the current hot zone set, that is
			// set 0 in the base game and set 1 in free spins.
			this.nBonusSymbolsLanded = GetNumberOfBonusSymbolsLandedThisSpin(GetCompanionReelSetForHotZoneSet(iCurrentHotZoneReelSet));
		}

        private HydraReelSet GetReelsetToUseForDummyPaylines()
		{
			// Returns the current hot zone set when the list holds it and it is not null, and
			// falls back to the current companion set otherwise.
			if(pListReelSets.Size() > iCurrentHotZoneReelSet)
			{
				if(pListReelSets.At(iCurrentHotZoneReelSet) != null)
				{
					return pListReelSets.At(iCurrentHotZoneReelSet);
				}
				else
				{
					return pListReelSets.At(iCurrentReelSet);
				}
			}
			else
			{
				return pListReelSets.At(iCurrentReelSet);
			}
		}

        private int GetNumberOfBonusSymbolsLandedThisSpin(HydraReelSet pSet)
		{
			int i, j;
			// Counts every bonus symbol (10 or 11) on visible rows 1 up to the row count of each
			// reel, so two on one reel count as two.
			int nBonusSymbolsLanded = 0;
			
			for(i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				for(j = 1; j <= pSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					if(pSet.GetHydraSymbolImage(i, j).IsBonusSymbol())
					{
						nBonusSymbolsLanded++;
					}
				}
			}
			
			return nBonusSymbolsLanded;
		}
		
		protected int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			// Counts bonus symbols on rows 1 to 4 of one reel; OneTriggerSymbolPerReelMax returns
			// false, so every match on the reel counts.
			int nBonusSymbolsOnReel = 0;
			int i = 1;
			int iEndRow = 4;
			
			for(i = 1; i <= iEndRow; i++)
			{
				HydraSymbol pSymbol = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, i);
				
				if(pSymbol.IsBonusSymbol())
				{
					nBonusSymbolsOnReel++;
					
					if(OneTriggerSymbolPerReelMax())
					{
						break;
					}
				}
			}

			return nBonusSymbolsOnReel;
		}
		
		protected bool OneTriggerSymbolPerReelMax()
		{
			return false;
		}

		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			// Called as each companion reel lands; it plays bonus-landing feedback, then asks the
			// next reel to stop after fBaseReelStopDelay, making the reels stop left to right.
			HydraReelSet pCurrentReelSet = pListReelSets.At(reelSetID);
			
			// With 5 reels, reel 4 is the last, so reel 4 landing asks for no further stop.
			bool bIsLastReel = reelID >= pCurrentReelSet.GetNumberOfReels() - 1;
			int nextReelToStop = reelID + 1;
			float stopDelay = this.fBaseReelStopDelay;
			
			DoBonusLandingWork(pCurrentReelSet, reelID);
			
			if(!bIsLastReel && !m_bDoingSkillStop)
			{
				pCurrentReelSet.StopReel(nextReelToStop, stopDelay);
				
				if(nextReelToStop == 4) // Last non-Hot Zone reel has stopped moving, stop the Hot Zone reels
				{
					// When reel 3 lands and stops reel 4, hot zone reel 0 is told to stop with the
					// same delay, so the hot zone set begins stopping alongside the final
					// companion reel; skill stops bypass this chain.
					HydraReelSet pHotZoneReelset = GetHotZoneReelsetForCompanionSet(reelSetID);
					pHotZoneReelset.StopReel(0, stopDelay);
				}
			}
		}
		
		public int GetAppropriateReelSet()
		{
			if(m_bDoingFreeSpins)
			{
				return REELSET_FREE;
			}
			else
			{
				return REELSET_NORMAL;
			}
		}
		
		public override void DoSkillStop()
		{
			HydraReelSet tempReelSet = null;
			// When stops are allowed, sets m_bDoingSkillStop so HandleReelLandedEvent stops
			// chaining, then asks every reel set and the current hot zone set to stop after
			// m_fSkillStopDelay.
			HydraReelSet tempHotZoneReelset = GetHotZoneReelsetForCompanionSet( GetAppropriateReelSet() );
			
			if(OkayToDoSkillStop())
			{
				for(int i = 0; i < this.pListReelSets.Size(); i++)
				{
					float fSkillStopDelay = 50.0f;
					
					fSkillStopDelay = fSkillStopDelay * i + 1.0f;
					
					tempReelSet = this.pListReelSets.At(i);
					this.m_bDoingSkillStop = true;
					
					tempReelSet.DoSkillStop(this.m_fSkillStopDelay);
					tempHotZoneReelset.DoSkillStop(this.m_fSkillStopDelay);
				}
			}
		}
		
		private void DoBonusLandingWork(HydraReelSet pSet, int iReel)
		{
			// Reacts to a landed reel holding symbol 10 only while three bonus reels are still
			// reachable: it plays the landing sound for the count so far and queues a hit
			// animation on each bonus symbol of the reel.
			int nBonusSymbolsOnReel = pSet.GetNumberOfSymbolsOnReel(iReel, 10);
			
			if(IsBonusPossible(nTriggersPlayed, pSet.GetNumberOfReels(), iReel) && nBonusSymbolsOnReel > 0)
			{
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				
				pSprite_Sounds.QueuePlaySound(fCurrentTime, assetMap_PBHZ.pSamples_BonusLandings[nTriggersPlayed]);
				
				for(int i = 1; i <= pSet.GetNumberOfVisibleRowsForReel(iReel); i++)
				{
					HydraSymbol pSymbol = pSet.GetHydraSymbolImage(iReel, i);
					
					if(pSymbol.IsBonusSymbol() && !this.bInstaSpinsEnabled)
					{
						AnimatingTileMap tempAEC = assetMap_PBHZ.pAEC_Symbol_BonusHit.Clone();
						HydraSymbolActionHitAnimation tempAction = new HydraSymbolActionHitAnimation(fCurrentTime + 10.0f, tempAEC.GetAnimationDuration(), tempAEC);
						
						pSymbol.AddHydraActionToQueue(tempAction);
						
						// Extends the shared timer to cover the bounce and hit animation, so bonus
						// 110 holds the pays until the landing animations have run.
						pSprite_BonusTimer.QueueDummyAction(fCurrentTime + fBounceTime + tempAEC.GetAnimationDuration(), 1.0f);
					}
				}
				
				// Capped at 2, the last index of pSamples_BonusLandings used here.
				nTriggersPlayed = Mathf.Min(2, nTriggersPlayed + 1);
			}
		}

		private bool IsBonusPossible(int nTriggersPlayedSoFar, int nTotalReels, int iReel)
		{
			// Counts the reels from this one to the last plus bonus landings so far; with 5 reels
			// and none yet, reel 2 gives 5 - 2 + 0 = 3 and passes, while reel 3 gives 2 and fails.
			return ( (nTotalReels - iReel + nTriggersPlayedSoFar) > 2);
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues the pre-pay steps in a fixed order: wait for landing animations (110), hot
			// zone symbol change (100), retrigger (108), five of a kind (101), big win (102), then
			// the free-spin intro steps.
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			HydraReelSet pSet = pListReelSets.At(iCurrentReelSet);

			if(!AreDoneAnimatingBonusLandings())
			{
				AddBonusSymbolLandingWaitBonusToQueue(theQueue);
			}
			
			// The hot zone change comes before the win displays because its update copies the
			// changed symbols into the companion set.
			if(DidHotZoneLandOnReelset(pSet))
			{
				AddHotZoneSymbolChangeBonusToQueue(theQueue);
			}
			
			// A retrigger only happens during free spins; the same count starts free spins in the
			// base game further down.
			if(this.DidEnoughBonusSymbolsLandToRetrigger() && m_bDoingFreeSpins)
			{
				this.AddRetriggerBonusToQueue(theQueue);
				this.bDidRetrigger = true;
			}
			
			if(DidAtLeastOneFiveOfAKindOccur())
			{
				AddFiveOfAKindBonusToQueue(theQueue);
			}
			
			// A spin that starts free spins skips the big-win intro.
			if(WasWinBigEnoughToTriggerMovie() && !DidEnoughBonusSymbolsLandToTriggerFreeSpins())
			{
				AddBigWinAnimationBonusToQueue(theQueue);
			}
			
			if(this.DidEnoughBonusSymbolsLandToRetrigger() && !this.m_bDoingFreeSpins)
			{
				AddFreeSpinIntroRelatedBonusesToQueue(theQueue);
			}
		}

        private bool AreDoneAnimatingBonusLandings()
		{
			return pSprite_BonusTimer.ActionsComplete();
		}

        private void AddBonusSymbolLandingWaitBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Bonus 110 does nothing itself; UpdateWaitForLandingAnimBonus waits on the timer that
			// DoBonusLandingWork extended.
			BonusInformation information = new BonusInformation();
			
			information.bNeedsToShowPaylineInfo = false;
			information.bNeedToShowTriggeredText = false;
			information.eTaskType = BonusRoundTasks.BONUS;
			information.iUniqueID = 110;
			information.fTimeToShowTriggered = 0;
			information.fTimeToTransitionOutOf = 0;
			information.bNeedsToShowPaylineInfo = false;
			
			AddBonusToQueue(information, theQueue);
		}

        private void AddHotZoneSymbolChangeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation information = new BonusInformation();
			
			information.bNeedsToShowPaylineInfo = false;
			information.bNeedToShowTriggeredText = false;
			information.eTaskType = BonusRoundTasks.BONUS;
			information.iUniqueID = 100;
			information.fTimeToShowTriggered = 0;
			information.fTimeToTransitionOutOf = 0;
			information.bNeedsToShowPaylineInfo = false;
			
			AddBonusToQueue(information, theQueue);
		}

        private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation information = new BonusInformation();
			
			information.bNeedsToShowPaylineInfo = false;
			information.bNeedToShowTriggeredText = false;
			information.eTaskType = BonusRoundTasks.BONUS;
			information.iUniqueID = 101;
			information.fTimeToShowTriggered = 0;
			information.fTimeToTransitionOutOf = 0;
			information.bNeedsToShowPaylineInfo = false;
			
			AddBonusToQueue(information, theQueue);
		}
		
		private void AddBigWinAnimationBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation information = new BonusInformation();
			
			information.bNeedsToShowPaylineInfo = false;
			information.bNeedToShowTriggeredText = false;
			information.eTaskType = BonusRoundTasks.BONUS;
			information.iUniqueID = 102;
			information.fTimeToShowTriggered = 0;
			information.fTimeToTransitionOutOf = 0;
			information.bNeedsToShowPaylineInfo = false;
			
			AddBonusToQueue(information, theQueue);
		}

        /// <summary>
        /// Queues the free-spin start as 103 (first transition), then 106 (the free spins), then
        /// 107 (wait after); 104 and 105 go into 106's own task queue, so they run inside the
        /// free-spin bonus.
        /// </summary>
        private void AddFreeSpinIntroRelatedBonusesToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation subInformation = new BonusInformation();
			subInformation.bNeedsToShowPaylineInfo = false;
			subInformation.bNeedToShowTriggeredText = false;
			subInformation.eTaskType = BonusRoundTasks.BONUS;
			subInformation.iUniqueID = 103;
			// Holds the trigger display for 1.1 times the alarm sample, or only 5 ms with insta
			// spins.
			subInformation.fTimeToShowTriggered = ( (bInstaSpinsEnabled) ? 5f : assetMap_PBHZ.pSample_ProgressiveAlarm.GetSampleLength() * 1.1f );
			subInformation.fTimeToTransitionOutOf = 0;
			
			BonusInformation freeSpinsInfo = new BonusInformation();
			freeSpinsInfo.bNeedsToShowPaylineInfo = true;
			freeSpinsInfo.bNeedToShowTriggeredText = false;
			freeSpinsInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			freeSpinsInfo.iUniqueID = 106;
			freeSpinsInfo.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(nBonusSymbolsLanded);
			freeSpinsInfo.fTimeToShowTriggered = 0;
			freeSpinsInfo.fTimeToTransitionOutOf = 0;
			freeSpinsInfo.m_bUsePayoutTaskQueue = true;
			// Always builds the bonus line from hot zone set 2, the base-game set, since this path
			// only runs outside free spins.
			SetWinningLinesForBonus(freeSpinsInfo, 2);
			
			BonusInformation subInformationB = new BonusInformation();
			subInformationB.bNeedsToShowPaylineInfo = false;
			subInformationB.bNeedToShowTriggeredText = false;
			subInformationB.eTaskType = BonusRoundTasks.BONUS;
			subInformationB.iUniqueID = 104;
			subInformationB.fTimeToShowTriggered = 0;
			subInformationB.fTimeToTransitionOutOf = 0;
			
			BonusInformation subInformationC = new BonusInformation();
			subInformationC.bNeedsToShowPaylineInfo = false;
			subInformationC.bNeedToShowTriggeredText = false;
			subInformationC.eTaskType = BonusRoundTasks.BONUS;
			subInformationC.iUniqueID = 105;
			subInformationC.fTimeToShowTriggered = ( (this.bInstaSpinsEnabled) ? 5f : this.fTimeForTransC );
			subInformationC.fTimeToTransitionOutOf = 0;
			
			BonusInformation subInformationD = new BonusInformation();
			subInformationD.bNeedsToShowPaylineInfo = false;
			subInformationD.bNeedToShowTriggeredText = false;
			subInformationD.eTaskType = BonusRoundTasks.BONUS;
			subInformationD.iUniqueID = 107;
			subInformationD.fTimeToShowTriggered = ( (this.bInstaSpinsEnabled) ? 5f : this.fTimeToWaitForTransOut );
			subInformationD.fTimeToTransitionOutOf = 0;
			
			AddBonusToQueue(subInformationB, freeSpinsInfo.GetTaskQueue());
			AddBonusToQueue(subInformationC, freeSpinsInfo.GetTaskQueue());
			
			AddBonusToQueue(subInformation, theQueue);
			AddBonusToQueue(freeSpinsInfo, theQueue);
			AddBonusToQueue(subInformationD, theQueue);
		}
		
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			// Fills the bonus's winning line with every bonus symbol in the hot zone set's changed
			// symbols, mapping each row to the companion set and moving the symbol to the
			// companion cell so it shows there.
			PhantomArrayList<HydraSymbol> pList_Symbols = new PhantomArrayList<HydraSymbol>();
			
			HydraSymbol pSymbolToCheck = null;
			
			HotZoneReelSet pSetToQuery = pListReelSets.At(iSetIDToQuery) as HotZoneReelSet;
			HydraReelSet pCompanionSet = GetCompanionReelSetForHotZoneSet(iSetIDToQuery);
			HotZoneReel pReel;
			
			int i, j;
			int idealRow;
			
			WinningLineInfo hotZoneLine = pBonusInfo.line;
			
			pList_PointForBonusWilds.Clear();
			
			for(i = 0; i < pSetToQuery.GetNumberOfReels(); i++)
			{
				pReel = pSetToQuery.GetReel(i) as HotZoneReel;
				
				// Scans from the first to the last row of each hot zone reel, inclusive.
				for(j = pSetToQuery.GetFirstRowForReel(i); j < pSetToQuery.GetLastRowForReel(i) + 1; j++)
				{
					pSymbolToCheck = pSetToQuery.GetHotZoneChangedSymbol(i, j);
					
					if(pSymbolToCheck.IsBonusSymbol())
					{
						idealRow = pSetToQuery.AdjustRowToCompanion(j, pReel);
						
						hotZoneLine.winningSymbolTypes.Add( pSymbolToCheck.GetIndex() );
						hotZoneLine.AddSymbolOfInterest(i, idealRow);
						
						hotZoneLine.SetWinningHydraSymbol(pSymbolToCheck);
						
						pSymbolToCheck.SetMidPosition( pCompanionSet.GetSymbolMidPosition(i, idealRow) );
						// Each point is added in the same loop as its symbol type, so
						// HandleWinningLine can pair them by index.
						pList_PointForBonusWilds.Add( pCompanionSet.GetSymbolMidPosition(i, idealRow) );
						pSymbolToCheck.SetMidPosition( pList_PointForBonusWilds.Last() );
						
						pList_Symbols.Add(pSymbolToCheck);
					}
				}
			}
			
			hotZoneLine.winningSymbolCount = pList_Symbols.Size();
			hotZoneLine.SetSymbolsInPayline(pList_Symbols);
			hotZoneLine.winningLineType = WinningLineTypes.BONUS;
			
			// The line is only handed to the companion set when the bonus shows payline info,
			// which the free-spin step 106 does.
			if(pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pCompanionSet.AddWinningLine(hotZoneLine);
			}
		}

		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation information = new BonusInformation();
			
			information.bNeedsToShowPaylineInfo = false;
			information.bNeedToShowTriggeredText = false;
			information.eTaskType = BonusRoundTasks.BONUS;
			information.iUniqueID = 108;
			information.fTimeToShowTriggered = ( (bInstaSpinsEnabled) ? 5f : 3000f );
			information.fTimeToTransitionOutOf = 0;
			information.bNeedsToShowPaylineInfo = false;
			
			AddBonusToQueue(information, theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			if(AreFreeSpinsCompleted())
			{
				AddTransOutBonusToQueue(theQueue);
			}
		}

        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation information = new BonusInformation();
			
			information.bNeedsToShowPaylineInfo = false;
			information.bNeedToShowTriggeredText = false;
			information.eTaskType = BonusRoundTasks.BONUS;
			information.iUniqueID = 109;
			information.fTimeToShowTriggered = 0;
			information.fTimeToTransitionOutOf = 0;
			information.bNeedsToShowPaylineInfo = false;
			
			AddBonusToQueue(information, theQueue);
		}
		
		// ************************************************************************************
		// *******************************BONUS ROUND RELATED INITS/UPDATES********************
		// ************************************************************************************
		
		public override void InitBonusTriggered()
		{
			// Bonuses 103 and 108 show the trigger animations on every reel holding a bonus symbol
			// and play the alarm; others use the base behaviour.
			switch(GetCurrentBonusID())
			{
				case 103:
				case 108:
					ShowFreeSpinsTriggered(false);	
					break;
				default:
					base.InitBonusTriggered();
					break;
			}
		}
		
		private void ShowFreeSpinsTriggered(bool bJustAnimateRegularBonus)
		{
			// Places each reel's trigger and snow sprites on the row holding symbol 10, or symbol
			// 11 when bJustAnimateRegularBonus is false; one sprite per reel means only one row
			// per reel is shown.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			HydraReelSet pSet = GetCompanionReelSetForHotZoneSet(iCurrentHotZoneReelSet);
			
			for(int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				int iRow = pSet.GetSymbolRowOnReel(i, 10);
				
				if(!bJustAnimateRegularBonus && iRow == -1)
				{
					iRow = pSet.GetSymbolRowOnReel(i, 11);
				}
				
				if(iRow != -1)
				{
					pSprites_BonusTrigger[i].SetMidPosition( pSet.GetSymbolMidPosition(i, iRow) );
					pSprites_BonusTrigger[i].QueueFade(fCurrentTime, 0, 1, 0);
					pSprites_BonusTrigger[i].QueueStartAnimation(fCurrentTime);
					// The trigger sprite fades out once its animation has run, while the snow
					// stays until ResetSpinBasedVariables hides it.
					pSprites_BonusTrigger[i].QueueFade(fCurrentTime + pSprites_BonusTrigger[i].GetAnimatingTileMap().GetAnimationDuration(), 1, 0, 0);
					
					pSprites_BonusSnow[i].SetMidPosition( pSet.GetSymbolMidPosition(i, iRow) );
					pSprites_BonusSnow[i].QueueFade(fCurrentTime, 0, 1, 0);
					pSprites_BonusSnow[i].QueueStartAnimation(fCurrentTime);
				}
			}
			
			if(!bJustAnimateRegularBonus)
			{
				// The alarm plays only for a real trigger, not when a winning line replays the
				// animations.
				pSprite_Sounds.QueuePlaySound(fCurrentTime, assetMap_PBHZ.pSample_ProgressiveAlarm);
			}
		}
		
		public override void InitBonus()
		{
			// Steps 110, 100, 101, 102, 103, 104, 108 and 109 have their own setup; 105, 106 and
			// 107 fall through to base.InitBonus.
			switch(GetCurrentBonusID())
			{
				case 110:
					break;
				case 102:
					InitBigWinPreCountupAnimationBonus();
					break;
				case 101:
					InitFiveOfAKindBonus();
					break;
				case 100:
					InitHotZoneChangeBonus();	
					break;
				case 103:
					InitTransInBonus();
					break;
				case 104:
					InitTransInBBonus();
					break;
				case 109:
					InitTallyAndTransOutBonus();
					break;
				case 108:
					InitRetriggerBonus();
					break;
				default:
					base.InitBonus();
					break;
			}
		}
		
		public override void UpdateBonus()
		{
			// Steps 105 and 107 call CheckPayoutStatus on every update; their waiting time comes
			// from fTimeToShowTriggered set when they were queued.
			switch(GetCurrentBonusID())
			{
				case 110:
					UpdateWaitForLandingAnimBonus();
					break;
				case 102:
					UpdateBigWinPreCountupAnimationBonus();
					break;
				case 101:
					UpdateFiveOfAKindBonus();
					break;
				case 100:
					UpdateHotZoneChangeBonus();
					break;
				case 103:
					UpdateTransInBonus();
					break;
				case 104:
					UpdateTransInBBonus();
					break;
				case 105:
				case 107:
					CheckPayoutStatus();
					break;
				case 109:
					UpdateTallyAndTransOutBonus();
					break;
				case 108:
					UpdateRetriggerBonus();
					break;
				default:
					base.UpdateBonus();
					break;
			}
		}
		
		// ************************************************************************************
		
		private void InitTallyAndTransOutBonus()
		{
			// Resets the count-up, ends payline cycling and enters sub-state 2.
			this.pAccum_Tally.Reset();
			
			this.EndPaylineCycling();
			
			iSubGameState = 2;
		}
		
		/// <summary>
		/// Runs the end-of-free-spins sequence in stages: fade in the tally background, count up
		/// the free-spin total, then play the transition out before finishing.
		/// </summary>
		private void UpdateTallyAndTransOutBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			this.pAccum_Tally.Update();
			
			// The tally text is refreshed every frame from the accumulator's current value.
			string szTemp = HydraUtil.GetMoneyStringFromPennies( this.pAccum_Tally.GetCurrentValue(), true, (this.m_iBetPerLine >= 100), true, 1 );
			pSprite_TallyFont.SetText( szTemp );
			
			if(pSprite_BonusTimer.ActionsComplete() && iSubGameState == 2)
			{
				if(!bInstaSpinsEnabled)
				{
					pSprite_TallyBackground.SetCurrentTile(0);
					pSprite_TransOutAnim.SetCurrentTile(0);
				
					pSprite_TallyBackground.QueueFade(fCurrentTime, 0.0f, 1.0f, 250);
					pSprite_TallyBackground.QueueStartAnimation(fCurrentTime);
					
					fCurrentTime = fCurrentTime + 1000;
				}
				
				// Starts the timer after the background is queued, 1000 ms later outside insta
				// spins, so the state stays 2 while the next branch waits on the background.
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1.0f);
				
				iSubGameState = 2;
			}
			else if(((pSprite_TallyBackground.ActionsComplete()) || bInstaSpinsEnabled) && iSubGameState == 2)
			{
				if(!bInstaSpinsEnabled)
				{
					pSprite_TallyFont.QueueFade(fCurrentTime + fTimeToZoom, 0.0f, 1.0f, 250);
				}
				
				szTemp = HydraUtil.GetMoneyStringFromPennies(pAccum_Tally.GetCurrentValue(), true, (this.m_iBetPerLine >= 100), false, 1);
				pSprite_TallyFont.SetText(szTemp);
			
				if(m_i64FreeSpinWinAmount > 0)
				{
					// The tally adds the free-spin winnings plus the trigger pay offset from
					// InitFreeSpinsTriggered, counted up over fTallyDuration.
					pAccum_Tally.Add(m_i64FreeSpinWinAmount + this.iFreeSpinWinOffset, fTallyDuration, fCurrentTime);
				}
				
				if(!bInstaSpinsEnabled)
				{
					// With the count-up started at time t, the text fades out, the timer ends and
					// the transition out starts at t + 7000 ms, and the whoosh plays at t + 9500
					// ms.
					fCurrentTime = fCurrentTime + fTallyDuration + fTallyWait;
					
					pSprite_TallyFont.QueueFade(fCurrentTime, 1.0f, 0.0f, 0);
					pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1.0f);
				
					pSprite_TallyBackground.QueueFade(fCurrentTime + fTimeToZoom * 0.5f, 1.0f, 0.0f, 0);
				
					pSprite_TransOutAnim.QueueFade(fCurrentTime, 0.0f, 1.0f, 0);
					// The bubbles use the clock plus 7000 ms directly, which matches t + 7000 when
					// the count-up starts this frame.
					pSprite_TransOutBubbles.QueueFade(PhantomUtil.PhantomGetTimeMS() + 7000, 0, 1, 250);
					
					pSprite_Sounds.QueuePlaySound(fCurrentTime, assetMap_PBHZ.pSample_Big_Win_Hip_Check);
					
					pSprite_TransOutAnim.QueueStartAnimation(fCurrentTime);
					pSprite_TransOutBubbles.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 7000);

					fCurrentTime = fCurrentTime + fTimeToPlayWhoosh;
					pSprite_Sounds.QueuePlaySound(fCurrentTime, assetMap_PBHZ.pSample_Bunny_In_Out_Whoosh);
				}
				
				iSubGameState = 3;
			}
			else if(pSprite_BonusTimer.ActionsComplete() && iSubGameState == 3)
			{
				// Once the transition out is over, the free-spin music stops, the bonus finishes
				// and the sub-state returns to 1.
				pSlotCelebrationManager.StopFreeSpinMusic(100);
				CheckPayoutStatus();
				
				iSubGameState = 1;
			}
		}
		
		private void UpdateWaitForLandingAnimBonus()
		{
			// Once the landing animations have run, hides the tally sprites and lets the pays
			// continue.
			if(pSprite_BonusTimer.ActionsComplete())
			{
				pSprite_TallyBackground.SetFadeLevel(0.0f);
				pSprite_TallyFont.SetFadeLevel(0.0f);
				CheckPayoutStatus();
			}
		}

        private void InitTransInBonus()
		{
			// Starts the first transition animation, sparkles and sound, and holds the bonus for
			// fTimeTillTransInAEnd (2500 ms); with insta spins nothing is queued.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			if(!bInstaSpinsEnabled)
			{
				this.pSprite_TransInAnim.QueueFade(fCurrentTime, 0, 1, 0);
				this.pSprite_TransInBunnySparkles.QueueFade(fCurrentTime, 0, 1, 0);
				
				this.pSprite_TransInAnim.SetCurrentTile(0);
				
				this.pSprite_TransInAnim.QueueStartAnimation(fCurrentTime);
				this.pSprite_TransInBunnySparkles.QueueStartAnimation(fCurrentTime);
				
				this.pSprite_Sounds.QueuePlaySound(fCurrentTime, assetMap_PBHZ.pSample_fgtrans);
				
				fCurrentTime = fCurrentTime + fTimeTillTransInAEnd;
				this.pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1.0f);
			}
		}

		private void UpdateTransInBonus()
		{
			if(this.pSprite_BonusTimer.ActionsComplete())
			{
				// Stops the sparkles as the step ends.
				this.pSprite_TransInBunnySparkles.QueueStopAnimation( PhantomUtil.PhantomGetTimeMS() );
				this.CheckPayoutStatus();
			}
		}
		
		private void InitRetriggerBonus()
		{
			// Shows the won-games panel with the retrigger count; the panel animation starts at
			// 2800 ms, the count fades out from 2850 ms and the timer ends at 3500 ms.
			if(!bInstaSpinsEnabled)
			{
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				
				int nFreeGames = GetNumberOfRetriggerSpinsAwarded(nBonusSymbolsLanded);
				
				SetTextForFreeGamesAmount(nFreeGames);
				
				pSprite_FGAwarded.SetCurrentTile(0);
				pSprite_FGAwarded.QueueFade(fCurrentTime, 0, 1, 250);
				pSprite_FreeGamesFont.QueueFade(fCurrentTime, 0, 1, 250);
				pSprite_FGAwarded.QueueStartAnimation(fCurrentTime + 2800);
				
				pSprite_FreeGamesFont.QueueFade(fCurrentTime + 2850, 1, 0, 250);
				
				fCurrentTime = fCurrentTime + 3500; // You Won Free Games plus Freegame font to disappear
				
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1.0f);
			}
		}
		
		private void UpdateRetriggerBonus()
		{
			// Waits for both the timer and the panel's queued actions, then hides the panel and
			// adds the retrigger spins to the remaining count.
			if(pSprite_BonusTimer.ActionsComplete() && pSprite_FGAwarded.ActionsComplete())
			{
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				
				pSprite_FGAwarded.QueueFade(fCurrentTime, 1, 0, 0);
				
				int nFreeGames = GetNumberOfRetriggerSpinsAwarded(nBonusSymbolsLanded);
				
				AdjustNumberOfFreeSpins(nFreeGames, true);
				
				CheckPayoutStatus();
			}
		}

        private void InitTransInBBonus()
		{
			if(!bInstaSpinsEnabled)
			{
				// Redraws the reel plate before the second transition; with insta spins the step
				// shows nothing.
				this.UpdateReelPlateLayer();
				
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				
				int nFreeGames = GetNumberOfFreeSpinsAwarded(this.nBonusSymbolsLanded);
				
				SetTextForFreeGamesAmount(nFreeGames);
				
				this.pSprite_FGAwarded.SetCurrentTile(0);
			
				this.pSprite_FGAwarded.QueueFade(fCurrentTime, 0, 1, 0);
				this.pSprite_FreeGamesFont.QueueFade(fCurrentTime, 0, 1, 250);
			
				// The panel animation starts at 2000 ms and the count fades at 2150 ms; the panel,
				// the transition sound and the timer end at 2000 + 500 + 200 = 2700 ms.
				fCurrentTime = fCurrentTime + 2000;
			
				this.pSprite_FGAwarded.QueueStartAnimation(fCurrentTime);
				
				this.pSprite_FreeGamesFont.QueueFade(fCurrentTime + 150, 1, 0, 250);
				
				fCurrentTime = fCurrentTime + 500; // You Won Free Games plus Freegame font to disappear
				fCurrentTime = fCurrentTime + fTimeToZoom;
			
				this.pSprite_FGAwarded.QueueFade(fCurrentTime, 1, 0, 0);
				this.pSprite_Sounds.QueueFadeOutSound(fCurrentTime, 250, assetMap_PBHZ.pSample_fgtrans, false);
				
				this.pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1.0f);
			}
		}

        private void UpdateTransInBBonus()
		{
			if(this.pSprite_BonusTimer.ActionsComplete())
			{
				// Free-spin music starts when the second transition ends.
				this.pSlotCelebrationManager.StartFreeSpinMusic();
				this.CheckPayoutStatus();
			}
		}

        private void SetTextForFreeGamesAmount(int iNumberOfFS)
		{
			pSprite_FreeGamesFont.SetText( iNumberOfFS.ToString() );
		}

        private void InitHotZoneChangeBonus()
		{
			// Fades in the morph overlay on every cell covered by a hot zone and plays the hot
			// zone sound, then holds the bonus for 1000 ms before the symbols change.
			HotZoneReelSet pHotZoneSetForVisuals = GetHotZoneReelsetForCompanionSet(iCurrentReelSet);
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			if(!bInstaSpinsEnabled)
			{
				int[][] hotZoneStorage = pHotZoneSetForVisuals.HotZonePositionsThisSpin;
				
				int i, j;
				float fWaitToAnimateSymbols = 1000.0f;
				
				for(i = 0; i < hotZoneStorage.Length; i++)
				{
					// Starts at row 1 to match the 1-based rows of the overlay grid.
					for(j = 1; j < hotZoneStorage[i].Length; j++)
					{
						if( pHotZoneSetForVisuals.IsPositionCoveredByAHotZone(i, j) )
						{
							pSprites_HotZoneChanges[i][j].QueueFade(fCurrentTime, 0, 1, 0);
							pSprites_HotZoneChanges[i][j].QueueStartAnimation(fCurrentTime);
						}
					}
				}

				pSprite_Sounds.QueuePlaySound(fCurrentTime, assetMap_PBHZ.pSample_HotZone01);
				
				// With a bet of 2 per line the threshold is 1000, so a spin winning 1000 or more
				// adds the second sound and shortens the wait to 850 ms.
				if(this.i64SpinWinnings >= this.i64HotZoneChangeSoundThreshold * this.m_iBetPerLine)
				{
					pSprite_Sounds.QueuePlaySound(fCurrentTime, assetMap_PBHZ.pSample_HotZone04);
					fWaitToAnimateSymbols = 850.0f;
				}
				
				fCurrentTime = fCurrentTime + fWaitToAnimateSymbols;
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1.0f);
			}
		}
		
		private void FadeOutAllHotZoneChangeOverlays()
		{
			for(int i = 0; i < pSprites_HotZoneChanges.Length; i++)
			{
				for(int j = 0; j < pSprites_HotZoneChanges[i].Length; j++)
				{
					pSprites_HotZoneChanges[i][j].SetFadeLevel(0.0f);
				}
			}
		}

        private void UpdateHotZoneChangeBonus()
		{
			// After the overlay wait, writes each changed symbol from the hot zone reel's valid
			// rows into the mapped companion row, so the companion set shows the changed symbols.
			if(pSprite_BonusTimer.ActionsComplete())
			{
				HotZoneReelSet pSetToSetSymbols = GetHotZoneReelsetForCompanionSet(iCurrentReelSet);
				HotZoneReel reel;
				HydraReelSet pCompanionSet = GetCompanionReelSetForHotZoneSet(pSetToSetSymbols.GetReelSetID());
				
				HydraSymbol pShownSymbol;
				
				int i, j;
				
				for(i = 0; i < pCompanionSet.GetNumberOfReels(); i++)
				{
					reel = pSetToSetSymbols.GetReel(i) as HotZoneReel;
					
					for(j = reel.FirstValidHotZoneRow; j <= reel.LastValidHotZoneRow; j++)
					{
						pShownSymbol = pSetToSetSymbols.GetHotZoneChangedSymbol(i, j);
					
						int iCompanionRow = pSetToSetSymbols.AdjustRowToCompanion(j, reel);
					
						pCompanionSet.SetSymbolType(i, iCompanionRow, pShownSymbol.GetIndex());
					}
				}
				
				CheckPayoutStatus();
			}
		}
		
		private void InitBigWinPreCountupAnimationBonus()
		{
			// Chooses the big-win intro from the projected level: level one alternates two
			// animations, level two plays the cork pop, and any other level plays the movie; the
			// timer covers the chosen intro.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			float fExtraDelayToPlayIfClip		= 0.0f;
			float fTimeBeforeStopBonus			= 2000.0f;
			
			pSample_BigWinIntro = null;
			pSprite_BigWinIntro = null;
			
			bool needToRunCorkPopParticles = false;
			if(!bInstaSpinsEnabled)
			{
				if(m_bDoingFreeSpins)
				{
					// Free-spin music fades out during the intro and
					// UpdateBigWinPreCountupAnimationBonus fades it back in.
					pSlotCelebrationManager.FadeOutFreeSpinMusic(250, 0);
				}
				
				switch(nProjectedCelebrationLevel)
				{
					case SlotCelebrationManager.CELEBRATION_LEVEL_ONE:
						
						bButtCheck = !bButtCheck;
						if(bButtCheck)
						{
							pSprite_BigWinIntro = pSprite_BigWinButts;
						}
						else
						{
							pSprite_BigWinIntro = pSprite_BigWinHipCheck;
						}
						
						fExtraDelayToPlayIfClip = 1000.0f;
						// The hold is the animation length in ms; an end frame of 60 at 30 frames
						// per second gives 2000 ms, and the extra 1000 ms start delay is added on
						// top.
						fTimeBeforeStopBonus = 1000.0f * pSprite_BigWinIntro.GetAnimatingTileMap().GetEndFrame() / pSprite_BigWinIntro.GetAnimatingTileMap().GetFrameRate();
						pSprite_BigWinIntro.SetCurrentTile(0);
						
						pSample_BigWinIntro = assetMap_PBHZ.pSample_Big_Win_Hip_Check;
						
						break;
					case SlotCelebrationManager.CELEBRATION_LEVEL_TWO:
						
						needToRunCorkPopParticles = true;
						pSprite_BigWinIntro = pSprite_CorkPop;
						pSample_BigWinIntro = assetMap_PBHZ.pSample_CorkPop;
						
						// The cork-pop step lasts as long as its sample.
						fTimeBeforeStopBonus = pSample_BigWinIntro.GetSampleLength();
						
						break;
					default:
						
						bShouldPlayMovieCelebration = true;

						pSprite_BigWinIntro = pSprite_Movie;
						pSample_BigWinIntro = assetMap_PBHZ.pSample_BIG_WIN_MartiniGlass;

						// The movie step lasts 70 percent of its sample, and 1200 ms more are
						// added below.
						fTimeBeforeStopBonus = pSample_BigWinIntro.GetSampleLength() * 0.7f;
						
						break;
				}
				
				// The movie is left to the block below, which also fades in the dark box.
				if(pSprite_BigWinIntro != null && pSprite_BigWinIntro != pSprite_Movie)
				{
					pSprite_BigWinIntro.QueueFade(fCurrentTime, 0, 1, 0);
					pSprite_BigWinIntro.QueueStartAnimation(fCurrentTime + fExtraDelayToPlayIfClip);
				}
				
				if(this.bShouldPlayMovieCelebration)
				{
					this.bShouldPlayMovieCelebration = false;
					
					this.pSprite_Movie.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 1.0f, 175);
					this.pSprite_Movie.QueueStartAnimation(fCurrentTime + fExtraDelayToPlayIfClip);
					
					this.pSprite_ZBlackBox.ClearActionsQueue();
					this.pSprite_ZBlackBox.QueueFade(fCurrentTime, this.pSprite_ZBlackBox.GetFadeLevel(), 1.0f, 175);
					
					fTimeBeforeStopBonus = fTimeBeforeStopBonus + 1200;
				}
				
				if(needToRunCorkPopParticles)
				{
					needToRunCorkPopParticles = false;
					
					this.pSprite_CorkPopParticles.QueueFade(fCurrentTime, 0, 1, 0);
					// Cork particles start 2370 ms after the intro begins.
					this.pSprite_CorkPopParticles.QueueStartAnimation(fCurrentTime + 2370);
				}
				
				if(pSample_BigWinIntro != null)
				{
					pSprite_Sounds.QueuePlaySound(fCurrentTime, pSample_BigWinIntro);
				}
				
				fCurrentTime = fCurrentTime + fTimeBeforeStopBonus + fExtraDelayToPlayIfClip;
				
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1.0f);
			}
		}
		
		private void UpdateBigWinPreCountupAnimationBonus()
		{
			// When the timer ends, stops and hides the intro, fades the dark box out after the
			// movie, and restores free-spin music.
			if(pSprite_BonusTimer.ActionsComplete())
			{
				float fStopTime = PhantomUtil.PhantomGetTimeMS();
				
				if(pSprite_BigWinIntro != null)
				{
					if(pSprite_BigWinIntro != pSprite_Movie)
					{	
						pSprite_BigWinIntro.QueueStopAnimation(fStopTime);
					}
					else
					{
						pSprite_BigWinIntro.QueueStopAnimation(fStopTime);
						pSprite_Movie.QueueStopAnimation(fStopTime);

						pSprite_ZBlackBox.ClearActionsQueue();
						pSprite_ZBlackBox.QueueFade(fStopTime, pSprite_ZBlackBox.GetFadeLevel(), 0.0f, 175);
					}
					
					pSprite_BigWinIntro.QueueFade(fStopTime, 1, 0, 0);
				}
                
                if (this.m_bDoingFreeSpins)
				{
					pSlotCelebrationManager.FadeInFreeSpinMusic(250);
				}

				CheckPayoutStatus();
			}
		}

        private void InitFiveOfAKindBonus()
		{
			// Plays the five-of-a-kind sound, shows the banner 100 ms later and removes it at 100
			// + 350 + 800 + 250 = 1500 ms.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			float fFivSOfAKindWait = 100.0f;
			float fFiveOfAKindFadeIn = 350.0f;
			float fFiveOfAKindHoldDuration = 800.0f;
			float fFiveOfAKindFadeOut = 250.0f;
			
			if(!bInstaSpinsEnabled)
			{
				if( m_bDoingFreeSpins )
				{
					(pSlotCelebrationManager as PlayboyHotZoneHDSlotCelebrations).FadeOutFreeSpinMusicDuringFOAK(250, 0);
				}
				
				this.pSprite_Sounds.QueuePlaySound(fCurrentTime, assetMap_PBHZ.pSample_5OfAKind_C);
				
				fCurrentTime = fCurrentTime + fFivSOfAKindWait;
				
				this.pSprite_FiveOfAKind.QueueFade(fCurrentTime, 0, 1, 0);
				this.pSprite_FiveOfAKind.QueueStartAnimation(fCurrentTime);
				
				fCurrentTime = fCurrentTime + fFiveOfAKindFadeIn;
				fCurrentTime = fCurrentTime + fFiveOfAKindHoldDuration;
				fCurrentTime = fCurrentTime + fFiveOfAKindFadeOut;
				
				this.pSprite_FiveOfAKind.QueueFade(fCurrentTime, 1, 0, 0);
				this.pSprite_FiveOfAKind.QueueStopAnimation(fCurrentTime);
			}
			
			// The timer is queued even with insta spins, in which case it ends at the current
			// time.
			pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1.0f);
		}
		
		private void UpdateFiveOfAKindBonus()
		{
			if(pSprite_BonusTimer.ActionsComplete())
			{
				if(m_bDoingFreeSpins)
				{
					(pSlotCelebrationManager as PlayboyHotZoneHDSlotCelebrations).FadeInFreeSpinMusicAtEndOfFOAK(1000);
				}
				
				CheckPayoutStatus();
			}
		}
		
		// ************************************************************************************
		// ********************END BONUS RELATED INITS/UPDATES*********************************
		// ************************************************************************************

		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 0;
		}

		public override void UpdateGame()
		{
			// Queued sprite actions only progress when Update runs, so each sprite used by a bonus
			// step is updated here every frame; the movie, frame sparks and bonus snows are
			// updated in the render methods instead.
			base.UpdateGame();

			this.pSprite_Sounds.Update();
			this.pSprite_BonusTimer.Update();
			this.pSprite_BigWinButts.Update();
			this.pSprite_BigWinHipCheck.Update();
			this.pSprite_CorkPop.Update();
			this.pSprite_CorkPopParticles.Update();
			this.pSprite_ZBlackBox.Update();
			this.pSprite_FiveOfAKind.Update();
			this.pSprite_TransInAnim.Update();
			this.pSprite_TransInBunnySparkles.Update();
			this.pSprite_FGAwarded.Update();
			this.pSprite_TallyBackground.Update();
			this.pSprite_TallyFont.Update();
			this.pSprite_FreeGamesFont.Update();
			this.pSprite_TransOutAnim.Update();
			this.pSprite_TransOutBubbles.Update();
			this.pSprite_InfoTextFS.Update();
			
			for(int i = 0; i < pSprites_HotZoneChanges.Length; i++)
			{
				for(int j = 0; j < pSprites_HotZoneChanges[i].Length; j++)
				{
					pSprites_HotZoneChanges[i][j].Update();
				}
			}
			
			for(int i = 0; i < pSprites_BonusTrigger.Length; i++)
			{
				pSprites_BonusTrigger[i].Update();
			}
			
			for(int i = 0; i < pSprites_BonusSnow.Length; i++)
			{
				pSprites_BonusSnow[i].Update();
			}
		}
		
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			
			if(this.m_bDoingFreeSpins)
			{
				// The free-spin info text is drawn over the reel plate only during free spins.
				pSprite_InfoTextFS.Draw();
			}
		}
		
		public override void RenderSymbolsLayer()
		{
			// Renders from the last set to the first, so the hot zone sets (3, 2) are drawn before
			// the companion sets (1, 0) and lie under them.
			for(int i = this.pListReelSets.Size() - 1; i > -1; i--)
			{
				this.pListReelSets.At(i).Render();
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			// Draws the hot zone overlays, then the frame sparks, which are also updated here,
			// then the five-of-a-kind banner on top.
			base.RenderSymbolOverlayLayer();
			
			// Draw Hot Zone Overlays
			for(int i = 0; i < pSprites_HotZoneChanges.Length; i++)
			{
				for(int j = 0; j < pSprites_HotZoneChanges[i].Length; j++)
				{
					pSprites_HotZoneChanges[i][j].Draw();
				}
			}
			
			if(pListSprites_FrameSparks != null)
			{
				for(int i = 0; i < pListSprites_FrameSparks.Size(); i++)
				{
					pListSprites_FrameSparks.At(i).Update();
					pListSprites_FrameSparks.At(i).Draw();
				}
			}
			
			this.pSprite_FiveOfAKind.Draw();
		}
		
		public override void RenderGameOverlay()
		{
			// Draw order sets layering: trigger effects and snows, then tally, big-win intros,
			// award panel, transitions, the dark box, and the movie last so it sits above the box.
			base.RenderGameOverlay();
			
			for(int i = 0; i < pSprites_BonusTrigger.Length; i++)
			{
				pSprites_BonusTrigger[i].Draw();
			}
			
			for(int i = 0; i < pSprites_BonusSnow.Length; i++)
			{
				pSprites_BonusSnow[i].Draw();
			}
			
			if(pListSprites_BonusSnows != null)
			{
				for(int i = 0; i < pListSprites_BonusSnows.Size(); i++)
				{
					pListSprites_BonusSnows.At(i).Update();
					pListSprites_BonusSnows.At(i).Draw();
				}
			}
			
			this.pSprite_TallyBackground.Draw();
			this.pSprite_TallyFont.Draw();
			
			this.pSprite_BigWinButts.Draw();
			this.pSprite_BigWinHipCheck.Draw();
			this.pSprite_CorkPop.Draw();
			this.pSprite_CorkPopParticles.Draw();
			
			this.pSprite_FGAwarded.Draw();
			this.pSprite_FreeGamesFont.Draw();
			
			this.pSprite_TransInAnim.Draw();
			this.pSprite_TransInBunnySparkles.Draw();
			
			this.pSprite_TransOutAnim.Draw();
			this.pSprite_TransOutBubbles.Draw();
			
			this.pSprite_ZBlackBox.Draw();
			
			// Shows the movie at full alpha while it has pending actions or is visible, and at
			// zero alpha otherwise.
			if( (!pSprite_Movie.ActionsComplete()) || pSprite_Movie.GetVisible() )
			{
				pSprite_Movie.SetColor( new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f) );
			}
			else
			{
				pSprite_Movie.SetColor( new PhantomColor(1.0f, 1.0f, 1.0f, 0) );
			}
			
			pSprite_Movie.Update();
			pSprite_Movie.Draw();
		}
		
		public override void RenderBonusRound()
		{
			this.RenderGameLayers();
		}
		
		public override void InitFreeSpinsTriggered()
		{
			// Adds the bonus symbols' own pay to the free-spin total; with 3 bonus symbols it
			// reads iPays[2], so a pay of 5 at a total bet of 40 gives an offset of 200.
			int[] iPays = this.mathModel.GetHydraSymbolPays(10);
			
			this.iFreeSpinWinOffset = iPays[this.nBonusSymbolsLanded - 1] * this.GetTotalBetAmount(false);
			base.InitFreeSpinsTriggered();
		}

		public override void CalibrateFreeSpins()
		{
			// Swaps to the free-spin pair (1 and 3) and randomizes both sets so free spins open on
			// fresh positions.
			base.CalibrateFreeSpins();
			
			DisableReelSet(iCurrentReelSet);
			DisableHotZoneReelSet(iCurrentHotZoneReelSet);
			
			iCurrentReelSet = REELSET_FREE;
			iCurrentHotZoneReelSet = 3;
			
			EnableReelSet(iCurrentReelSet);
			EnableHotZoneReelSet(iCurrentHotZoneReelSet);
			
			pListReelSets.At(iCurrentReelSet).RandomizeReels();
			pListReelSets.At(iCurrentHotZoneReelSet).RandomizeReels();
		}
		
		public override void CalibrateNormalSpins()
		{
			// Swaps back to the base pair (0 and 2) without randomizing.
			base.CalibrateNormalSpins();
			
			DisableReelSet(iCurrentReelSet);
			DisableHotZoneReelSet(iCurrentHotZoneReelSet);
			
			iCurrentReelSet = REELSET_NORMAL;
			iCurrentHotZoneReelSet = 2;
			
			EnableReelSet(iCurrentReelSet);
			EnableHotZoneReelSet(iCurrentHotZoneReelSet);
		}

		public override float GetTransitionIntoFreeSpinsFadeDuration()
		{
			return 10.0f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 1000.0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 2000.0f;
		}
		
		public override void FadeBackToBaseReelPlate(float fDuration)
		{
			base.FadeBackToBaseReelPlate(fDuration);
		}
		
		private void EnableReelSet(int iReelSetId)
		{
			SetReelSetEnabled(iReelSetId, true);
		}
		
		private void DisableReelSet(int iReelSetId)
		{
			SetReelSetEnabled(iReelSetId, false);
		}
		
		private void SetReelSetEnabled(int iReelSetId, bool bIsEnabled)
		{
			// A companion set is switched as a whole: active, visible and broadcasting lines
			// together.
			HydraReelSet pSetToSet = pListReelSets.At(iReelSetId);
			
			pSetToSet.SetIsActive(bIsEnabled);
			pSetToSet.SetIsVisible(bIsEnabled);
			pSetToSet.SetDoBroadcastLineInfo(bIsEnabled);
		}
		
		private void EnableHotZoneReelSet(int iReelSetId)
		{
			SetHotZoneReelSetEnabled(iReelSetId, true);
		}
		
		private void DisableHotZoneReelSet(int iReelSetId)
		{
			SetHotZoneReelSetEnabled(iReelSetId, false);
		}
		
		private void SetHotZoneReelSetEnabled(int iReelSetId, bool bIsEnabled)
		{
			// Hot zone sets never broadcast line info, so only the companion set reports winning
			// lines.
			HydraReelSet pSetToSet = pListReelSets.At(iReelSetId);
			
			pSetToSet.SetIsActive(bIsEnabled);
			pSetToSet.SetIsVisible(bIsEnabled);
			pSetToSet.SetDoBroadcastLineInfo(false);	
		}

        private bool DidHotZoneLandOnReelset(HydraReelSet pSet)
		{
			// Looks up the hot zone twin of the given companion set and asks whether any hot zone
			// landed on visible rows.
			HotZoneReelSet pHotZoneReelSet = GetHotZoneReelsetForCompanionSet(pSet.GetReelSetID());
			return pHotZoneReelSet.DidAtLeastOneHotZoneLandOnVisibleRows();
		}

        private bool DidAtLeastOneFiveOfAKindOccur()
		{
			// A winning line with more than 4 symbols counts as five of a kind.
			for(int i = 0; i < winningLinesThisSpin.Size(); i++)
			{
				WinningLineInfo pLine = winningLinesThisSpin.At(i);
				
				if(pLine.winningSymbolCount > 4)
				{
					return true;
				}
			}
			
			return false;
		}

        private bool WasWinBigEnoughToTriggerMovie()
		{
			// Any projected level above 0 queues the big-win intro.
			return nProjectedCelebrationLevel > 0;
		}
		
		private long GetWinningsFromThesePaylines(PhantomArrayList<WinningLineInfo> paylines)
		{
			// Sums the credits won across the given lines.
			long winnings = 0;
			
			WinningLineInfo pInfo;
			for(int i = 0; i < paylines.Size(); i++)
			{
				pInfo = paylines.At(i);
				winnings += pInfo.creditsWon;
			}
			
			return winnings;
		}

		private bool DidEnoughBonusSymbolsLandToTriggerFreeSpins()
		{
			return DidEnoughBonusSymbolsLandToRetrigger() && !m_bDoingFreeSpins;
		}

		private bool DidEnoughBonusSymbolsLandToRetrigger()
		{
			return GetNumberOfFreeSpinsAwarded(nBonusSymbolsLanded) > 0;
		}

		private bool AreFreeSpinsCompleted()
		{
			// Free spins end when none remain and no retrigger was queued this spin.
			return m_bDoingFreeSpins && !bDidRetrigger && m_iNumberOfFreeSpins == 0;
		}

		private int GetNumberOfFreeSpinsAwarded(int nBonusSymbols)
		{
			// Maps bonus count to spins: 3 gives 8, 4 gives 10, 5 gives 20; any other count gives
			// 0.
			switch(nBonusSymbols)
			{
				case 3:
					return 8;
				case 4:
					return 10;
				case 5:
					return 20;
				default:
					return 0;
			}
		}

		private int GetNumberOfRetriggerSpinsAwarded(int nBonusSymbols)
		{
			// Retriggers award the same counts as the first trigger.
			return GetNumberOfFreeSpinsAwarded(nBonusSymbols);
		}

		public override void HandleCheatInput()
		{
			// Runs only when cheating is configured and insta spins are off; the cheat window
			// updates within its own draw region, then the previous region is restored.
			if(!PhantomGame.CONFIG_IsCheatingEnabled || this.bInstaSpinsEnabled)
			{
				return;
			}
			
			PhantomRect beforeCheatDrawRegion = DrawUtils.GetDrawRegionRect();
			DrawUtils.SetDrawRegion(this.pRect_CheatSubregion);
			
			this.pCheatWindow.Update();
			DrawUtils.SetDrawRegion(beforeCheatDrawRegion);
			
			bool mouseDownHandled = false;
			
			PhantomPoint mousePos = PhantomUtil.GetCurrentMouseCoord();
			
			if(PhantomUtil.IsMouseButtonUp())
			{
				this.bIsCheatingReels = false;
				
				// Releasing the button first awards any remaining credits; otherwise, once the
				// count-up and spin are done, it clears the winning lines.
				if(this.NeedToAwardRemainingCredits())
				{
					this.AwardRemainingCredits();
					this.bHaveHandledInputEvent = true;
				}
				else if(IsCountupAndSpinCompleted())
				{
					ClearWinningLines();
					EndPaylineCycling();
				}
			}
			
			if(PhantomUtil.IsMouseButtonDown())
			{
				this.fCheatLastYPos = mousePos.y;
				this.cheatReel[0] = -1;
				this.cheatReel[1] = -1;
				
				// Pressing the button picks the first reel whose rect holds the cursor on each
				// active set, storing the set and reel index in cheatReel.
				for(int i = 0; i < pListReelSets.Size(); i++)
				{
					if(pListReelSets.At(i).GetIsActive())
					{
						for(int j = 0; j < pListReelSets.At(i).GetNumberOfReels(); j++)
						{
							PhantomRect wholeReel = null;
							
							// A hot zone set has one rect for all its reels, so index 0 matches
							// first and reel 0 is taken.
							if(pListReelSets.At(i) is HotZoneReelSet)
							{
								HotZoneReelSet pSetToUse = pListReelSets.At(i) as HotZoneReelSet;
								wholeReel = pSetToUse.GetRectToUseForCheating();
							}
							else
							{
								wholeReel = pListReelSets.At(i).GetClipRectForReel(j);	
							}
							
							if(wholeReel.Contains(mousePos))
							{
								this.cheatReel[0] = i;
								this.cheatReel[1] = j;
								
								mouseDownHandled = true;
								
								break;
							}
						}
					}
				}
				
				if(mouseDownHandled)
				{
					this.bIsCheatingReels = true;
					this.fCheatLastYPos = mousePos.y;
				}
			}
			
			if(this.bIsCheatingReels && PhantomUtil.IsMouseButtonBeingHeld())
			{
				// Each 0.025 of vertical drag moves the reel by one symbol, in the opposite
				// direction; a drag of 0.06 gives (int)2.4 = 2, so the reel shifts by -2.
				float fNewYPosDiff = mousePos.y - this.fCheatLastYPos;
				
				if(fNewYPosDiff >= 0.025f || fNewYPosDiff <= -0.025f)
				{
					int iNewTotalShifts = (int) (fNewYPosDiff / 0.025f);
					this.pListReelSets.At(this.cheatReel[0]).CheatShiftReel(this.cheatReel[1], -iNewTotalShifts, this.fCheatLastYPos);
					
					for(int i = 0; i < this.pListReelSets.Size(); i++)
					{
						if(this.pListReelSets.At(i) != null && this.pListReelSets.At(i).GetIsActive())
						{
							if(i == this.cheatReel[0])
							{
								// Only the dragged set takes the new positions; other active sets
								// are held at their current positions.
								this.pListReelSets.At(i).SetReelsToCheat();
							}
							else
							{
								this.pListReelSets.At(i).SetReelsToCheatCurrentReelPositions();
							}
						}
					}
					
					this.fCheatLastYPos = mousePos.y;
					this.bHaveHandledInputEvent = true;
				}
			}
			
			// One key code toggles the celebrations; another toggles the testing helpers when they
			// are configured.
			if( PhantomUtil.GetKeyReleased() == 99u )
			{
				if(pSlotCelebrationManager != null)
				{
					pSlotCelebrationManager.SetShowCelebrations( !pSlotCelebrationManager.GetShowCelebrations() );
				}
			}
			else if( PhantomUtil.GetKeyReleased() == 116u && PlayboyHotZoneHDSlotGame.CONFIG_ShowTestingHelpers )
			{
				ToggleTestingHelpers();
			}
		}
		
		public override void OnDestroy()
		{
			base.OnDestroy();
			// Releases the movie sprite's references after the base teardown.
			this.pSprite_Movie.nullPointers();	
		}

        public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			
			// HandleWinningLine is added here and removed in RemoveSlotEventListeners, so the two
			// calls must stay paired.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleWinningLine);
		}

        public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleWinningLine);
		}
		
		private HydraReelSet GetMainReelSet()
		{
			HydraReelSet pReelSet = pListReelSets.At(0);
			
			return pReelSet;
		}
		
		private HydraReelSet GetFreeSpinsReelSet()
		{
			HydraReelSet pReelSet = pListReelSets.At(1);
			return pReelSet;
		}

        private void HandleWinningLine(SlotEvent e)
		{
			// Adds effects to each winning line shown on the active companion set: bonus and
			// specific-symbol lines that hold symbol 10 or 11 replay the trigger animations, and
			// the symbols of every shown line get frame sparks or snow.
			SlotEventShowWinningLine eventLine = e as SlotEventShowWinningLine;
			
			int i, j;
			bool bSpawnExtraWild = false;
			
			HydraReelSet pReelSetToUse = GetMainReelSet();
			
			if(m_bDoingFreeSpins)
			{
				pReelSetToUse = GetFreeSpinsReelSet();
			}
			
			if(eventLine.winningLines.At(eventLine.currentShowingIndex).winningLineType == WinningLineTypes.BONUS ||
				eventLine.winningLines.At(eventLine.currentShowingIndex).winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
			{
				if(pReelSetToUse.GetIsActive())
				{
					WinningLineInfo pLine = eventLine.winningLines.At(eventLine.currentShowingIndex);
					
					for(i = 0; i < pLine.winningSymbolTypes.Size(); i++)
					{
						if(pLine.winningSymbolTypes.At(i) == 10 || pLine.winningSymbolTypes.At(i) == 11)
						{
							bSpawnExtraWild = true;
						}
						
						if(pLine.winningSymbolTypes.At(i) == 11)
						{
							// Symbol 11 is moved to the point stored for the same index in
							// SetWinningLinesForBonus, then animated as a normal payline symbol.
							pLine.GetSymbolsInPayline().At(i).SetMidPosition( pList_PointForBonusWilds.At(i) );
							pLine.GetSymbolsInPayline().At(i).StartAnimation( WinningLineTypes.NORMAL_PAYLINE );
						}
					}
					
					if(bSpawnExtraWild)
					{
						ShowFreeSpinsTriggered(true);
					}
				}
			}
			
			if(pReelSetToUse.GetIsActive())
			{
				WinningLineInfo pLine = eventLine.winningLines.At(eventLine.currentShowingIndex);
				PhantomArrayList<HydraSymbol> winningSymbols = pLine.GetSymbolsInPayline();
				
				this.pListSprites_FrameSparks.Clear();
				this.pListSprites_BonusSnows.Clear();
				
				for(j = 0; j < pLine.winningSymbolCount; j++)
				{
					// Symbols 0, 1 and 11 get frame sparks and symbol 10 gets snow; the asset
					// arrays are indexed by position in the line, so each needs an entry for every
					// winning symbol count.
					if(pLine.GetSymbolsInPayline().At(j).GetIndex() == 1 || pLine.GetSymbolsInPayline().At(j).GetIndex() == 0 || pLine.GetSymbolsInPayline().At(j).GetIndex() == 11)
					{
						PhantomSprite pSprite = new PhantomSprite();
						pSprite.CreateFromParticleSystem(assetMap_PBHZ.pParticleSystems_FrameSparks[j]);
						pSprite.SetMidPosition(winningSymbols.At(j).GetMidPosition());
						pSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
						
						pListSprites_FrameSparks.Add(pSprite);
					}
					
					if(pLine.GetSymbolsInPayline().At(j).GetIndex() == 10)
					{
						PhantomSprite pSprite = new PhantomSprite();
						pSprite.CreateFromParticleSystem(assetMap_PBHZ.pParticleSystems_BonusSnows[j]);
						pSprite.SetMidPosition(winningSymbols.At(j).GetMidPosition());
						pSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
						
						pListSprites_BonusSnows.Add(pSprite);
					}
				}
			}
		}
	}
}
