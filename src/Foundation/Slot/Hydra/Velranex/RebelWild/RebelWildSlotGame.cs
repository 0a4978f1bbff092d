/*
 * Runs a five-reel, 40-line slot with three reel sets: set 0 for base play, set 1 for free spins
 * and set 2, kept hidden, which only evaluates a what-if grid. As reels land one at a time,
 * HandleReelLandedEvent sets the delay before the next reel stops, plays scatter shifter
 * animations and raises the flags bIsReplicatingWildSpin, bShouldFreeSpin and bPrePayModifier.
 * AddPrePayBonusRoundsToQueue turns those flags into queued bonuses with IDs 0 to 3.
 * SetupPostSpinVariables stamps the result onto set 2 with flagged positions made wild; a large
 * enough dummy payout holds the first reel, launches the pre-cog transition and, in base play,
 * picks a modifier level. UpdateBonus dispatches on bonus ID and clears each flag when its round
 * finishes, while Tally and two timers drive the return from free spins to base play.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild
{
	public class RebelWildSlotGame : HydraReelSlotGame
	{
		private PhantomSprite[] pSpriteArray_ReelFrames;
		/// <summary>
		/// Replicating-wilds round, bonus ID 0; built in InitPostAssetVariables, then updated and
		/// drawn every frame once it is non-null.
		/// </summary>
		private RebelWildReplicatingWildsBonusRound pBonus_ReplicatingWilds;
		private RebelWildFreeSpinsRound pBonus_FreeSpins;
		private RebelWildPrePayModifierBonus pBonus_PrePayModifier;
		/// <summary>
		/// Count-up that Tally uses for the free-spin total; Tally adds it to pList_Accumulator so
		/// that UpdateGameOverlayLayer advances it.
		/// </summary>
		private CreditAccumulator pCredit_Accumulator;
		public RebelWildAssetMap pAssetMap_RebelWild;
		protected HydraBaseAssetMap pAssetMap_HydraBase;
		protected HydraVelranexAssetMap pAssetMap_Velranex;
		protected RebelWildCelebrations pCelebrationManager;
		/// <summary>
		/// Working reference while InitReelSet builds each set; InitReelSets leaves it on set 0,
		/// which InitBonus hands to the free-spin intro.
		/// </summary>
		protected HydraReelSet pSet;
		protected HydraReelSet pSet_PreCog;
		/// <summary>
		/// Indices 0–9 are the same HydraSymbol objects as in pSymbols_Free, so a setting on one
		/// array's entry applies to both; index 0 is the wild and index 10 the bonus scatter.
		/// </summary>
		protected HydraSymbol[] pSymbols_Main;
		protected HydraSymbol[] pSymbols_Free;
		private PhantomSprite[] pSprite_OverTheTopSymbols;
		private PhantomSprite[] pSprite_OverTheTopEffects;
		/// <summary>
		/// Forward scatter animations added by reels 1–3 this spin. Its Count gates the next reel:
		/// reel 2 needs one entry and reel 3 needs two. HandleSpinStarted and Tally empty it.
		/// </summary>
		public List<PhantomSprite> pList_Shifters;
		public List<PhantomSprite> pList_CarOne;
		/// <summary>
		/// Reversed copies that ReverseShifters builds when the scatter chain stops short in base
		/// play.
		/// </summary>
		public List<PhantomSprite> pList_ReverseShifters;
		/// <summary>
		/// Pre-cog transition sprites, updated and drawn in the game overlay layers.
		/// </summary>
		private List<PhantomSprite> pList_PreCog;
		protected BonusInformation pBonusInfo_ReplicatingWilds;
		protected BonusInformation pBonusInfo_FreeSpinIntro;
		private BonusInformation pBonusInfo_FreeSpins;
		private BonusInformation pBonusInfo_PrePayModifier;
		private PhantomSprite pSprite_FreeInfoText = new PhantomSprite();
		private PhantomSprite pSprite_MainInfoText = new PhantomSprite();
		private PhantomSprite pSprite_Tally;
		private List<PhantomSprite> pList_TallyCountUp;
		/// <summary>
		/// Accumulators ticked each frame; SpinActiveReels empties the list at the start of every
		/// spin.
		/// </summary>
		private List<CreditAccumulator> pList_Accumulator;
		protected int iCurrentReelSpin = -1;
		/// <summary>
		/// Set when reel 2 lands a wild in rows 1–4; it queues bonus 0 and is cleared once that
		/// round reports finished.
		/// </summary>
		protected bool bIsReplicatingWildSpin;
		/// <summary>
		/// Set when reel 3 completes the scatter chain outside free spins; it queues the intro and
		/// the rounds, and ResetSpinBasedVariables clears it.
		/// </summary>
		protected bool bShouldFreeSpin;
		/// <summary>
		/// Queues bonus 3. iPrePayModifier holds the level: 1 or 2 from the dummy payout, 3 from a
		/// free-spin retrigger, -1 for none.
		/// </summary>
		private bool bPrePayModifier;
		/// <summary>
		/// True while a pre-cog runs for this spin; DoSkillStop then skips the base skill stop.
		/// </summary>
		private bool bDoingPreCog;
		/// <summary>
		/// Gap in ms passed to StopReel for the next reel. 150 is the normal gap;
		/// ClearOverlaysAndSetSymbolTypes and the reel 3 case restore it.
		/// </summary>
		protected float fReelTime = 150f;
		protected PhantomArrayList<PhantomRect> pList_RebelWildCoords;
		private PhantomSprite pSprite_Sounds;
		private int iPrePayModifier = -1;
		/// <summary>
		/// Flags indexed [reel][row] for positions the math model turns wild; five reels by six
		/// rows, cleared every spin.
		/// </summary>
		private bool[][] bArray_SymbolToTurnWild;
		/// <summary>
		/// HydraTime timer handles, -1 until InitPreAssetVariables registers them.
		/// </summary>
		private int iTimerID_CalibrateNormalSpins = -1;
		private int iTimerID_UpdateTransitionOutOfFreeSpinsMode = -1;

		public RebelWildSlotGame()
		{
		}

		public override string GetSlotName()
		{
			return "Rebel Wild";
		}

		protected override void InitializeAssetMaps()
		{
			// The base maps are built first. InitMathModel and InitSymbolLists both read
			// pAssetMap_RebelWild, so it must exist before either runs.
			base.InitializeAssetMaps();
			this.pAssetMap_RebelWild = new RebelWildAssetMap(this.atlas);
			this.pAssetMap_Velranex = new HydraVelranexAssetMap(this.atlas);
			this.assetMapManager.Add(this.pAssetMap_RebelWild);
			this.assetMapManager.Add(this.pAssetMap_Velranex);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			// The model replaces the base one, and it needs its loader before InitMathVars reads
			// any values.
			this.mathModel = new RebelWildMathModel();
			this.mathModel.SetMathLoader(this.pAssetMap_RebelWild.pMathLoader_RebelWild);
			this.mathModel.InitMathVars();
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			// Rect 8 gives the width and height shared by all 11 symbols.
			PhantomRect rect = this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(8);
			this.pSymbols_Main = new HydraSymbol[11];
			this.pSymbols_Free = new HydraSymbol[11];
			for (int i = 0; i < this.pSymbols_Main.Length; i++)
			{
				HydraSymbol hydraSymbol = new HydraSymbol(i, this.pAssetMap_RebelWild.pAnimTileMap_MainStaticSymbols[i], rect.w, rect.h);
				// Pays come from the math model by symbol index, so the array index is also the
				// math model's symbol ID.
				hydraSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
				hydraSymbol.SetRenderBehavior(false, true);
				this.pSymbols_Main[i] = hydraSymbol;
				this.pSymbols_Free[i] = hydraSymbol;
				// Only the scatter is cloned, so the free-spin set owns a separate scatter object
				// while symbols 0–9 stay shared.
				if (i == 10)
				{
					this.pSymbols_Free[i] = hydraSymbol.Clone(false);
				}
			}
			// Only the base-array wild is marked, but the object is shared, so the free set's
			// index 0 is the same wild.
			this.pSymbols_Main[0].SetWildBehavior(true, false);
			this.pSymbols_Main[10].SetIsBonusSymbol(true);
			this.pSymbols_Main[10].SetIsScatterSymbol(true);
			this.pSymbols_Main[10].SetRenderBehavior(true, true);
			this.pSymbols_Free[10].SetIsBonusSymbol(true);
			this.pSymbols_Free[10].SetIsScatterSymbol(true);
			this.pSymbols_Free[10].SetRenderBehavior(true, true);
			// Each symbol gets its win animation. Index 10 uses the shift-up scatter animation in
			// both sets, and HandleShowWinningLine replaces it when a scatter line is shown.
			this.pSymbols_Main[1].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_SymbolHits_SymbolAHit_AECompData);
			this.pSymbols_Main[2].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_SymbolHits_SymbolBHit_AECompData);
			this.pSymbols_Main[3].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_SymbolHits_SymbolCHit_AECompData);
			this.pSymbols_Main[4].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_SymbolHits_SymbolDHit_AECompData);
			this.pSymbols_Main[5].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_RoyalHits_SymbolE_AECompData);
			this.pSymbols_Main[6].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_RoyalHits_SymbolF_AECompData);
			this.pSymbols_Main[7].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_RoyalHits_SymbolG_AECompData);
			this.pSymbols_Main[8].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_RoyalHits_SymbolH_AECompData);
			this.pSymbols_Main[9].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_RoyalHits_SymbolI_AECompData);
			this.pSymbols_Main[0].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_SymbolHits_SymbolWildHit_AECompData);
			this.pSymbols_Main[10].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_SymbolScatterAnim_TransmissionShiftUp_AECompData);
			this.pSymbols_Free[10].SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pAEComp_SymbolScatterAnim_TransmissionShiftUp_AECompData);
		}

		public override bool DoesScatterIncludeFeatureBet()
		{
			return true;
		}

		protected override void InitPaylineConfigData()
		{
			this.pPaylineConfigData = new PaylineConfigData(this.pAssetMap_RebelWild.GetTextAssetData("RebelWildPaylineData"));
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// 40 lines are bet plus a feature bet of 10.
			this.m_iPaylinesBetCount = 40L;
			this.m_iNumberOfPaylines = 40;
			this.m_iFeatureBet = 10L;
			// Jagged array of 5 reels by 6 rows, indexed [reel][row] by ConvertWildListToBoolArray
			// and SetupPostSpinVariables.
			this.bArray_SymbolToTurnWild = new bool[5][];
			for (int i = 0; i < this.bArray_SymbolToTurnWild.Length; i++)
			{
				this.bArray_SymbolToTurnWild[i] = new bool[6];
			}
			this.ResetSymbolToTurnWildArray();
			// Both timers are registered with their callbacks here so that Tally can later start
			// them by ID alone.
			this.iTimerID_CalibrateNormalSpins = HydraTime.InitializeTimer(this.iTimerID_CalibrateNormalSpins, new Action(this.CalibrateNormalSpins));
			this.iTimerID_UpdateTransitionOutOfFreeSpinsMode = HydraTime.InitializeTimer(this.iTimerID_UpdateTransitionOutOfFreeSpinsMode, new Action(this.UpdateTransitionOutOfFreeSpinMode));
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			this.pBonus_ReplicatingWilds = new RebelWildReplicatingWildsBonusRound(this, this.pAssetMap_RebelWild);
			this.pBonusInfo_ReplicatingWilds = new BonusInformation();
			// IDs 0–3 are what GetCurrentBonusID yields in InitBonus and UpdateBonus, so they must
			// stay in step with those switches.
			this.pBonusInfo_ReplicatingWilds.iUniqueID = 0;
			this.pBonusInfo_ReplicatingWilds.bNeedToShowTriggeredText = false;
			// The 375 ms triggered pause drops to 0 when insta spins are on.
			this.pBonusInfo_ReplicatingWilds.fTimeToShowTriggered = ((!this.bInstaSpinsEnabled) ? 375f : 0f);
			this.pBonusInfo_ReplicatingWilds.eTaskType = BonusRoundTasks.BONUS;
			this.pBonus_FreeSpins = new RebelWildFreeSpinsRound(this, this.pAssetMap_RebelWild);
			this.pBonusInfo_FreeSpinIntro = new BonusInformation();
			this.pBonusInfo_FreeSpinIntro.iUniqueID = 1;
			this.pBonusInfo_FreeSpinIntro.bNeedToShowTriggeredText = false;
			this.pBonusInfo_FreeSpinIntro.fTimeToShowTriggered = ((!this.bInstaSpinsEnabled) ? 375f : 0f);
			this.pBonusInfo_FreeSpinIntro.eTaskType = BonusRoundTasks.BONUS;
			this.pBonusInfo_FreeSpins = new BonusInformation();
			this.pBonusInfo_FreeSpins.iUniqueID = 2;
			// Free spins show a line made of the trigger scatters, which SetWinningLinesForBonus
			// fills in, and they pay through the payout task queue.
			this.pBonusInfo_FreeSpins.bNeedsToShowPaylineInfo = true;
			this.pBonusInfo_FreeSpins.bNeedToShowTriggeredText = true;
			this.pBonusInfo_FreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			this.pBonusInfo_FreeSpins.m_bUsePayoutTaskQueue = true;
			this.pBonusInfo_FreeSpins.fTimeToShowTriggered = 0f;
			this.pBonusInfo_FreeSpins.fTimeToTransitionOutOf = 0f;
			// Always 8, from GetNumFreeSpins.
			this.pBonusInfo_FreeSpins.iFreeSpinCount = this.GetNumFreeSpins();
			this.pBonusInfo_FreeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.pBonus_PrePayModifier = new RebelWildPrePayModifierBonus(this.pCelebrationManager, this.pAssetMap_RebelWild, this, this.bInstaSpinsEnabled);
			this.pBonusInfo_PrePayModifier = new BonusInformation();
			this.pBonusInfo_PrePayModifier.iUniqueID = 3;
			this.pBonusInfo_PrePayModifier.bNeedToShowTriggeredText = false;
			this.pBonusInfo_PrePayModifier.fTimeToShowTriggered = 0f;
			this.pBonusInfo_PrePayModifier.eTaskType = BonusRoundTasks.BONUS;
			// The tally counter draws with the tally font as an abbreviated money string, clipped
			// to the width of rect 9, where Tally centres it.
			this.pCredit_Accumulator = new CreditAccumulator(new PhantomSprite());
			this.pCredit_Accumulator.SetSprite(this.pAssetMap_RebelWild.TallyFont());
			this.pCredit_Accumulator.SetUsesAbbreviatedMoneyString(true);
			this.pAssetMap_RebelWild.TallyFont().SetDrawWithinWidth(this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(9).w);
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();
			// Set 2 uses the base symbols with the free-spin probabilities (set 1). It is made
			// inactive and hidden below, and it only receives symbols from SetupPostSpinVariables.
			this.InitReelSet(0, this.m_iBetPerLine, this.pSymbols_Main, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), ((HydraPhantomMathModel)this.mathModel).GetReelProbsForSet(0));
			this.InitReelSet(1, this.m_iBetPerLine, this.pSymbols_Free, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), ((HydraPhantomMathModel)this.mathModel).GetReelProbsForSet(1));
			this.InitReelSet(2, this.m_iBetPerLine, this.pSymbols_Main, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), ((HydraPhantomMathModel)this.mathModel).GetReelProbsForSet(1));
			// Starts with the base set shown and the free set hidden.
			this.CalibrateNormalSpins();
			this.pListReelSets.At(2).SetIsActive(false);
			this.pListReelSets.At(2).SetIsVisible(false);
			this.pListReelSets.At(2).SetDoBroadcastLineInfo(false);
			// InitReelSet left pSet on the last set it built (set 2), so it is pointed back at the
			// base set.
			this.pSet = this.pListReelSets.At(0);
		}

		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			// A new set is built on each call. Every set reports reel landings to
			// HandleReelLandedEvent and asks GetMultiplierForPayout for payout multipliers.
			this.pSet = new HydraReelSet();
			HydraPaylineRendererHD hydraPaylineRendererHD = new HydraPaylineRendererHD(this.assetMap_HydraBase.paylineDrawable, null);
			hydraPaylineRendererHD.SetPaylineThickness(9f);
			this.pSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEvent));
			this.pSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
			this.pSet.AttachPaylineRenderer(hydraPaylineRendererHD);
			this.pSet.AttachPaylineShapes(paylines);
			this.pSet.AttachPaylineColors(paylineColors);
			this.pSet.SetReelSetID(reelSetID);
			this.pSet.SetBetPerLine(betPerLine);
			this.pSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			this.pSet.SetUseConstantPaylineCycleRate(false);
			// Five reels per set; each takes its stop weights from reelProbs by reel index and its
			// screen rect from GetRectForReel.
			for (int i = 0; i < 5; i++)
			{
				HydraSlotReel hydraSlotReel = new HydraSlotReel(i, symbols, reelProbs[i], 4, this.GetRectForReel(i));
				hydraSlotReel.SetBounceEnabled(true);
				hydraSlotReel.SetReelStopSound(this.pAssetMap_RebelWild.pSample_Set3_BG_ReelStop);
				hydraSlotReel.SetUseDirectSymbolSizeOption(false);
				this.pSet.Add(hydraSlotReel);
			}
			this.pSet.Init();
			// Broadcasting is on for each new set; InitReelSets and CalibrateReelSet switch it off
			// for inactive sets.
			this.pSet.SetDoBroadcastLineInfo(true);
			this.pListReelSets.Add(this.pSet);
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			this.pSprite_OverTheTopSymbols = new PhantomSprite[5];
			this.pSprite_OverTheTopEffects = new PhantomSprite[5];
			this.spriteFreeSpinReelPlate = this.pAssetMap_RebelWild.GetFreeSpinReelPlateSprite();
			this.spriteReelPlate = this.pAssetMap_RebelWild.GetReelPlateSprite();
			this.pSprite_FreeInfoText = this.pAssetMap_RebelWild.pSprite_FreeInfo;
			this.pSprite_MainInfoText = this.pAssetMap_RebelWild.pSprite_MainInfo;
			this.pSprite_FreeInfoText.SetMidPosition(this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(10).Center());
			this.pSprite_MainInfoText.SetMidPosition(this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(11).Center());
			// The free info text starts hidden so that SwapInfoTexts can flip the pair.
			this.pSprite_FreeInfoText.SetFadeLevel(0f);
			this.pSprite_Sounds = new PhantomSprite();
			this.pList_Shifters = new List<PhantomSprite>();
			this.pList_CarOne = new List<PhantomSprite>();
			this.pList_ReverseShifters = new List<PhantomSprite>();
			this.pList_PreCog = new List<PhantomSprite>();
			this.pList_TallyCountUp = new List<PhantomSprite>();
			this.pList_Accumulator = new List<CreditAccumulator>();
		}

		/// <summary>
		/// Inverts both fades: with main at 1 and free at 0, one call gives main 0 and free 1. Each
		/// calibrate method calls it, so free and normal calibrations must alternate for the right
		/// text to show.
		/// </summary>
		public void SwapInfoTexts()
		{
			this.pSprite_FreeInfoText.SetFadeLevel(1f - this.pSprite_FreeInfoText.GetFadeLevel());
			this.pSprite_MainInfoText.SetFadeLevel(1f - this.pSprite_MainInfoText.GetFadeLevel());
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			this.m_pPaychartObject.SetPayglassDrawRect(new PhantomRect(0f, 0f, 1f, 1f));
			this.m_pPaychartObject.SetPaychartOpenSound(this.assetMap_HydraBase.pSample_ButtonClick);
			// Six paychart pages, taken in order from the asset map.
			for (int i = 0; i < 6; i++)
			{
				this.m_pPaychartObject.AddPaychartPageSprite(this.pAssetMap_RebelWild.GetPayChartPage(i));
			}
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();
			this.pSlotCelebrationManager = new RebelWildCelebrations(this.m_bShowAsCash);
			((RebelWildCelebrations)this.pSlotCelebrationManager).InitAssetsMap(this.pAssetMap_RebelWild, this.pAssetMap_Velranex);
			this.pSlotCelebrationManager.InitBaseSamples(this.pAssetMap_RebelWild.pSample_BangUpArray, null);
			this.pSlotCelebrationManager.InitFreeSpinSamples(this.pAssetMap_RebelWild.pSample_RW_FG_Loop, this.pAssetMap_RebelWild.pSample_RW_FG_CreditSync, this.pAssetMap_RebelWild.pSample_RW_FG_CreditStop);
			// Base-game bangup tiers are the default until free spins end.
			this.SetMainBangups();
		}

		/// <summary>
		/// Bang-up tiers pair a win amount (in bets) with a count-up duration (ms) at the same index.
		/// For example, a win of 10 bets or more counts up over 5646 ms.
		/// </summary>
		private void SetMainBangups()
		{
			float[] winCountupDurations = new float[]
			{
				0f,
				1500f,
				5646f,
				14122f,
				76226f
			};
			int[] winAmounts = new int[]
			{
				0,
				5,
				10,
				25,
				50
			};
			this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmounts, winCountupDurations);
			// The samples are set again because SetFreeBangups replaces them;
			// ResetSpinBasedVariables calls this method to restore base play.
			this.pSlotCelebrationManager.InitBaseSamples(this.pAssetMap_RebelWild.pSample_BangUpArray, null);
			this.pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
		}

		/// <summary>
		/// Free-spin tiers count up over 354 ms at the least and 30000 ms at the most, with special
		/// start and stop sounds.
		/// </summary>
		private void SetFreeBangups()
		{
			float[] winCountupDurations = new float[]
			{
				354f,
				1500f,
				5640f,
				14100f,
				30000f
			};
			int[] winAmounts = new int[]
			{
				0,
				5,
				10,
				25,
				50
			};
			PhantomSample[] startCycleSamples = new PhantomSample[]
			{
				this.pAssetMap_RebelWild.pSample_RW_SpecialBangup
			};
			PhantomSample[] endCycleSamples = new PhantomSample[]
			{
				this.pAssetMap_RebelWild.pSample_RW_FG_CreditStop
			};
			// Tier amounts match the base game, so a win of 25 bets counts up over 14100 ms here
			// against 14122 ms in base play.
			this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmounts, winCountupDurations);
			this.pSlotCelebrationManager.InitBaseSamples(startCycleSamples, endCycleSamples);
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			// Each of the three paychart handlers only plays a click.
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public PhantomRect GetRectForReel(int reelID)
		{
			// Reel 0 takes rect 7, down to reel 3 with rect 4; any other ID, including 4, falls
			// through to rect 3.
			switch (reelID)
			{
			case 0:
				return this.HackRect(this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(7));
			case 1:
				return this.HackRect(this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(6));
			case 2:
				return this.HackRect(this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(5));
			case 3:
				return this.HackRect(this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(4));
			}
			return this.HackRect(this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(3));
		}

		/// <summary>
		/// Returns the rect it was given, via a local.
		/// </summary>
		private PhantomRect HackRect(PhantomRect pRect)
		{
			PhantomRect result = default(PhantomRect);
			result = pRect;
			return result;
		}

		protected override void UpdateGameLayers()
		{
			base.UpdateGameLayers();
			// Updates the sprite that every QueuePlaySound call in this class is queued on.
			this.pSprite_Sounds.Update();
		}

		public override void UpdatePreSymbolLayer()
		{
			base.UpdatePreSymbolLayer();
		}

		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
		}

		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			this.pSprite_MainInfoText.Update();
			this.pSprite_FreeInfoText.Update();
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			this.pSprite_MainInfoText.Draw();
			this.pSprite_FreeInfoText.Draw();
		}

		public override void UpdatePaylineOverlayLayer()
		{
			base.UpdatePaylineOverlayLayer();
			// Sprites from HandleShowWinningLine; a null slot means nothing is drawn for that
			// position.
			PhantomSprite[] array = this.pSprite_OverTheTopSymbols;
			for (int i = 0; i < array.Length; i++)
			{
				PhantomSprite phantomSprite = array[i];
				if (phantomSprite != null)
				{
					phantomSprite.Draw();
				}
			}
			array = this.pSprite_OverTheTopEffects;
			for (int i = 0; i < array.Length; i++)
			{
				PhantomSprite phantomSprite = array[i];
				if (phantomSprite != null)
				{
					phantomSprite.Draw();
				}
			}
			// Shifter, reverse-shifter and car animations advance here and are drawn in
			// RenderPaylineOverlayLayer.
			foreach (PhantomSprite current in this.pList_Shifters)
			{
				current.Update();
			}
			foreach (PhantomSprite current2 in this.pList_ReverseShifters)
			{
				current2.Update();
			}
			foreach (PhantomSprite current3 in this.pList_CarOne)
			{
				current3.Update();
			}
		}

		public override void RenderPaylineOverlayLayer()
		{
			base.RenderPaylineOverlayLayer();
			// Draw order is forward shifters, reverse shifters, the over-the-top symbols and
			// effects, then the car animation, which ends up on top.
			foreach (PhantomSprite current in this.pList_Shifters)
			{
				current.Draw();
			}
			foreach (PhantomSprite current2 in this.pList_ReverseShifters)
			{
				current2.Draw();
			}
			PhantomSprite[] array = this.pSprite_OverTheTopSymbols;
			for (int i = 0; i < array.Length; i++)
			{
				PhantomSprite phantomSprite = array[i];
				if (phantomSprite != null)
				{
					phantomSprite.Draw();
				}
			}
			array = this.pSprite_OverTheTopEffects;
			for (int i = 0; i < array.Length; i++)
			{
				PhantomSprite phantomSprite = array[i];
				if (phantomSprite != null)
				{
					phantomSprite.Draw();
				}
			}
			foreach (PhantomSprite current3 in this.pList_CarOne)
			{
				current3.Draw();
			}
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			// Accumulators tick before the tally sprites that display them.
			foreach (CreditAccumulator current in this.pList_Accumulator)
			{
				current.Update();
			}
			if (this.pBonus_PrePayModifier != null)
			{
				this.pBonus_PrePayModifier.Update();
			}
			foreach (PhantomSprite current2 in this.pList_TallyCountUp)
			{
				current2.Update();
			}
			if (this.pBonus_ReplicatingWilds != null)
			{
				this.pBonus_ReplicatingWilds.Update();
			}
			foreach (PhantomSprite current3 in this.pList_PreCog)
			{
				current3.Update();
			}
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			// The free-spin round is updated here in the render pass as well as drawn.
			if (this.pBonus_FreeSpins != null)
			{
				this.pBonus_FreeSpins.Update();
				this.pBonus_FreeSpins.Draw();
			}
			if (this.pBonus_PrePayModifier != null)
			{
				this.pBonus_PrePayModifier.Draw();
			}
			foreach (PhantomSprite current in this.pList_TallyCountUp)
			{
				current.Draw();
			}
			if (this.pBonus_ReplicatingWilds != null)
			{
				this.pBonus_ReplicatingWilds.Draw();
			}
			foreach (PhantomSprite current2 in this.pList_PreCog)
			{
				current2.Draw();
			}
		}

		/// <summary>
		/// Any wild in rows 1–4 of the given reel flags a replicating-wild spin and starts one car
		/// animation; the early return means a reel with several wilds still adds one car. Only the
		/// reel 2 landing calls this.
		/// </summary>
		public void HandleMiddleReelWilds(int reelSetID, int reelID)
		{
			for (int i = 1; i < 5; i++)
			{
				if (this.pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, i).SymbolIsWild())
				{
					this.bIsReplicatingWildSpin = true;
					this.ReplicatingWildsStageOne();
					return;
				}
			}
		}

		public void ReplicatingWildsStageOne()
		{
			// Each car gets its own clone of the composition; it starts 375 ms from now, with its
			// sound at the same moment.
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite((AnimatingAEComposition)this.pAssetMap_RebelWild.pAEComp_OverSizedSymbolOne_OverSizedSymbolOne_AECompData.Clone(), default(PhantomPoint), 1f);
			phantomSprite.SetMidPosition(0.5f, 0.5f);
			phantomSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 375f);
			this.pSprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 375f, this.pAssetMap_RebelWild.pSample_RW_BG_WildCar1);
			this.pList_CarOne.Add(phantomSprite);
		}

		/// <summary>
		/// Each landing stops the next reel after fReelTime. The scatter chain works like this: a
		/// scatter on reel 1 makes the next gap 875 ms; on reel 2, with one shifter, 1750 ms; on
		/// reel 3, with two shifters, a trigger. For example, scatters on reels 1 and 2 only give
		/// gaps of 875, 1750 and then 150 ms, and reel 4 plays both shifters backwards.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			int num = reelID;
			switch (num)
			{
			case 0:
				break;
			case 1:
				for (int i = 1; i < 5; i++)
				{
					if (this.pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, i).IsBonusSymbol())
					{
						PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_RebelWild.pAEComp_SymbolScatterAnim_TransmissionShiftLeft_AECompData, this.pListReelSets.At(reelSetID).GetSymbolMidPosition(reelID, i), 0f);
						// Makes sure the animation plays forwards before it is queued.
						if (phantomSprite.IsAnimationPlaybackFlipped())
						{
							phantomSprite.FlipAnimationPlayback();
						}
						phantomSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 375f);
						phantomSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 375f, 1f, 0f);
						// Anticipation sounds are skipped during a skill stop, and DoSkillStop
						// stops any already playing.
						if (!this.m_bDoingSkillStop)
						{
							this.pSprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 375f, this.pAssetMap_RebelWild.pSample_RW_BG_Ant1);
						}
						this.fReelTime = 875f;
						this.pList_Shifters.Add(phantomSprite);
						// Leaves the row loop, so each reel adds at most one shifter.
						break;
					}
				}
				break;
			case 2:
				for (int i = 1; i < 5; i++)
				{
					// A scatter here counts only if reel 1 already added a shifter.
					if (this.pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, i).IsBonusSymbol() && this.pList_Shifters.Count > 0)
					{
						PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_RebelWild.pAEComp_SymbolScatterAnim_TransmissionShiftDown_AECompData, this.pListReelSets.At(reelSetID).GetSymbolMidPosition(reelID, i), 0f);
						if (phantomSprite.IsAnimationPlaybackFlipped())
						{
							phantomSprite.FlipAnimationPlayback();
						}
						phantomSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 375f);
						phantomSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 375f, 1f, 0f);
						if (!this.m_bDoingSkillStop)
						{
							this.pSprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 375f, this.pAssetMap_RebelWild.pSample_RW_BG_Ant2);
						}
						this.fReelTime = 1750f;
						this.pList_Shifters.Add(phantomSprite);
						break;
					}
					else
					{
						// Runs for each non-matching row before any match, so the gap stays 150 ms
						// unless a later row matches and sets 1750 ms.
						this.fReelTime = 150f;
					}
				}
				// Runs on every reel 2 landing, whether or not the scatter chain went on.
				this.HandleMiddleReelWilds(reelSetID, reelID);
				break;
			case 3:
				for (int i = 1; i < 5; i++)
				{
					if (this.pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, i).IsBonusSymbol() && this.pList_Shifters.Count > 1)
					{
						PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_RebelWild.pAEComp_SymbolScatterAnim_TransmissionShiftRight_AECompData, this.pListReelSets.At(reelSetID).GetSymbolMidPosition(reelID, i), 0f);
						if (phantomSprite.IsAnimationPlaybackFlipped())
						{
							phantomSprite.FlipAnimationPlayback();
						}
						phantomSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 375f);
						phantomSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 375f, 1f, 0f);
						if (!this.m_bDoingSkillStop)
						{
							this.pSprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 375f, this.pAssetMap_RebelWild.pSample_RW_BG_Ant3);
						}
						this.pList_Shifters.Add(phantomSprite);
						// In free spins a third scatter adds 8 spins and queues modifier level 3
						// instead of a new intro.
						if (this.m_bDoingFreeSpins)
						{
							this.AdjustNumberOfFreeSpins(8, true);
							this.iPrePayModifier = 3;
							this.bPrePayModifier = true;
						}
						else
						{
							this.bShouldFreeSpin = true;
						}
						break;
					}
				}
				// Reset after reel 3 whatever the outcome, so reel 4 always follows after 150 ms.
				this.fReelTime = 150f;
				break;
			case 4:
				// In base play without a trigger the forward shifters are reversed; in free spins
				// they are left as they are.
				if (!this.bShouldFreeSpin && !this.m_bDoingFreeSpins)
				{
					this.ReverseShifters();
				}
				break;
			default:
				break;
			}
			// Reel 4 is the last, so only landings of reels 0–3 schedule a stop.
			if (reelID + 1 < 5)
			{
				this.pListReelSets.At(reelSetID).StopReel(reelID + 1, this.fReelTime);
			}
		}

		/// <summary>
		/// Hides each forward shifter and clears its queue. Unless a skill stop is running, a
		/// flipped copy of the same composition plays at the same spot and starts fading 150 ms
		/// before its end.
		/// </summary>
		public void ReverseShifters()
		{
			foreach (PhantomSprite current in this.pList_Shifters)
			{
				current.ClearActionsQueue();
				current.SetFadeLevel(0f);
				if (!this.m_bDoingSkillStop)
				{
					PhantomSprite phantomSprite = new PhantomSprite();
					phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(current.GetAEComp(), current.GetMidPosition(), 1f);
					phantomSprite.FlipAnimationPlayback();
					phantomSprite.StartAnimation();
					phantomSprite.QueueFade(HydraTime.Time + (phantomSprite.GetAEComp().GetAnimationDuration() - 150f), 1f, 0f, 0f);
					this.pList_ReverseShifters.Add(phantomSprite);
				}
			}
		}

		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();
			this.fReelTime = 150f;
		}

		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			// Emptied at spin start so that the Count checks in HandleReelLandedEvent begin from
			// zero.
			this.pList_Shifters.Clear();
			this.pList_ReverseShifters.Clear();
		}

		public override void InitBonus()
		{
			base.InitBonus();
			// Dispatch on bonus ID: 0 gets the active reel set and the wild map, 1 gets pSet (the
			// base set), 3 gets the modifier level with no delay.
			int currentBonusID = this.GetCurrentBonusID();
			switch (currentBonusID)
			{
			case 0:
				this.pBonus_ReplicatingWilds.Init(this.pListReelSets.At(this.m_bDoingFreeSpins ? 1 : 0), this.bArray_SymbolToTurnWild);
				break;
			case 1:
				this.pBonus_FreeSpins.Init(this.pSet);
				break;
			default:
				if (currentBonusID == 3)
				{
					this.pBonus_PrePayModifier.Init(this.iPrePayModifier, 0f);
					foreach (PhantomSprite current in this.pList_ReverseShifters)
					{
						current.ClearActionsQueue();
						current.SetFadeLevel(0f);
					}
					foreach (PhantomSprite current2 in this.pList_Shifters)
					{
						// Level 3 comes from a free-spin retrigger, where the shifters stay on
						// screen; the other levels hide them.
						if (this.iPrePayModifier != 3)
						{
							current2.ClearActionsQueue();
							current2.SetFadeLevel(0f);
						}
					}
				}
				break;
			}
		}

		private void AddPrePayModifier(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddBonusToQueue(this.pBonusInfo_PrePayModifier, theQueue);
		}

		protected void AddReplicatingWildBonusRound(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddBonusToQueue(this.pBonusInfo_ReplicatingWilds, theQueue);
		}

		protected void AddFreeSpinBonusRound(PhantomArrayList<BonusInformation> theQueue)
		{
			// The intro (ID 1) goes in first, then the rounds (ID 2), whose trigger line lists
			// every scatter (index 10) on set 0.
			base.AddBonusToQueue(this.pBonusInfo_FreeSpinIntro, theQueue);
			this.SetWinningLinesForBonus(this.pBonusInfo_FreeSpins, 0, 10);
			this.SetFreeSpinWinOffset();
			base.AddBonusToQueue(this.pBonusInfo_FreeSpins, theQueue);
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Rounds are added in this order: replicating wilds, free spins, then the modifier.
			base.AddPrePayBonusRoundsToQueue(theQueue);
			if (this.bIsReplicatingWildSpin)
			{
				this.AddReplicatingWildBonusRound(theQueue);
			}
			if (this.bShouldFreeSpin)
			{
				this.AddFreeSpinBonusRound(theQueue);
			}
			if (this.bPrePayModifier)
			{
				this.AddPrePayModifier(theQueue);
			}
		}

		public override void UpdateBonus()
		{
			// During bonuses the game layers are rendered and updated from here, since
			// UpdateGameState calls only UpdateBonus in the bonus render state.
			this.RenderGameLayers();
			this.UpdateGameLayers();
			base.UpdateBonus();
			// The intro moves on once it is idle and a mouse button is down or insta spins are on.
			if (this.GetCurrentBonusID() == 1 && (PhantomUtil.IsMouseButtonDown() || this.bInstaSpinsEnabled) && this.pBonus_FreeSpins.IsIdle())
			{
				this.CheckPayoutStatus();
			}
			if (this.GetCurrentBonusID() == 2 && !this.pBonus_FreeSpins.OutroPlayed())
			{
				this.pBonus_FreeSpins.RedButtonPressed();
				// Free-spin music starts 2830 ms later, or at once with insta spins.
				HydraTime.StartTimer((!this.bInstaSpinsEnabled) ? 2830f : 0f, false, -1, new Action(this.pSlotCelebrationManager.StartFreeSpinMusic));
			}
			// The wild and modifier flags are cleared only here, when their rounds finish, not in
			// ResetSpinBasedVariables.
			if (this.GetCurrentBonusID() == 0 && this.pBonus_ReplicatingWilds.IsFinished())
			{
				this.CheckPayoutStatus();
				this.bIsReplicatingWildSpin = false;
			}
			if (this.GetCurrentBonusID() == 3 && this.pBonus_PrePayModifier.IsFinished())
			{
				this.CheckPayoutStatus();
				this.bPrePayModifier = false;
				this.iPrePayModifier = -1;
			}
		}

		public override void SetupPostSpinVariables()
		{
			// Fills set 2 with the active grid plus the flagged wilds and totals its line wins to
			// decide on a pre-cog.
			int num = -1;
			base.SetupPostSpinVariables();
			List<SlotSymbolPosition> listOfWildFeaturePostions = ((RebelWildMathModel)this.mathModel).GetListOfWildFeaturePostions(this.m_bDoingFreeSpins);
			// The wild map is loaded only when reel 2 shows a wild in rows 1–4; otherwise the
			// array stays cleared and set 2 mirrors the active set.
			if (this.CanTriggerReplicatingWilds())
			{
				this.ConvertWildListToBoolArray(listOfWildFeaturePostions);
			}
			// Copies rows 0–4 of each reel into set 2, writing symbol 0 (the wild) at each flagged
			// position.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					num = this.pListReelSets.At(this.m_bDoingFreeSpins ? 1 : 0).GetHydraSymbolImage(i, j).GetIndex();
					this.pListReelSets.At(2).SetSymbolType(i, j, this.bArray_SymbolToTurnWild[i][j] ? 0 : num);
				}
			}
			PhantomArrayList<WinningLineInfo> dummyPaylines = this.pListReelSets.At(2).GetDummyPaylines(this.GetTotalBetAmount(true), this.m_iBetPerLine, this.m_bDoingFreeSpins);
			long num2 = 0L;
			for (int k = 0; k < dummyPaylines.Size(); k++)
			{
				num2 += dummyPaylines.At(k).creditsWon;
			}
			this.bDoingPreCog = false;
			// Example: total bet 40 and dummy lines summing 600 credits; 600 is at least 400
			// (10x), so the pre-cog runs. The first reel is held fFirstReelSpinDuration plus 3000
			// ms, and the transition starts 500 ms after the usual first-reel time.
			if (num2 >= this.GetTotalBetAmount(true) * 10L)
			{
				this.bDoingPreCog = true;
				this.pListReelSets.At(this.m_bDoingFreeSpins ? 1 : 0).StopReel(0, this.fFirstReelSpinDuration + 3000f);
				if (!this.bInstaSpinsEnabled)
				{
					this.LaunchPreCog(HydraTime.Time + this.fFirstReelSpinDuration + 500f);
				}
				// The modifier is chosen only in base play; in free spins the transition plays but
				// no modifier is queued here.
				if (!this.m_bDoingFreeSpins)
				{
					this.DoPrePayModifier(num2);
				}
			}
		}

		/// <summary>
		/// With total bet 40, 600 is below 1000 (25x), giving level 1, while 1200 gives level 2. It
		/// is called only once the win has reached 10x.
		/// </summary>
		private void DoPrePayModifier(long winAmount)
		{
			if (winAmount < this.GetTotalBetAmount(true) * 25L)
			{
				this.iPrePayModifier = 1;
				this.bPrePayModifier = true;
			}
			else
			{
				this.iPrePayModifier = 2;
				this.bPrePayModifier = true;
			}
		}

		/// <summary>
		/// Queues the right-hand transition and both smoke sprites at fTime. The smoke fades over
		/// 1000 ms from 2650 ms later, and its particles and animation stop 3650 ms after fTime.
		/// The smoke sprites belong to the asset map, so they are cleared and stopped first so that
		/// no earlier queued actions remain.
		/// </summary>
		public void LaunchPreCog(float fTime)
		{
			PhantomSprite phantomSprite = new PhantomSprite();
			phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_RebelWild.pAEComp_Transitions_TransRight_AECompData, default(PhantomPoint), 1f);
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeOne.ClearActionsQueue();
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeTwo.ClearActionsQueue();
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeOne.StopAnimation();
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeTwo.StopAnimation();
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeOne.GetNewPhantomParticleSystem().KillAll();
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeTwo.GetNewPhantomParticleSystem().KillAll();
			phantomSprite.SetMidPosition(0.5f, 0.5f);
			phantomSprite.QueueStartAnimation(fTime);
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeOne.SetFadeLevel(1f);
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeTwo.SetFadeLevel(1f);
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeOne.QueueStartAnimation(fTime);
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeTwo.QueueStartAnimation(fTime);
			this.pSprite_Sounds.QueuePlaySound(fTime, this.pAssetMap_RebelWild.pSample_RW_BG_PreCog);
			fTime += 2650f;
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeOne.QueueFade(fTime, 0f, 1000f);
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeTwo.QueueFade(fTime, 0f, 1000f);
			fTime += 1000f;
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeOne.QueueKillParticles(fTime);
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeTwo.QueueKillParticles(fTime);
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeOne.QueueStopAnimation(fTime);
			this.pAssetMap_RebelWild.pSprite_TransitionRightSmokeTwo.QueueStopAnimation(fTime);
			this.pList_PreCog.Add(phantomSprite);
		}

		/// <summary>
		/// Stops each pre-cog sprite but leaves it in pList_PreCog.
		/// </summary>
		public void ClearPreCog()
		{
			foreach (PhantomSprite current in this.pList_PreCog)
			{
				current.StopAnimation();
				current.ClearActionsQueue();
			}
		}

		/// <summary>
		/// Looks for symbol index 0 in rows 1–4 of reel 2 on the active set.
		/// </summary>
		public bool CanTriggerReplicatingWilds()
		{
			bool result = false;
			HydraReelSet hydraReelSet = this.pListReelSets.At(this.m_bDoingFreeSpins ? 1 : 0);
			for (int i = 1; !result && i < 5; i++)
			{
				if (hydraReelSet.GetHydraSymbolImage(2, i).GetIndex() == 0)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Only sets flags; clearing is left to ResetSymbolToTurnWildArray. A reel or row outside 5
		/// by 6 would index past the array.
		/// </summary>
		public void ConvertWildListToBoolArray(List<SlotSymbolPosition> pList)
		{
			foreach (SlotSymbolPosition current in pList)
			{
				this.bArray_SymbolToTurnWild[current.reel][current.row] = true;
			}
		}

		public void ResetSymbolToTurnWildArray()
		{
			for (int i = 0; i < this.bArray_SymbolToTurnWild.Length; i++)
			{
				for (int j = 0; j < this.bArray_SymbolToTurnWild[i].Length; j++)
				{
					this.bArray_SymbolToTurnWild[i][j] = false;
				}
			}
		}

		protected override void ResetSpinBasedVariables()
		{
			// Base bangups are restored before the base reset when not in free spins. Fresh
			// over-the-top arrays and a new tally list drop the previous spin's sprites.
			if (!this.m_bDoingFreeSpins)
			{
				this.SetMainBangups();
			}
			base.ResetSpinBasedVariables();
			this.pSprite_OverTheTopSymbols = new PhantomSprite[5];
			this.pSprite_OverTheTopEffects = new PhantomSprite[5];
			this.pList_TallyCountUp = new List<PhantomSprite>();
			this.ResetSymbolToTurnWildArray();
			this.bShouldFreeSpin = false;
			this.iPrePayModifier = -1;
		}

		private int GetNumFreeSpins()
		{
			// The retrigger on reel 3 also adds 8, but passes the number directly.
			return 8;
		}

		/// <summary>
		/// Hides the over-the-top sprites left from base wins, shows the free set and randomizes
		/// its reels.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			this.SwapInfoTexts();
			// Both arrays are always created together with five entries, so one index covers both.
			for (int i = 0; this.pSprite_OverTheTopSymbols != null && i < this.pSprite_OverTheTopSymbols.Length; i++)
			{
				if (this.pSprite_OverTheTopSymbols[i] != null)
				{
					this.pSprite_OverTheTopSymbols[i].SetFadeLevel(0f);
				}
				if (this.pSprite_OverTheTopEffects[i] != null)
				{
					this.pSprite_OverTheTopEffects[i].SetFadeLevel(0f);
				}
			}
			this.CalibrateReelSet(this.pListReelSets.At(0), false);
			this.CalibrateReelSet(this.pListReelSets.At(1), true);
			this.pListReelSets.At(1).RandomizeReels();
		}

		/// <summary>
		/// Also the registered callback of iTimerID_CalibrateNormalSpins, which Tally starts a
		/// quarter of the way through the exit.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			this.SwapInfoTexts();
			for (int i = 0; this.pSprite_OverTheTopSymbols != null && i < this.pSprite_OverTheTopSymbols.Length; i++)
			{
				if (this.pSprite_OverTheTopSymbols[i] != null)
				{
					this.pSprite_OverTheTopSymbols[i].SetFadeLevel(0f);
				}
				if (this.pSprite_OverTheTopEffects[i] != null)
				{
					this.pSprite_OverTheTopEffects[i].SetFadeLevel(0f);
				}
			}
			this.CalibrateReelSet(this.pListReelSets.At(0), true);
			this.CalibrateReelSet(this.pListReelSets.At(1), false);
		}

		private void CalibrateReelSet(HydraReelSet reelSet, bool isActive)
		{
			reelSet.SetIsActive(isActive);
			reelSet.SetIsVisible(isActive);
			reelSet.SetDoBroadcastLineInfo(isActive);
		}

		public override void SpinActiveReels()
		{
			this.pList_Accumulator.Clear();
			// The first reel spins 5000 ms in free spins, except when a retrigger (level 3) is
			// pending or the outro has played; otherwise it spins 500 ms. A pre-cog adds 3000 ms
			// to this for reel 0.
			if (this.m_bDoingFreeSpins && this.iPrePayModifier != 3 && !this.pBonus_FreeSpins.OutroPlayed())
			{
				this.fFirstReelSpinDuration = 5000f;
			}
			else
			{
				this.fFirstReelSpinDuration = 500f;
			}
			base.SpinActiveReels();
		}

		/// <summary>
		/// Scans visible rows 1 to the reel's visible row count on every reel of the given set for
		/// iImageIndex. Each match becomes a symbol of interest, the last match is kept as the
		/// winning symbol, and winningSymbolCount is the number of matches.
		/// </summary>
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery, int iImageIndex)
		{
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			HydraSymbol hydraSymbol = null;
			int num = iSetIDToQuery;
			for (int i = 0; i < this.pListReelSets.At(num).GetNumberOfReels(); i++)
			{
				for (int j = 1; j < this.pListReelSets.At(num).GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					hydraSymbol = this.pListReelSets.At(num).GetHydraSymbolImage(i, j);
					if (hydraSymbol.GetIndex() == iImageIndex)
					{
						pBonusInfo.line.AddSymbolOfInterest(i, j);
						pBonusInfo.line.SetWinningHydraSymbol(hydraSymbol);
						phantomArrayList.Add(hydraSymbol);
					}
				}
			}
			pBonusInfo.line.winningSymbolCount = phantomArrayList.Size();
			pBonusInfo.line.SetSymbolsInPayline(phantomArrayList);
			pBonusInfo.line.iReelSet = num;
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				this.pListReelSets.At(num).AddWinningLine(pBonusInfo.line);
			}
		}

		/// <summary>
		/// Set 1 while free spins run, otherwise set 0, like the inline choices elsewhere.
		/// </summary>
		protected int GetAppropriateReelSet()
		{
			if (this.m_bDoingFreeSpins)
			{
				return 1;
			}
			return 0;
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// Three per-set tables holding one stop value per reel for the free-spin cheat; only
			// the first two are filled.
			int[][][] array = new int[3][][];
			array[0] = new int[5][];
			array[1] = new int[5][];
			array[0][0] = new int[1];
			array[0][1] = new int[1];
			array[0][2] = new int[1];
			array[0][3] = new int[1];
			array[0][4] = new int[1];
			array[1][0] = new int[1];
			array[1][1] = new int[1];
			array[1][2] = new int[1];
			array[1][3] = new int[1];
			array[1][4] = new int[1];
			array[0][0][0] = 7;
			array[0][1][0] = 130;
			array[0][2][0] = 137;
			array[0][3][0] = 2;
			array[0][4][0] = 4;
			array[1][0][0] = 19;
			array[1][1][0] = 15;
			array[1][2][0] = 10;
			array[1][3][0] = 17;
			array[1][4][0] = 34;
			this.pCheatWindow.ActivateFreeSpinCheat(array);
			this.pCheatWindow.AddCustomCheat("Stacked Wilds", new HydraPhantomButton.HandleButtonEvent(this.CheatStackedWilds), false);
			this.pCheatWindow.AddCustomCheat("Big/Huge Wins", new HydraPhantomButton.HandleButtonEvent(this.CheatBigWins), false);
			this.pCheatWindow.AddCustomCheat("Big/Huge Wins In FS", new HydraPhantomButton.HandleButtonEvent(this.CheatBigWinsInBonus), true);
		}

		private void CheatStackedWilds(ButtonEvent e)
		{
			// Ignored during free spins or free-spin testing.
			if (this.m_bDoingFreeSpins || this.bTestFreeSpins)
			{
				return;
			}
			int[][] array = new int[5][];
			array[0] = new int[1];
			array[1] = new int[1];
			array[2] = new int[1];
			array[3] = new int[1];
			array[4] = new int[1];
			HydraReelSet hydraReelSet = this.pListReelSets.At(this.GetAppropriateReelSet());
			array[0][0] = 2;
			array[1][0] = 4;
			array[2][0] = 148;
			array[3][0] = 2;
			array[4][0] = 4;
			// Positions are applied to each reel directly and again through CheatAllReels.
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReelSet.GetReel(i).SetReelPosition(array[i][0]);
			}
			this.pListReelSets.At(this.GetAppropriateReelSet()).CheatAllReels(array);
			this.pListReelSets.At(this.GetAppropriateReelSet()).SetReelsToCheat();
		}

		private void CheatBigWins(ButtonEvent e)
		{
			if (this.m_bDoingFreeSpins || this.bTestFreeSpins)
			{
				return;
			}
			int[][] array = new int[5][];
			array[0] = new int[1];
			array[1] = new int[1];
			array[2] = new int[1];
			array[3] = new int[1];
			array[4] = new int[1];
			HydraReelSet hydraReelSet = this.pListReelSets.At(this.GetAppropriateReelSet());
			array[0][0] = 59;
			array[1][0] = 34;
			array[2][0] = 72;
			array[3][0] = 68;
			array[4][0] = 70;
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReelSet.GetReel(i).SetReelPosition(array[i][0]);
			}
			this.pListReelSets.At(this.GetAppropriateReelSet()).CheatAllReels(array);
			this.pListReelSets.At(this.GetAppropriateReelSet()).SetReelsToCheat();
		}

		private void CheatBigWinsInBonus(ButtonEvent e)
		{
			// No free-spin guard here; positions go to set 1's reels, while CheatAllReels targets
			// whichever set is active.
			int[][] array = new int[5][];
			array[0] = new int[1];
			array[1] = new int[1];
			array[2] = new int[1];
			array[3] = new int[1];
			array[4] = new int[1];
			HydraReelSet hydraReelSet = this.pListReelSets.At(1);
			array[0][0] = 50;
			array[1][0] = 57;
			array[2][0] = 114;
			array[3][0] = 45;
			array[4][0] = 27;
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReelSet.GetReel(i).SetReelPosition(array[i][0]);
			}
			this.pListReelSets.At(this.GetAppropriateReelSet()).CheatAllReels(array);
			this.pListReelSets.At(this.GetAppropriateReelSet()).SetReelsToCheat();
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			// Each shown line replaces the previous line's over-the-top arrays. If the line holds
			// scatters, each one plays the shifter animation for its position in the line;
			// otherwise every symbol gets a copy of its tile map and its first win animation drawn
			// on top.
			base.HandleShowWinningLine(e);
			SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
			WinningLineInfo winningLineInfo = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);
			// Any line shown in base play stops the free-spin music.
			if (!this.m_bDoingFreeSpins)
			{
				this.pSlotCelebrationManager.StopFreeSpinMusic(0f);
			}
			int num = 0;
			this.pSprite_OverTheTopSymbols = new PhantomSprite[5];
			this.pSprite_OverTheTopEffects = new PhantomSprite[5];
			for (int i = 0; i < winningLineInfo.winningSymbolCount; i++)
			{
				int index = winningLineInfo.GetSymbolsInPayline().At(i).GetIndex();
				if (index == 10)
				{
					num++;
					HydraSymbol hydraSymbol = winningLineInfo.GetSymbolsInPayline().At(i);
					hydraSymbol.ClearListOfAECompsAsSymbolsAnimations();
					// The animation index is the symbol's position within the line, not its reel.
					hydraSymbol.SetAECompAsSymbolAnimation(this.pAssetMap_RebelWild.pArray_ShifterAEComps[i]);
					hydraSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
					this.pAssetMap_RebelWild.pArray_ShifterSprites[i].StartAnimation();
				}
			}
			if (num == 0)
			{
				// One entry per line position, up to the five slots the arrays hold.
				for (int i = 0; i < winningLineInfo.winningSymbolCount; i++)
				{
					HydraSymbol hydraSymbol = winningLineInfo.GetSymbolsInPayline().At(i);
					PhantomSprite phantomSprite = new PhantomSprite();
					PhantomSprite phantomSprite2 = new PhantomSprite();
					phantomSprite.CreateFromAnimatingTileMap(hydraSymbol.GetAnimatingTileMap());
					this.pSprite_OverTheTopSymbols[i] = phantomSprite;
					phantomSprite.StartAnimation();
					phantomSprite.SetMidPosition(hydraSymbol.GetMidPosition());
					phantomSprite2 = hydraSymbol.GetAECompSymbolAnimations().At(0);
					phantomSprite2.ClearActionsQueue();
					phantomSprite2.SetFadeLevel(1f);
					phantomSprite2.StartAnimation();
					phantomSprite2.SetMidPosition(hydraSymbol.GetMidPosition());
					this.pSprite_OverTheTopEffects[i] = phantomSprite2;
				}
			}
		}

		public override void TransitionOutOfFreeSpins()
		{
			// Tally starts the timers that finish the exit. The reel plate fade and the state
			// timer use 1200 and 1400 ms plus the transition length.
			this.m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
			this.ResetFreeSpinSpecificVariables();
			this.EndPaylineCycling();
			this.ClearWinningLines();
			this.Tally();
			this.FadeBackToBaseReelPlate(1200f + this.pAssetMap_RebelWild.pAEComp_Transitions_TransRight_AECompData.GetAnimationDuration());
			this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS() + 1400f + this.pAssetMap_RebelWild.pAEComp_Transitions_TransRight_AECompData.GetAnimationDuration();
			if (SlotGame.CONFIG_AntiCheatEnabled)
			{
				this.valueTracker.RemoveTrackedValue(this.freeSpinsTrackerHandle);
			}
			this.pBonus_FreeSpins.FreeSpinsCleanUp();
		}

		/// <summary>
		/// With insta spins off, and t as now: the count-up starts at t+1700 and runs 4000 ms, and
		/// the pre-cog starts at t+7200. With D the transition length, the tally fades out at
		/// t+6950+D. The end then falls at t+12150+D when the total reached 10x, or at t+8450+D
		/// otherwise.
		/// </summary>
		public void Tally()
		{
			this.pList_Shifters.Clear();
			this.pList_ReverseShifters.Clear();
			this.SetFreeBangups();
			this.pSlotCelebrationManager.StopFreeSpinMusic(0f);
			this.pAssetMap_RebelWild.pSample_RW_FG_TransOut.Play();
			this.pSprite_Tally = new PhantomSprite();
			float num = 1700f;
			float num2 = HydraTime.Time;
			if (!this.bInstaSpinsEnabled)
			{
				float num3 = 4000f;
				float num4 = 1500f;
				float num5 = 2500f;
				this.pSprite_Sounds.QueuePlaySound(num2, this.pAssetMap_RebelWild.pSample_RW_FG_TransOut);
				this.pSprite_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_RebelWild.pAEComp_TallyScreen_TallyScreen_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
				this.pSprite_Tally.StartAnimation();
				this.pCredit_Accumulator.Reset();
				this.pCredit_Accumulator.Add(this.pSlotCelebrationManager.GetCurrentValue(), num3, num2 + num);
				this.pList_Accumulator.Add(this.pCredit_Accumulator);
				this.pAssetMap_RebelWild.TallyFont().SetText("0");
				this.pAssetMap_RebelWild.TallyFont().QueueFade(num2 + num, 0f, 1f, 250f);
				this.pAssetMap_RebelWild.TallyFont().SetMidPosition(this.pAssetMap_RebelWild.pCoordLoader_RebelWild.GetRect(9).Center());
				// 1700 + 4000 + 1500 puts the pre-cog 1500 ms after the count-up ends.
				num2 += num + num3 + num4;
				this.LaunchPreCog(num2);
				num2 += this.pAssetMap_RebelWild.pAEComp_Transitions_TransRight_AECompData.GetAnimationDuration() - 250f;
				this.pSprite_Tally.QueueFade(num2, 1f, 0f, 250f);
				this.pAssetMap_RebelWild.TallyFont().QueueFade(num2, 1f, 0f, 250f);
				this.pList_TallyCountUp.Add(this.pSprite_Tally);
				this.pList_TallyCountUp.Add(this.pAssetMap_RebelWild.TallyFont());
				// Levels as in DoPrePayModifier but from the free-spin total, 25x for level 2 and
				// 10x for level 1; the delay passed is relative to now.
				if (this.pSlotCelebrationManager.GetCurrentValue() >= this.GetTotalBetAmount(true) * 10L)
				{
					num2 += num5;
					if (this.pSlotCelebrationManager.GetCurrentValue() >= this.GetTotalBetAmount(true) * 25L)
					{
						this.pBonus_PrePayModifier.Init(2, num2 - HydraTime.Time);
					}
					else
					{
						this.pBonus_PrePayModifier.Init(1, num2 - HydraTime.Time);
					}
					num2 += 2700f;
				}
				else
				{
					num2 += 1500f;
				}
			}
			// Normal calibration fires at a quarter of the total delay and the transition update
			// at the full delay; both fire at once with insta spins. Passing null keeps the
			// callback registered in InitPreAssetVariables.
			HydraTime.StartTimer((!this.bInstaSpinsEnabled) ? ((num2 - HydraTime.Time) * 0.25f) : 0f, false, this.iTimerID_CalibrateNormalSpins, null);
			HydraTime.StartTimer((!this.bInstaSpinsEnabled) ? (num2 - HydraTime.Time) : 0f, false, this.iTimerID_UpdateTransitionOutOfFreeSpinsMode, new Action(this.UpdateTransitionOutOfFreeSpinMode));
		}

		public override PhantomSample GetIntroMusic()
		{
			return this.pAssetMap_RebelWild.pSample_RW_GameIntro;
		}

		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			// Ends free spins: broadcasts the free-spin total, clears lines and the celebration
			// total, then checks the payout.
			this.m_bDoingFreeSpins = false;
			this.AdjustFreeSpinStats();
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(this.m_i64FreeSpinWinAmount, this.m_eCurrentDenomination, this.bDreamWorld, this.m_iLastFreeSpinsID));
			this.ClearWinningLines();
			this.pSlotCelebrationManager.ResetWinAmount();
			this.m_bPaidOutThisSpin = false;
			this.CheckPayoutStatus();
		}

		public override void UpdateGameState()
		{
			// TRANSITION_OUT_OF_FREE_SPINS has no case, so that exit moves on only through the
			// timers Tally starts; other unlisted states do nothing here.
			switch (this.m_eGameState)
			{
			case GameStates.INSERTING_MONEY:
				break;
			case GameStates.PLACING_BETS:
				this.UpdatePlacingBetsState();
				break;
			case GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED:
				this.UpdateFinishFreeSpinsTriggeredState();
				break;
			case GameStates.SHOWING_PAYOUTS:
				this.UpdatePayingOutState();
				break;
			case GameStates.SPINNING_REELS:
				this.UpdateSpinningReelsState();
				break;
			case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
				this.UpdateFreeSpinsTriggeredState();
				break;
			case GameStates.TRANSITION_OUT_OF_BONUS:
				this.UpdateTransitionOutOfBonusRound();
				break;
			case GameStates.SHOWING_BONUS_TRIGGERED:
				this.UpdateBonusTriggeredState();
				break;
			}
			switch (this.m_eRenderState)
			{
			case RenderStates.SHOWING_REELS:
				this.UpdateGameLayers();
				break;
			case RenderStates.SHOWING_PAYCHARTS:
				this.UpdateGameLayers();
				this.UpdatePaycharts();
				break;
			case RenderStates.SHOWING_BONUS:
				this.UpdateBonus();
				break;
			}
		}

		public override void DoSkillStop()
		{
			// Anticipation sounds always stop; the base skill stop is skipped while a pre-cog is
			// running.
			this.pAssetMap_RebelWild.pSample_RW_BG_Ant1.Stop();
			this.pAssetMap_RebelWild.pSample_RW_BG_Ant2.Stop();
			this.pAssetMap_RebelWild.pSample_RW_BG_Ant3.Stop();
			if (!this.bDoingPreCog)
			{
				base.DoSkillStop();
			}
		}
	}
}
