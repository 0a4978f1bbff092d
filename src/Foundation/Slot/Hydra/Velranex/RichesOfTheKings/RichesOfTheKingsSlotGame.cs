/*
 * Runs a five-reel, 50-line slot game with three reel sets: set 0 for base spins, and sets 1 and 2
 * for free spins, where symbol 1 or symbol 2 also acts as a wild. After a spin,
 * SetupPostSpinVariables stops reel 0 and counts the heads symbols. Each landed reel then makes
 * HandleReelLandedEvent play its sounds and stop the next reel. AddPrePayBonusRoundsToQueue and
 * AddPostPayBonusRoundsToQueue queue BonusInformation entries with IDs 0 to 8, which InitBonus and
 * UpdateBonus dispatch on; each bonus ends by calling CheckPayoutStatus, mostly once
 * pSprite_DummyForBonuses finishes its queued actions. ppp_WinningPrize, iFreeSpinsType and
 * bDidPickSymbolA carry the pick result from queueing through the pickem, the transitions and the
 * choice of reel set.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Geometric;
using RENNOTIA.Foundation.Serialization;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings
{
    public class RichesOfTheKingsSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Used both as the delay between consecutive reel stops in HandleReelLandedEvent and as
        /// the fade time for the spin sound and free-spin music.
        /// </summary>
        private const float fStandard_FadeDuration = 250f;
        private const float fStandard_InstaFade = 0f;

        /// <summary>
        /// Every asset, sample, coordinate and math loader in this game is read through this map,
        /// so it must exist before InitMathModel, InitSymbolLists and the sprite setup run.
        /// </summary>
        private RichesOfTheKingsAssetMap assetMap_RichesOfTheKings;
        /// <summary>
        /// Replaced by a new list from the math model each time a pickem is queued; InitPickem
        /// hands the current list to the media controller.
        /// </summary>
        private PhantomPickemPrizeList ppp_PickemPrizes;
        /// <summary>
        /// The first prize drawn from ppp_PickemPrizes when a pickem is queued. Types 0 and 1 set
        /// the bonus credit amount in InitPickem, and type 2 selects free-spin reel set 1. It is
        /// cleared on each spin reset and when bonus 8 starts.
        /// </summary>
        private PhantomPickemPrize ppp_WinningPrize;
        private HydraPickemBonus pb_Pickem;
        private IPickemBonusMediaController mc_Pickem;
        /// <summary>
        /// One shared instance with bonus ID 0, the big-win delay. It is queued after base-game
        /// wins and pushed to the front of the task queue after large free-spin totals.
        /// </summary>
        private BonusInformation delayBonus;

        private PhantomSprite pSprite_BigWinIntro;
        private PhantomSprite[] pSprites_ScatterPickems;

        private PhantomSprite pSprite_TransitionPopUp;
        private PhantomSprite pSprite_RetriggerPopUp;
        private PhantomSprite pSprite_TransitionFlash;
        private PhantomSprite pSprite_TransitionFlashReverse;
        private PhantomSprite pSprite_TallyText;

        private List<PhantomSprite> listSprites_PaylineParticles;
        private PhantomSample pSample_BaseReelSpin;
        /// <summary>
        /// Set by HaveBonusPickemConditionsBeenMet after each spin and read by
        /// AddPrePayBonusRoundsToQueue to queue bonus 3.
        /// </summary>
        private bool bTriggerBonusSymbolPickem;
        /// <summary>
        /// Set when three scatters land during free spins; it stops AddPostPayBonusRoundsToQueue
        /// from queueing the exit transition on that spin.
        /// </summary>
        private bool bRetriggered;
        /// <summary>
        /// True when the pick chose prize type 2; GetAppropriateReelSetID then returns set 1 during
        /// free spins, otherwise set 2.
        /// </summary>
        private bool bDidPickSymbolA;
        /// <summary>
        /// Multiplier of the total bet: a win of at least longBigWinThreshold times bet per line
        /// times the number of paylines counts as a big win.
        /// </summary>
        private long longBigWinThreshold;
        /// <summary>
        /// Timer created with CheckPayoutStatus as its callback, so when it fires it ends the
        /// big-win delay bonus.
        /// </summary>
        private int iTimer_BigWinRockets;
        /// <summary>
        /// Free-spin bonus ID taken from the pick (prize type minus 1); it is held during free
        /// spins and reset to 0 otherwise.
        /// </summary>
        private int iFreeSpinsType;

        /// <summary>
        /// Hit areas for the current pickem, one per reel that holds the target symbol; rebuilt by
        /// SetupSymbolPickemRects.
        /// </summary>
        protected List<PhantomRect> pListRects_SymbolPickem = new List<PhantomRect>();
        /// <summary>
        /// Never drawn. Its queued dummy actions act as timers, and the Update methods poll
        /// ActionsComplete to end the retrigger and transition bonuses.
        /// </summary>
        private PhantomSprite pSprite_DummyForBonuses = new PhantomSprite();
        private PhantomSprite pSprite_PaylineText = new PhantomSprite();
        /// <summary>
        /// Indexed by symbol ID 0 to 11 and filled by InitSymbolLists. The three arrays back reel
        /// sets 0, 1 and 2.
        /// </summary>
        public HydraSymbol[] pSymbols_Main = new HydraSymbol[12];
        public HydraSymbol[] pSymbols_Free_A_Wild = new HydraSymbol[12];
        public HydraSymbol[] pSymbols_Free_B_Wild = new HydraSymbol[12];

        public RichesOfTheKingsSlotGame()
            : base()
        {
        }

        public override string GetSlotName() { return "Riches Of The Kings"; }

        public override PhantomSample GetIntroMusic() { return assetMap_RichesOfTheKings.pSample_ROTK_GameIntro; }

        #region Initialization

        /// Sets up the big win timer and the 50 bet lines.
        public override void InitPreAssetVariables()
        {
            // The base pass runs first so that the payline and bonus values set below override
            // whatever it set.
            base.InitPreAssetVariables();

            // A duration of -1 leaves the timer unarmed; InitBonus starts it with 2000 ms when
            // bonus 0 begins.
            iTimer_BigWinRockets = HydraTime.InitializeTimer(-1, CheckPayoutStatus);
            // Threshold of 25 times the total bet; with 1 credit per line on 50 lines a win of
            // 1250 or more is a big win.
            longBigWinThreshold = 25;

            m_iNumberOfPaylines = 50;
            // All 50 lines are always bet, so the total bet is m_iBetPerLine multiplied by 50.
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            // Bonus ID 0 is the big-win delay; InitBonus and UpdateBonus treat case 0 as the
            // big-win celebration.
            delayBonus = new BonusInformation();
            delayBonus.fTimeToShowTriggered = 0f;
            delayBonus.eTaskType = BonusRoundTasks.BONUS;
            delayBonus.iUniqueID = 0;
        }

        /// This method initializes the map for this game's relevant assets.
        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();

            // Returned as-is by GetPaylineCycleInterval.
            m_fPaylineCycleRate = 1500f;

            // Built after the base maps so that it can share the atlas; registering it with
            // assetMapManager lets the manager handle it with the other maps.
            assetMap_RichesOfTheKings = new RichesOfTheKingsAssetMap(atlas);
            assetMapManager.Add(assetMap_RichesOfTheKings);
        }

        /// This method initializes the math model for this game.
        public override void InitMathModel()
        {
            base.InitMathModel();
            // The reel strips and prize lists below come from this model cast to
            // RichesOfTheKingsMathModel, so replacing it with another type breaks those casts.
            mathModel = new RichesOfTheKingsMathModel();
            // Needs assetMap_RichesOfTheKings to already exist, since the loader is read from it.
            mathModel.SetMathLoader(assetMap_RichesOfTheKings.pMathLoader_RichesOfTheKings);
            mathModel.InitMathVars();
        }

        /// Loads the config data for the payline configuration.
        protected override void InitPaylineConfigData()
        {
            // The shapes and colors loaded here are handed to all three reel sets in InitReelSets.
            pPaylineConfigData = new PaylineConfigData(assetMap_RichesOfTheKings.GetTextAssetData("PaylineConfiguration_50_Lines_Velranex_5x3"));
        }

        /// Sets up the relevant lists of symbols used in the game.
        protected override void InitSymbolLists()
        {
            HydraSymbol symbol, wild1, wild2;
            int i;
            // Coordinate rect 6 gives the symbol size used for every symbol and as the clip rect
            // of the wild animation.
            PhantomRect rect = assetMap_RichesOfTheKings.pCoordLoader_RichesOfTheKings.GetRect(6);
            // Builds three symbol objects per ID, one for each reel set. The base set uses main
            // static tiles; both free-spin sets use free-spin tiles.
            for (i = 0; i < 12; ++i)
            {
                // wild1 and wild2 start identical; the switch below makes them differ only for IDs
                // 1 and 2.
                symbol = new HydraSymbol(i, assetMap_RichesOfTheKings.pAnimTileMap_MainStaticSymbols[i], rect.w, rect.h);
                wild1 = new HydraSymbol(i, assetMap_RichesOfTheKings.pAnimTileMap_FreeStaticSymbols[i], rect.w, rect.h);
                wild2 = new HydraSymbol(i, assetMap_RichesOfTheKings.pAnimTileMap_FreeStaticSymbols[i], rect.w, rect.h);
                symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                wild1.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                wild2.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                switch (i)
                {
                    /* HEADS SYMBOL */
                    case 11:
                        // The heads symbol is flagged as a bonus symbol and never substitutes as a
                        // wild; three reels holding it trigger pickem bonus 3.
                        symbol.SetIsBonusSymbol(true);
                        wild1.SetIsBonusSymbol(true);
                        wild2.SetIsBonusSymbol(true);

                        symbol.SetWildBehavior(false, false);
                        wild1.SetWildBehavior(false, false);
                        wild2.SetWildBehavior(false, false);

                        break;
                    /* WILD SYMBOL */
                    case  0:
                        // These clip-rect calls change the shared animation data, so they run
                        // once, when ID 0 is built, and apply to every symbol using that
                        // animation.
                        assetMap_RichesOfTheKings.pAEComp_SymWildAnim_BSSymWild_AECompData.CreateRelativeClipRect(rect);
                        assetMap_RichesOfTheKings.pAEComp_SymWildAnim_BSSymWild_AECompData.SetRelativeClipRect(true);
                        assetMap_RichesOfTheKings.pAEComp_SymWildAnim_FSSymWild_AECompData.CreateRelativeClipRect(rect);
                        assetMap_RichesOfTheKings.pAEComp_SymWildAnim_FSSymWild_AECompData.SetRelativeClipRect(true);
                        symbol.SetAECompAsSymbolAnimation(assetMap_RichesOfTheKings.pAEComp_SymWildAnim_BSSymWild_AECompData);
                        wild1.SetAECompAsSymbolAnimation(assetMap_RichesOfTheKings.pAEComp_SymWildAnim_FSSymWild_AECompData);
                        wild2.SetAECompAsSymbolAnimation(assetMap_RichesOfTheKings.pAEComp_SymWildAnim_FSSymWild_AECompData);

                        // The wild keeps wild behavior in all three sets; the base set uses the
                        // base animation and both free-spin sets use the free-spin one.
                        symbol.SetWildBehavior(true, true);
                        wild1.SetWildBehavior(true, true);
                        wild2.SetWildBehavior(true, true);
                        break;
                    /* SCATTER SYMBOL */
                    case 10:
                        // Scatters (ID 10) drive free spins: three in the base game start the
                        // scatter pickem, and three during free spins retrigger.
                        symbol.SetIsScatterSymbol(true);
                        wild1.SetIsScatterSymbol(true);
                        wild2.SetIsScatterSymbol(true);
                        break;
                    /* FREE SPINS A ONLY WILD SYMBOL */
                    case  1:
                        // Only the set 1 array makes symbol 1 wild, with its own tile map, and it
                        // pays like symbol 0; in the other arrays symbol 1 stays a plain symbol.
                        wild1.SetWildBehavior(true, true);
                        wild1.SetAnimatingTileMap(assetMap_RichesOfTheKings.CreateWildA());
                        wild1.SetSymbolPay(mathModel.GetHydraSymbolPays(0));
                        break;
                    /* FREE SPINS B ONLY WILD SYMBOL */
                    case  2:
                        // Mirror of case 1 for set 2: symbol 2 is wild and pays like symbol 0 only
                        // in the set 2 array.
                        wild2.SetWildBehavior(true, true);
                        wild2.SetAnimatingTileMap(assetMap_RichesOfTheKings.CreateWildB());
                        wild2.SetSymbolPay(mathModel.GetHydraSymbolPays(0));
                        break;

                    default:
                        break;
                }
                pSymbols_Main[i] = symbol;
                pSymbols_Free_A_Wild[i] = wild1;
                pSymbols_Free_B_Wild[i] = wild2;
            }
        }

        /// Sets up the relevant variables of a reel set and places it into the reel set list.
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // The base call runs first; this method then builds its own HydraReelSet and appends
            // it to pListReelSets, so each call adds one set whose index follows call order.
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            HydraReelSet reelSet;
            HydraSlotReel reel;
            // Only set 0 starts active and visible; CalibrateFreeSpins and CalibrateNormalSpins
            // switch sets later.
            bool bActive = (iSetID == 0);
            reelSet = new HydraReelSet();
            reelSet.SetNumberOfReels(5);

            // Routes every reel landing on this set to HandleReelLandedEvent, which chains the
            // next reel stop, and routes payout multipliers to GetMultiplierForPayout.
            reelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
            reelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
            reelSet.SetReelSetID(iSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetUseConstantPaylineCycleRate(false);

            for (int i = 0; i < 5; ++i)
            {
                // Each reel gets the symbol array, its own strip from reelProbs[i], a row count of
                // 3 and its screen rect from GetRectForReel.
                reel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(i));
                reel.SetStandardReelSpinSpeed(0.005f);
                reelSet.Add(reel);
            }

            HydraPaylineRendererHD renderer = new HydraPaylineRendererHD(null, null);
            reelSet.AttachPaylineRenderer(renderer);
            reelSet.SetIsActive(bActive);
            reelSet.SetIsVisible(bActive);
            reelSet.SetDoBroadcastLineInfo(true);
            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        /// Returns the corresponding reel rect to the specified reel ID.
        private PhantomRect GetRectForReel(int iReelID) { return assetMap_RichesOfTheKings.pCoordLoader_RichesOfTheKings.GetRect(1 + iReelID); }

        /// Sets up the reel sets for the game. There are three reel sets: One for normal spins and one for each free spins wild type.
        protected override void InitReelSets()
        {
            // All three calls pass GetReelProbsForSet(0), so the sets share the same strips and
            // differ only in their symbol arrays. The call order fixes the indices 0, 1 and 2 that
            // GetAppropriateReelSetID and SwitchActivateSets rely on.
            base.InitReelSets();

            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((RichesOfTheKingsMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbols_Free_A_Wild, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((RichesOfTheKingsMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(2, m_iBetPerLine, pSymbols_Free_B_Wild, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((RichesOfTheKingsMathModel)mathModel).GetReelProbsForSet(0));
        }

        /// Sets up the sprites for the game.
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_RichesOfTheKings.pAEComp_BSReelPlate_AECompData, new PhantomPoint(0.5f, 0.5f));
            // The free-spin reel plate is created with a final argument of 0, unlike the base
            // plate.
            spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_RichesOfTheKings.pAEComp_Backgrounds_FSReelPlate_AECompData, new PhantomPoint(0.5f, 0.5f), 0f);

            listSprites_PaylineParticles = new List<PhantomSprite>(5);

            // The same intro sprite is handed to the celebrations in InitCelebrations and is also
            // drawn by RenderSymbolOverlayLayer, so fading it here affects both.
            pSprite_BigWinIntro = assetMap_RichesOfTheKings.CreateBigWinIntroSprite();
            pSprite_BigWinIntro.SetMidPositionXY(0.5f, 0.5f);
            pSprite_BigWinIntro.SetFadeLevel(0f);

            // Only indices 1 to 3 are filled; index 0 stays null.
            pSprites_ScatterPickems = new PhantomSprite[4];
            for (int i = 1; i < 4; ++i)
            {
                pSprites_ScatterPickems[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_RichesOfTheKings.pParticleSystem_PickScatter);
                pSprites_ScatterPickems[i].SetFadeLevel(0f);
            }

            pSprite_TransitionPopUp = assetMap_RichesOfTheKings.GetTallySprite();
            pSprite_RetriggerPopUp = assetMap_RichesOfTheKings.CreateTallyRetriggerAECOMP();
            pSprite_TransitionFlash = assetMap_RichesOfTheKings.CreateTransitionFlashAnim(false);
            pSprite_TransitionFlashReverse = assetMap_RichesOfTheKings.CreateTransitionFlashAnim(true);
            pSprite_TallyText = assetMap_RichesOfTheKings.CreateTallyTextSprite();
            // Starts with empty text; HandleShowWinningLine sets the amount and position for each
            // line shown.
            pSprite_PaylineText.CreateFromText(string.Empty, assetMap_RichesOfTheKings.pFont_PaylineFont);
            // Text is kept within the width of coordinate rect 17.
            pSprite_PaylineText.SetDrawWithinWidth(assetMap_RichesOfTheKings.pCoordLoader_RichesOfTheKings.GetRect(17).w);
            pSprite_PaylineText.SetFadeLevel(0f);
        }

        /// Sets up the paychart(s) for the game.
        public override void InitPaycharts()
        {
            base.InitPaycharts();

            // A unit rect from 0,0 to 1,1 is given as the payglass draw rect.
            PhantomRect r = new PhantomRect(0, 0, 1, 1);

            m_pPaychartObject.SetPayglassDrawRect(r);

            int i = 0;

            // One page per help composition, so pAEComp_HelpPages must hold at least four entries.
            m_iNumberOfPaycharts = 4;

            for (i = 0; i < m_iNumberOfPaycharts; ++i)
            {
                m_pPaychartObject.AddPaychartPageSprite(
                    PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_RichesOfTheKings.pAEComp_HelpPages[i],
                    new PhantomPoint(0, 0),
                    1f));
            }

            m_pPaychartObject.SetPaychartOpenSound(null);
        }

        /// Sets up the unique celebration class for the game.
        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // The manager is stored through the base type; AwardRemainingCredits and
            // ResetSpinBasedVariables cast it back to RichesOfTheKingsCelebrations, so it must
            // stay this type.
            pSlotCelebrationManager = new RichesOfTheKingsCelebrations(m_bShowAsCash);
            RichesOfTheKingsCelebrations celebrations = pSlotCelebrationManager as RichesOfTheKingsCelebrations;
            celebrations.InitBaseSamples(assetMap_RichesOfTheKings.pSample_Bangups, assetMap_RichesOfTheKings.pSample_Stinger);
            // Win amounts are passed as null, so only the countup durations from
            // GetCountupDurations are given.
            celebrations.SetWinAmountsAndCountupDurations(null, GetCountupDurations());
            celebrations.AddBigWinAssets(
                assetMap_RichesOfTheKings.CreateBigWinLoopSprite(), 
                assetMap_RichesOfTheKings.GetTallyFontSprite(),
                assetMap_RichesOfTheKings.CreateBigWinOutroSprite(),
                pSprite_BigWinIntro
            );

            celebrations.AddBigWinSamples(assetMap_RichesOfTheKings.pSample_wintune_with_fireworks);
            // Threshold 1 is set to 25, the same multiple as longBigWinThreshold.
            celebrations.SetThreshold(1, 25.0f);
            celebrations.SetFreeSpinsMusic(assetMap_RichesOfTheKings.pSample_fspin_loop1);
            celebrations.FreeSpinVolumeDuringCountup = 100f;
        }

        /// <summary>
        /// Builds a new array of eighteen durations on every call, in four runs of equal values;
        /// the celebrations class decides how they are indexed.
        /// </summary>
        protected float[] GetCountupDurations()
        {
            var BigWinCountupDurations = new float[]
                {
                    336f,
                    336f,
                    336f,
                    336f,
                    336f,
                    336f,
                    1820f,
                    1820f,
                    1820f,
                    1820f,
                    4850f,
                    4850f,
                    4850f,
                    4850f,
                    4850f,
                    11469f,
                    11469f,
                    11469f
                };

            return BigWinCountupDurations;
        }

        /// Returns how often paylines will cycle based on the desired FPS.
        public override float GetPaylineCycleInterval() { return m_fPaylineCycleRate; }

        /// Initializes post asset variables.
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Placeholder sample so that the first ResetSpinBasedVariables can call Stop before a
            // real spin sound is assigned.
            pSample_BaseReelSpin = new PhantomSample();
            // Empty list so that AddPrePayBonusRoundsToQueue can call Clear before any prize list
            // has been fetched.
            ppp_PickemPrizes = new PhantomPickemPrizeList();
        }

        /// Handles reel land logic.
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            // Each landing plays the stop sound and per-reel sounds for wilds, heads and scatters.
            // It then stops the next reel, either after the normal 250 ms gap or after 1500 ms
            // with a wind-up when a bonus looks close.
            base.HandleReelLandedEvent(reelSetID, reelID);
            HydraReelSet reelSet = GetReelSet(reelSetID);
            assetMap_RichesOfTheKings.pSample_reelStop_velranex2010.Play();

            if (SymbolExistsOnReel(reelID, 0))
            {
                assetMap_RichesOfTheKings.GetWildSound(reelID).Play();
            }

            if (SymbolExistsOnReel(reelID, 11))
            {
                assetMap_RichesOfTheKings.GetBonusSound(reelID).Play();

                // SymbolsLandedSoFar counts reels, not symbols: heads on reels 0, 1 and 3 give 3
                // at reel 3 and play the sample.
                if (reelID == 3 && SymbolsLandedSoFar(reelID, 11) == 3)
                {
                    assetMap_RichesOfTheKings.pSample_MICKBELL5SEC.Play();
                }
            }
            // The scatter coin sound plays for each reel that shows a scatter.
            if (SymbolExistsOnReel(reelID, 10))
            {
                HandleBonusOnReel(reelID);

                // The wind-up check runs only when reel 2 itself shows a scatter. It then fires
                // for two scatter reels or two heads reels among reels 0 to 2, for example
                // scatters on reels 0 and 2.
                if (reelID == 2)
                {
                    if (SymbolsLandedSoFar(reelID, 10) == 2 || SymbolsLandedSoFar(reelID, 11) == 2)
                    {
                        assetMap_RichesOfTheKings.pSample_wind_up2.Play();
                        // Reel 3 is held for 1500 ms instead of 250, and the early return skips
                        // the normal stop below so the reel is not stopped twice.
                        reelSet.StopReel(reelID + 1, 1500f);
                        return;
                    }
                }
            }
            // When reel 3 lands, any wind-up still playing is cut off.
            if (reelID == 3 && assetMap_RichesOfTheKings.pSample_wind_up2.IsPlaying())
            {
                assetMap_RichesOfTheKings.pSample_wind_up2.Stop();
            }

            // Reels 0 to 3 stop their successor, so reels stop one after another from reel 0 to
            // reel 4; reel 4 ends the chain.
            if (reelID < 4)
            {
                reelSet.StopReel(reelID + 1, fStandard_FadeDuration);
            }
            else
            {
                // Three scatter reels in the base game play the sample as the last reel lands;
                // during free spins it stays silent.
                if (SymbolsLandedSoFar(reelID, 10) == 3 && !m_bDoingFreeSpins)
                {
                    assetMap_RichesOfTheKings.pSample_MICKBELL5SEC.Play();
                }
                // Fades out the looping spin sound that ResetSpinBasedVariables started.
                pSample_BaseReelSpin.SetFadeOut(fStandard_FadeDuration);
            }
        }

        /// <summary>
        /// Counts reels 0 through iReelID that show the symbol at least once, so a reel with two
        /// matches adds only 1.
        /// </summary>
        private int SymbolsLandedSoFar(int iReelID, int iSymbolID)
        {
            int count = 0;
            for (int i = 0; i < iReelID + 1; ++i)
            {
                count += (SymbolExistsOnReel(i, iSymbolID) ? 1 : 0);
            }
            return count;
        }

        /// Handles what to do with land bonus.
        private void HandleBonusOnReel(int iReelID)
        {
            assetMap_RichesOfTheKings.GetCoinSound(iReelID).Play();
        }

        /// Returns a boolean indicating if a symbol exists on a reel.
        private bool SymbolExistsOnReel(int reelID, int iSymbolID)
        {
            // Reads the mode's current reel set, so during free spins it checks set 1 or 2, not
            // set 0.
            int j;

            HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());
            HydraSlotReel reel = reelSet.GetReel(reelID);

            // Checks rows 1 to 3 of the reel.
            for (j = 1; j <= 3; ++j)
            {
                if (reel.GetSymbolImageIndex(j) == iSymbolID)
                {
                    return true;
                }
            }

            return false;
        }

        /// Gets the multiplier normally retrieved by natural reels to use in winning lines cycling.
        public override int GetMultiplierForPayout()
        {
            // During free spins the math model's free-spin multiplier replaces the base one for
            // every payout that the reel sets ask about.
            return m_bDoingFreeSpins ? ((RichesOfTheKingsMathModel)mathModel).GetFreeSpinWinningsMultiplier() : base.GetMultiplierForPayout();
        }

        /// <summary>
        /// Shows the win amount at the first symbol of the current line and animates one payline
        /// sprite on each winning symbol. Base spins use a single 1500 ms pulse and free spins a
        /// double flash.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            // Clearing first means no particles are drawn during insta-spins, because the list
            // stays empty.
            listSprites_PaylineParticles.Clear();

            if (!bInstaSpinsEnabled)
            {
                SlotEventShowWinningLine se = e as SlotEventShowWinningLine;
                WinningLineInfo winningLine = se.winningLines.At(se.currentShowingIndex);
                PhantomArrayList<HydraSymbol> pSymbols = winningLine.GetSymbolsInPayline();

                bool bOnlyOnePayline = (se.winningLines.Count == 1);
                bool bIsPickemPayline = (winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS);
                bool bIsScatterPayline = false;

                listSprites_PaylineParticles = new List<PhantomSprite>();

                // A scatter line with fewer than three scatters counts as a scatter pay, so its
                // amount text is shown. With three or more scatters the line is the free-spin
                // trigger and the text is left hidden.
                if (winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && winningLine.GetWinningHydraSymbol().GetIndex() == 10 && winningLine.winningSymbolCount < 3)
                {
                    bIsScatterPayline = true;
                }

                // Amount text is placed on the first symbol in the line; the last argument is true
                // when the bet per line is 100 or more.
                pSprite_PaylineText.SetText(HydraUtil.GetMoneyStringFromPennies(winningLine.creditsWon, true, m_iBetPerLine >= 100));
                pSprite_PaylineText.SetMidPosition(pSymbols.At(0).GetMidPosition());

                for (int i = 0; i < winningLine.winningSymbolCount; ++i)
                {
                    // The asset map supplies the sprite for position i, one per winning symbol.
                    var pSprite = assetMap_RichesOfTheKings.GetPaylineSprite(i);
                    pSprite.SetMidPosition(pSymbols.At(i).GetMidPosition());

                    if (m_bDoingFreeSpins)
                    {
                        AnimateFreePayline(pSprite, bIsPickemPayline, bIsScatterPayline);
                    }
                    else
                    {
                        AnimateBasePayline(pSprite, bIsPickemPayline, bOnlyOnePayline, bIsScatterPayline);
                    }

                    listSprites_PaylineParticles.Add(pSprite);
                }
            }
        }

        /// <summary>
        /// Plain and scatter-pay lines reset the sprite and pulse the amount text on at once and
        /// off after 1500 ms. For pickem credit lines, the pickem's winning font sprites pulse
        /// instead.
        /// </summary>
        private void AnimateBasePayline(PhantomSprite pSprite, bool bIsPickemPayline, bool bIsOnlyOnePayline, bool bIsScatterPay)
        {
            float time = HydraTime.Time;
            float freqOnTime = 1500.0f;

            if (!bIsPickemPayline || bIsScatterPay)
            {
                pSprite.KillParticles();
                pSprite.ClearActionsQueue();

                pSprite_PaylineText.ClearActionsQueue();
                pSprite_PaylineText.QueueFade(time, 0f, 1f);
                pSprite_PaylineText.QueueFade(time + freqOnTime, 1f, 0f);
            }

            pSprite.StartAnimation();

            // The winning font sprites stay fully visible when this is the only line, because
            // there is no next line to replace them.
            if (IsBonusPayline(bIsPickemPayline, ppp_WinningPrize))
            {
                List<PhantomSprite> tempSprites = (mc_Pickem as RichesOfTheKingsPickemMediaController).GetListOfWinningFontSprites();
                for (int i = 0; i < tempSprites.Count; ++i)
                {
                    time = HydraTime.Time;

                    tempSprites[i].QueueFade(time, 0f, 1f);
                    time += freqOnTime;
                    tempSprites[i].QueueFade(time, 1f, bIsOnlyOnePayline ? 1f : 0f);
                }
            }
        }

        /// <summary>
        /// Timeline from t: particles show, are killed at t+600, restart at t+750 and are killed
        /// again at t+1350. The amount text and any pickem font sprites follow the same two
        /// on-periods.
        /// </summary>
        private void AnimateFreePayline(PhantomSprite pSprite, bool bIsPickemPayline, bool bIsScatterPay)
        {
            float time = HydraTime.Time;
            float onTime = 600f;
            float offTime = 150f;

            pSprite.KillParticles();
            pSprite.ClearActionsQueue();
            pSprite.StartAnimation();

            time += onTime;
            pSprite.QueueKillParticles(time);

            time += offTime;
            pSprite.QueueStartAnimation(time);

            time += onTime;
            pSprite.QueueKillParticles(time);

            // As in the base version, only plain and scatter-pay lines flash the amount text.
            if (!bIsPickemPayline || bIsScatterPay)
            {
                pSprite_PaylineText.ClearActionsQueue();
                time = HydraTime.Time;
                pSprite_PaylineText.QueueFade(time, 0f, 1f);
                time += onTime;
                pSprite_PaylineText.QueueFade(time, 1f, 0f);

                time += offTime;
                pSprite_PaylineText.QueueFade(time, 0f, 1f);
                time += onTime;
                pSprite_PaylineText.QueueFade(time, 1f, 0f);
            }

            if (IsBonusPayline(bIsPickemPayline, ppp_WinningPrize))
            {
                List<PhantomSprite> tempSprites = (mc_Pickem as RichesOfTheKingsPickemMediaController).GetListOfWinningFontSprites();
                for (int i = 0; i < tempSprites.Count; ++i)
                {
                    time = HydraTime.Time;

                    tempSprites[i].QueueFade(time, 0f, 1f);
                    time += onTime;
                    tempSprites[i].QueueFade(time, 1f, 0f);

                    time += offTime;
                    tempSprites[i].QueueFade(time, 0f, 1f);
                    time += onTime;
                    tempSprites[i].QueueFade(time, 1f, 0f);
                }
            }
        }

        /// <summary>
        /// True only for a pickem line while ppp_WinningPrize, read from the field, is a credit
        /// prize (type 0 or 1). Free-spin wild picks (types 2 and 3) return false, so their font
        /// sprites are not pulsed.
        /// </summary>
        private bool IsBonusPayline(bool bIsPickem, PhantomPickemPrize pPrize)
        {
            if (bIsPickem && ppp_WinningPrize != null)
            {
                // Callers reach the media controller only when this returns true, and InitPickem
                // creates mc_Pickem whenever ppp_WinningPrize is set, so the controller exists on
                // this path.
                if (ppp_WinningPrize.iPrizeType == 1 || ppp_WinningPrize.iPrizeType == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public override void StartStoryboardMusic(float fFadeInTime)
        {
            base.StartStoryboardMusic(fFadeInTime);
        }

        /// Awards remaining credits and stops the celebrations.
        public override void AwardRemainingCredits()
        {
            base.AwardRemainingCredits();
            // Base-game celebrations are stopped and removed here; during free spins they are left
            // alone.
            if (!m_bDoingFreeSpins)
            {
                (pSlotCelebrationManager as RichesOfTheKingsCelebrations).StopCelebrations();
                (pSlotCelebrationManager as RichesOfTheKingsCelebrations).KillCelebrations();
            }
            pSprite_BigWinIntro.SetFadeLevel(0f);
        }

        /// Resets variables dependent on spins.
        protected override void ResetSpinBasedVariables()
        {
            // Keeps the chosen wild type across the spins of a free-spin round; any base spin
            // resets it to 0.
            iFreeSpinsType = m_bDoingFreeSpins ? iFreeSpinsType : 0;

            // The previous spin sound is stopped before base reset and before a new sample is
            // fetched, so loops do not overlap.
            pSample_BaseReelSpin.Stop();
            base.ResetSpinBasedVariables();
            ppp_WinningPrize = null;

            // mc_Pickem is null until the first pickem, so the check is needed. Hiding its font
            // sprites stops earlier payline pulses from reappearing.
            if (mc_Pickem != null)
            {
                List<PhantomSprite> tempSprites = (mc_Pickem as RichesOfTheKingsPickemMediaController).GetListOfWinningFontSprites();
                for (int i = 0; i < tempSprites.Count; ++i)
                {
                    tempSprites[i].ClearActionsQueue();
                    tempSprites[i].SetFadeLevel(0f);
                }
            }

            // A fresh spin sound is taken each spin but played only in the base game;
            // HandleReelLandedEvent fades it out when reel 4 lands.
            pSample_BaseReelSpin = assetMap_RichesOfTheKings.GetBaseReelSpinSound();
            if (!m_bDoingFreeSpins)
            {
                pSample_BaseReelSpin.Play();
            }
            listSprites_PaylineParticles = new List<PhantomSprite>(5);
            listSprites_PaylineParticles.Clear();

            if (!m_bDoingFreeSpins)
            {
                (pSlotCelebrationManager as RichesOfTheKingsCelebrations).StopCelebrations();
                (pSlotCelebrationManager as RichesOfTheKingsCelebrations).KillCelebrations();
            }

            pSprite_BigWinIntro.SetFadeLevel(0f);

            // Always cleared here; HaveBonusPickemConditionsBeenMet sets it again after the spin.
            bTriggerBonusSymbolPickem = false;
            if (m_bDoingFreeSpins)
            {
                // A retrigger flag from the previous free spin is dropped so that the round can
                // end on this spin.
                bRetriggered = false;
            }

            pSprite_PaylineText.ClearActionsQueue();
            pSprite_PaylineText.SetFadeLevel(0f);

            // Cheat reel stops are regenerated every spin from the current reel sets.
            GenerateFreeSpinsCheat();
        }

        /// <summary>
        /// Queue order per spin: heads pickem (3), then the base-game big-win delay (0), then
        /// either the scatter pickem chain (4, 6 and free spins) or a retrigger (5).
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            if (bTriggerBonusSymbolPickem)
            {
                ppp_PickemPrizes.Clear();
                // The heads pickem takes its prizes from GetBonusPickemPrizeList; the first drawn
                // prize is the result the pickem will reveal.
                ppp_PickemPrizes = (mathModel as RichesOfTheKingsMathModel).GetBonusPickemPrizeList();
                ppp_WinningPrize = ppp_PickemPrizes.GetNext();

                AddBonusSymbolPickemToQueue(theQueue);
            }
            // Only the base game queues the delay here; large free-spin totals are handled in
            // InitTransitionOutA.
            if (WonEnoughToTriggerBigWin() && !m_bDoingFreeSpins)
            {
                AddBigWinRocketsDelayToQueue(theQueue);
            }
            // Scatter count 3 on the mode's current set.
            if (GetNumberOfSymbols(GetAppropriateReelSetID(), 10, true) == 3)
            {
                if (!m_bDoingFreeSpins)
                {
                    ppp_PickemPrizes.Clear();
                    // The wild pickem uses a separate prize list; its prize type chooses the
                    // free-spin set.
                    ppp_PickemPrizes = (mathModel as RichesOfTheKingsMathModel).GetFreeSpinWildPickemPrizeList();
                    ppp_WinningPrize = ppp_PickemPrizes.GetNext();

                    // Prize types 2 (wild A) and 3 (wild B) map to free-spin types 1 and 2. The
                    // type becomes the free-spin bonus ID, which SwitchActivateSets compares with
                    // the reel set index, as GetAppropriateReelSetID reads it.
                    iFreeSpinsType = ppp_WinningPrize.iPrizeType - 1;
                    // Example: a prize of type 2 gives iFreeSpinsType 1, and InitTransitionInA
                    // then sets bDidPickSymbolA, so free spins run on set 1.
                    AddScatterPickemToQueue(theQueue);
                }
                else
                {
                    // The retrigger adds spins in InitRetrigger and keeps
                    // AddPostPayBonusRoundsToQueue from ending the round.
                    bRetriggered = true;
                    AddScatterRetriggerToQueue(theQueue);
                }
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            // The exit transition is queued only after the last free spin (count 0) and only when
            // that spin did not retrigger.
            if (m_bDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bRetriggered)
            {
                AddTransitionOutAToQueue(theQueue);
            }
        }

        /// <summary>
        /// Queues, in order, the scatter pickem (4), transition A (6) and the free-spin round;
        /// transition B rides inside the round's own task queue.
        /// </summary>
        private void AddScatterPickemToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = 4;

            AddBonusToQueue(bonusInfo, theQueue);
            AddTransitionInAToQueue(theQueue);
            AddFreeSpinsToQueue(theQueue);
        }

        /// <summary>
        /// Bonus 6 is the first half of the entry transition; InitTransitionInA reads the pick
        /// here, so bonus 4 must run before it.
        /// </summary>
        private void AddTransitionInAToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = 6;

            AddBonusToQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// Bonus 7 closes the entry transition and starts free-spin music in UpdateTransitionInB.
        /// </summary>
        private void AddTransitionInBToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = 7;

            AddBonusToQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// Bonus 8 shows the free-spin total, then switches back to base reels.
        /// </summary>
        private void AddTransitionOutAToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = 8;

            AddBonusToQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// Bonus 5 shows the retrigger pop-up and adds spins.
        /// </summary>
        private void AddScatterRetriggerToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = 5;

            AddBonusToQueue(bonusInfo, theQueue);
        }

        /// Creates a bonus information object for free spin trigger.
        private void AddFreeSpinsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            // The unique ID is the free-spin type, 1 or 2, so it matches the reel set index that
            // SwitchActivateSets activates.
            bonusInfo.iUniqueID = iFreeSpinsType;
            bonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            // The initial spin count comes from the math model with argument 0.
            bonusInfo.iFreeSpinCount = (mathModel as RichesOfTheKingsMathModel).GetNumberOfInitialFreeSpins(0);

            bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // The trigger line highlights the scatters on set 0, where they landed, rather than
            // the free-spin set.
            SetWinningLinesForBonus(bonusInfo, GetReelSet(0), 10);

            // Transition B goes into this entry's own m_TaskQueue, not the outer queue, so it
            // belongs to the free-spin round.
            AddTransitionInBToQueue(bonusInfo.m_TaskQueue);
            AddBonusToQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// The same delayBonus object is queued each time, so every big-win delay shares bonus ID
        /// 0.
        /// </summary>
        private void AddBigWinRocketsDelayToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(delayBonus, theQueue);
        }

        /// Creates a bonus information object for bonus symbol pickem trigger.
        private void AddBonusSymbolPickemToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Uses the mode's current set, so a heads pickem during free spins highlights symbols
            // on set 1 or 2.
            HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());

            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.iUniqueID = 3;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;

            bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(bonusInfo, pSet, 11);
            AddBonusToQueue(bonusInfo, theQueue);
        }

        /// Handles winning lines for bonus rounds.
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet pSet, int iSymbolType)
        {
            PhantomArrayList<HydraSymbol> pListSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;
            int reelID, rowID;

            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = pBonusInfo.line.winningLineType;

            for (reelID = 0; reelID < pSet.GetNumberOfReels(); ++reelID)
            {
                // Rows run from 1 to the visible row count inclusive, matching the row indexing
                // used elsewhere.
                for (rowID = 1; rowID < pSet.GetNumberOfVisibleRowsForReel(reelID) + 1; ++rowID)
                {
                    pSymbol = pSet.GetHydraSymbolImage(reelID, rowID);

                    if (pSymbol.GetIndex() == iSymbolType)
                    {
                        line.AddSymbolOfInterest(reelID, rowID);
                        line.SetWinningHydraSymbol(pSymbol);
                        pListSymbols.Add(pSymbol);
                    }
                }
            }
            line.winningSymbolCount = pListSymbols.Size();
            line.SetSymbolsInPayline(pListSymbols);
            line.payboxColor = new PhantomColor(253f / 255f, 140f / 255f, 0, 1);
            line.iReelSet = pSet.GetReelSetID();
            // The line is added to the reel set for display only when payline info is wanted; it
            // is stored on the bonus either way.
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pSet.AddWinningLine(line);
            }
            pBonusInfo.line = line;
        }

        /// Gets if the game has won enough to activate big win.
        private bool WonEnoughToTriggerBigWin()
        {
            // Free spins compare the round's running win, the base game its dummy total win, both
            // against 25 times the total bet; for example 2 per line times 50 lines gives 2500.
            return m_bDoingFreeSpins ? m_i64FreeSpinWinAmount >= longBigWinThreshold * m_iBetPerLine * m_iNumberOfPaylines : GetDummyTotalWinAmount() >= longBigWinThreshold * m_iBetPerLine * m_iNumberOfPaylines;
        }

        /// Gets the appropriate reel set ID based on the game's mode.
        protected virtual int GetAppropriateReelSetID()
        {
            // During free spins bDidPickSymbolA chooses set 1 over set 2; in the base game the
            // result is always 0.
            return m_bDoingFreeSpins ? (bDidPickSymbolA ? 1 : 2) : 0;
        }

        /// <summary>
        /// Counts reels, not symbols: the break stops at the first heads on a reel. Heads on reels
        /// 0, 0, 2 and 4 give 3 reels and trigger bonus 3.
        /// </summary>
        private bool HaveBonusPickemConditionsBeenMet()
        {
            bool bHadWinningLine = false;
            int iNumberOfHeadsSymbols = 0;
            int reelID = 0, rowID = 0;

            HydraReelSet set = GetReelSet(GetAppropriateReelSetID());
            for (reelID = 0; reelID < set.GetNumberOfReels(); ++reelID)
            {
                for (rowID = 1; rowID <= set.GetNumberOfVisibleRowsForReel(reelID); ++rowID)
                {
                    if (set.GetSymbolImageIndex(reelID, rowID) == 11)
                    {
                        iNumberOfHeadsSymbols++;
                        break;
                    }
                }
            }

            bHadWinningLine = iNumberOfHeadsSymbols >= 3 ? true : false;

            // The side effect on bTriggerBonusSymbolPickem is the part that matters; the return
            // value is ignored by SetupPostSpinVariables.
            bTriggerBonusSymbolPickem = bHadWinningLine;
            return bHadWinningLine;
        }

        /// Carries out logic after spin.
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            // Stopping reel 0 starts the chain in HandleReelLandedEvent that stops each later reel
            // in turn.
            GetReelSet(GetAppropriateReelSetID()).StopReel(0, fFirstReelSpinDuration);

            // Sets the flag that AddPrePayBonusRoundsToQueue consumes to queue bonus 3.
            HaveBonusPickemConditionsBeenMet();
        }

        /// Updates the game logic.
        public override void UpdateGame()
        {
            base.UpdateGame();
            // Advancing the dummy sprite here is what lets its queued actions complete for the
            // Update methods that poll it.
            pSprite_DummyForBonuses.Update();
        }

        /// Renders the game's layers during bonus rounds.
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
        }

        /// Renders the game overlay layer.
        public override void RenderGameOverlay()
        {
            // Draw order sets stacking: payline text, the pickem, both flashes, the pop-up, the
            // retrigger pop-up, then the tally text on top.
            base.RenderGameOverlay();

            pSprite_PaylineText.Update();
            pSprite_PaylineText.Draw();

            // pb_Pickem stays null until the first pickem and keeps its last instance afterward.
            if (pb_Pickem != null)
            {
                pb_Pickem.Update();
                pb_Pickem.Draw();
            }

            pSprite_TransitionFlash.Update();
            pSprite_TransitionFlash.Draw();
            pSprite_TransitionFlashReverse.Update();
            pSprite_TransitionFlashReverse.Draw();
            pSprite_TransitionPopUp.Update();
            pSprite_TransitionPopUp.Draw();

            pSprite_RetriggerPopUp.Update();
            pSprite_RetriggerPopUp.Draw();
            pSprite_TallyText.Update();
            pSprite_TallyText.Draw();
        }

        /// Renders the symbol overlay layer and draws relevant particles.
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            // Particles from HandleShowWinningLine are drawn first, so the big-win intro draws
            // over them.
            int size = listSprites_PaylineParticles.Count;
            if (size != 0)
            {
                for (int i = 0; i < size; ++i)
                {
                    listSprites_PaylineParticles[i].Draw();
                }
            }
            pSprite_BigWinIntro.Update();
            pSprite_BigWinIntro.Draw();
        }
        
        public override void UpdateSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            int size = listSprites_PaylineParticles.Count;
            if (size != 0)
            {
                for (int i = 0; i < size; ++i)
                {
                    listSprites_PaylineParticles[i].Update();
                }
            }
        }

        /// Carries out bonus round initializations.
        public override void InitBonus()
        {
            // Dispatches on the current bonus ID; IDs 1 and 2 (free-spin rounds) need nothing
            // extra here.
            base.InitBonus();
            switch (GetCurrentBonusID())
            {
                case 0:
                    // After 2000 ms the timer calls CheckPayoutStatus and ends the big-win delay;
                    // meanwhile the intro fades from its current level up to full.
                    HydraTime.StartTimer(2000f, false, iTimer_BigWinRockets);
                    assetMap_RichesOfTheKings.pSample_wintune_with_fireworks.Play();
                    pSprite_BigWinIntro.QueueFade(HydraTime.Time, pSprite_BigWinIntro.GetFadeLevel(), 1f, 10.0f);
                    pSprite_BigWinIntro.StartAnimation();
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    InitPickem();
                    break;
                case 4:
                    InitPickem();
                    break;
                case 5:
                    InitRetrigger();
                    break;

                case 6:
                    InitTransitionInA();
                    break;
                case 7:
                    InitTransitionInB();
                    break;
                case 8:
                    InitTransitionOutA();
                    // Clearing the prize here keeps IsBonusPayline from treating later pickem
                    // lines as credit prizes.
                    ppp_WinningPrize = null;
                    break;
            }
        }

        private void InitRetrigger()
        {
            // The pop-up shows for 3000 ms; the dummy action starts at the same point, so
            // UpdateRetrigger ends the bonus after the pop-up fades.
            pSprite_RetriggerPopUp.QueueFade(HydraTime.Time, 0f, 1f);
            pSprite_RetriggerPopUp.QueueFade(HydraTime.Time + 3000.0f, 1f, 0f);
            assetMap_RichesOfTheKings.pSample_retrigger1.Play();

            // Retrigger spins come from the math model with argument 0 and are passed to
            // AdjustNumberOfFreeSpins with true.
            AdjustNumberOfFreeSpins((mathModel as RichesOfTheKingsMathModel).GetNumberOfRetriggerFreeSpins(0), true);
            pSprite_DummyForBonuses.QueueDummyAction(HydraTime.Time + 3000.0f, 500.0f);
        }

        private void InitTransitionInA()
        {
            float fStartTime = HydraTime.Time;

            //Set it before starting the transition!
            bDidPickSymbolA = ppp_WinningPrize.iPrizeType == 2;
            // The tally sprite's tile is set from the pick before the flash starts.
            assetMap_RichesOfTheKings.SetTallySpriteTile(bDidPickSymbolA, false);
            pSprite_TransitionFlash.QueueStartAnimation(fStartTime);
            // A zero-length dummy action lets UpdateTransitionInA finish on the next update while
            // the flash keeps playing into bonus 7.
            pSprite_DummyForBonuses.QueueDummyAction(fStartTime, 0f);
        }

        private void InitTransitionInB()
        {
            float fStartTime = HydraTime.Time;

            ((RichesOfTheKingsPickemMediaController)mc_Pickem).SetTransitionGraphicsToFadeOut();

            // Cross-fades from the forward flash to the reverse one and hides the pop-up, all
            // starting now.
            pSprite_TransitionFlash.QueueFade(fStartTime, 1f, 0f);
            pSprite_TransitionFlashReverse.QueueFade(fStartTime, 0f, 1f);
            pSprite_TransitionFlashReverse.QueueStartAnimation(fStartTime);
            pSprite_TransitionPopUp.QueueFade(fStartTime, 1f, 0f);

            // The bonus ends 1500 ms after it starts, when UpdateTransitionInB sees the dummy
            // action complete.
            fStartTime += 1500.0f;
            pSprite_DummyForBonuses.QueueDummyAction(fStartTime, 0f);
        }

        private void InitTransitionOutA()
        {
            float fStartTime = HydraTime.Time;

            listSprites_PaylineParticles.Clear();
            pSprite_PaylineText.ClearActionsQueue();
            pSprite_PaylineText.SetFadeLevel(0f);

            pSprite_PaylineText.ClearActionsQueue();
            pSprite_PaylineText.SetFadeLevel(0f);

            // Free-spin music fades over 250 ms before the total is shown.
            pSlotCelebrationManager.StopFreeSpinMusic(fStandard_FadeDuration);
            // The tally shows the round's win plus iFreeSpinWinOffset.
            pSprite_TallyText.SetText(HydraUtil.GetMoneyStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false));

            // When that total reaches 25 times the total bet, delayBonus (ID 0) is pushed to the
            // front of the task queue so the big win plays right after this bonus.
            if (m_i64FreeSpinWinAmount + iFreeSpinWinOffset >= longBigWinThreshold * m_iBetPerLine * m_iNumberOfPaylines)
            {
                GetRelevantTaskQueue().PushFront(delayBonus);
            }

            assetMap_RichesOfTheKings.SetTallySpriteTile(false, true);
            assetMap_RichesOfTheKings.pSample_MICKBELL5SEC.Play();
            pSprite_TransitionFlash.QueueFade(fStartTime, 0f, 1f);
            pSprite_TransitionFlash.QueueStartAnimation(fStartTime);

            // Timeline from t: the flash starts at t, the pop-up and tally fade in at t+500, and
            // the dummy action ends the wait at t+1250.
            fStartTime += 500.0f;
            pSprite_TransitionPopUp.QueueFade(fStartTime, 0f, 1f);
            pSprite_TallyText.QueueFade(fStartTime, 0f, 1f);

            fStartTime += 750.0f;
            pSprite_DummyForBonuses.QueueDummyAction(fStartTime, 0f);
        }

        /// Initializes the pickem bonus.
        private void InitPickem()
        {
            HydraPhantomButtonPalette pPalette = new HydraPhantomButtonPalette();
            int i;
            // Bonus 3 is the heads pickem on symbol 11; any other caller (bonus 4) is the scatter
            // pickem on symbol 10.
            bool isBonusSymbolPickem = (GetCurrentBonusID() == 3);
            SetupSymbolPickemRects(isBonusSymbolPickem ? 11 : 10, GetAppropriateReelSetID());
            for (i = 0; i < pListRects_SymbolPickem.Count; ++i)
            {
                // One button per target rect; its event ID is the rect's index in
                // pListRects_SymbolPickem.
                HydraPhantomButton pButton = new HydraPhantomButton(pListRects_SymbolPickem[i], pListRects_SymbolPickem[i].Center(), null, null, null, null);
                pButton.SetEventID(i);
                pPalette.AddButton(pButton, false);
            }
            // A cast to RichesOfTheKingsPrize is needed for Clone; the controller gets the copy
            // while the original stays in ppp_WinningPrize.
            PhantomPickemPrize p = (ppp_WinningPrize as RichesOfTheKingsPrize).Clone();

            mc_Pickem = new RichesOfTheKingsPickemMediaController(assetMap_RichesOfTheKings, ppp_PickemPrizes, pListRects_SymbolPickem, m_iBetPerLine, p, m_bDoingFreeSpins);
            pb_Pickem = new HydraPickemBonus(mc_Pickem, pPalette);

            // Type 0 pays iPrizeValue times the bet per line, for example 20 × 5 = 100. Type 1
            // pays lAwardAllValue times the bet per line. Free-spin wild picks leave
            // m_i64BonusWinAmount unchanged.
            if (ppp_WinningPrize.iPrizeType == 0)
            {
                m_i64BonusWinAmount = ppp_WinningPrize.iPrizeValue * m_iBetPerLine;
            }
            else if (ppp_WinningPrize.iPrizeType == 1)
            {
                m_i64BonusWinAmount = (ppp_WinningPrize as RichesOfTheKingsPrize).lAwardAllValue * m_iBetPerLine;
            }
        }

        /// Sets up the phantom rects for the symbol pickem.
        protected void SetupSymbolPickemRects(int iTargetSymbol, int iReelSetID)
        {
            // Symbols are read from the mode's current set, while the rects come from the set
            // passed in as iReelSetID.
            HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());
            Debug.Log(GetAppropriateReelSetID() + " bonusid: " + GetCurrentBonusID());
            int i, j;
            int iNumberOfReels = reelSet.GetNumberOfReels();
            pListRects_SymbolPickem.Clear();
            for (i = 0; i < iNumberOfReels; ++i)
            {
                int iNumberOfVisibleRows = reelSet.GetNumberOfVisibleRowsForReel(i);
                for (j = 1; j <= iNumberOfVisibleRows; ++j)
                {
                    Debug.Log(reelSet.GetSymbolImageIndex(i, j) + " Target: " + iTargetSymbol);
                    // Only the first match on each reel is kept (the break), so the pickem gets at
                    // most one button per reel.
                    if (reelSet.GetSymbolImageIndex(i, j) == iTargetSymbol)
                    {
                        pListRects_SymbolPickem.Add(GetSymbolRectFromMidPosition(iReelSetID, i, j));
                        j = 1;
                        break;
                    }
                }
            }
        }

        /// Updates the game logic.
        public override void UpdateBonus()
        {
            base.UpdateBonus();

            // Pickems 3 and 4 end when the player finishes picking; with insta-spins they reset
            // and end on the same update.
            switch (GetCurrentBonusID())
            {
                case 0:
                    UpdateGameLayers();
                    RenderGameLayers();
                    break;
                case 4:
                    pb_Pickem.UpdateBonus();
                    if (bInstaSpinsEnabled)
                    {
                        pb_Pickem.ResetState();
                    }
                    if (pb_Pickem.IsFinished() || bInstaSpinsEnabled)
                    {
                        CheckPayoutStatus();
                    }
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    pb_Pickem.UpdateBonus();
                    if (bInstaSpinsEnabled)
                    {
                        pb_Pickem.ResetState();
                    }
                    if (pb_Pickem.IsFinished() || bInstaSpinsEnabled)
                    {
                        CheckPayoutStatus();
                    }
                    break;
                case 5:
                    UpdateRetrigger();
                    break;

                case 6:
                    UpdateTransitionInA();
                    break;
                case 7:
                    UpdateTransitionInB();
                    break;
                case 8:
                    UpdateTransitionOutA();
                    break;
            }
        }

        /// Calibrates the reel sets for free spins.
        public override void CalibrateFreeSpins()
        {
            // Makes active and visible only the set whose index equals the current free-spin bonus
            // ID.
            SwitchActivateSets();
        }

        /// Calibrates the reel sets for normal spins.
        public override void CalibrateNormalSpins()
        {
            // The free-spin win offset is cleared before the base reel set is restored.
            ClearFreeSpinWinOffset();

            GetReelSet(0).SetIsActive(true);
            GetReelSet(0).SetIsVisible(true);
            GetReelSet(0).SetDoBroadcastLineInfo(true);

            GetReelSet(1).SetIsActive(false);
            GetReelSet(1).SetIsVisible(false);
            GetReelSet(1).SetDoBroadcastLineInfo(false);

            GetReelSet(2).SetIsActive(false);
            GetReelSet(2).SetIsVisible(false);
            GetReelSet(2).SetDoBroadcastLineInfo(false);
        }

        private void SwitchActivateSets()
        {
            HydraReelSet pSet;
            // Example: with bonus ID 2, set 2 is active, visible and broadcasting, and sets 0 and
            // 1 are hidden.
            for (int i = 0; i < 3; ++i) // 0 is base, 1 is fs 1, 2 is fs 2
            {
                pSet = GetReelSet(i);
                pSet.SetIsActive(GetCurrentBonusID() == i);
                pSet.SetIsVisible(GetCurrentBonusID() == i);

                pSet.SetDoBroadcastLineInfo(GetCurrentBonusID() == i);
            }
        }

        private void UpdateRetrigger()
        {
            // The dummy action queued by InitRetrigger ends this bonus once it completes.
            if (pSprite_DummyForBonuses.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        private void UpdateTransitionInA()
        {
            if (pSprite_DummyForBonuses.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        private void UpdateTransitionInB()
        {
            if (pSprite_DummyForBonuses.ActionsComplete())
            {
                // Fades out the reverse flash and starts free-spin music as the round begins.
                float endTime = HydraTime.Time;
                pSprite_TransitionFlashReverse.QueueFade(endTime, 1f, 0f);


                pSlotCelebrationManager.StartFreeSpinMusic();
                CheckPayoutStatus();
            }
        }

        private void UpdateTransitionOutA()
        {
            if (pSprite_DummyForBonuses.ActionsComplete())
            {
                // Exit timeline from the moment the dummy finishes: the reverse flash fades in and
                // plays at +2000 while the forward flash fades out, and the pop-up and tally fade
                // out at +2500.
                float endTime = HydraTime.Time;

                endTime += 2000f;
                pSprite_TransitionFlashReverse.SetCurrentTile(0);
                pSprite_TransitionFlashReverse.QueueFade(endTime, 0f, 1f);
                pSprite_TransitionFlash.QueueFade(endTime, 1f, 0f);

                pSprite_TransitionFlashReverse.QueueStartAnimation(endTime);

                endTime += 500f;
                pSprite_TransitionPopUp.QueueFade(endTime, 1f, 0f);
                pSprite_TallyText.QueueFade(endTime, 1f, 0f);

                // Base reels are switched back right away, while the exit animation keeps playing
                // over them.
                CalibrateNormalSpins();

                CheckPayoutStatus();
            }
        }

        public override void HandleOpenPaycharts()
        {
            base.HandleOpenPaycharts();
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Cheat stops are built here as well, so the cheat window has them before the first
            // spin.
            GenerateFreeSpinsCheat();

            pCheatWindow.AddCustomCheat("Five Wilds", this.FiveWildsCheat, true);
        }

        private void GenerateFreeSpinsCheat()
        {
            int i, j;
            HydraReelSet set;
            // For each of the three sets and five reels, a single random stop that lands a scatter
            // (10).
            int[][][] params_var = new int[3][][];

            for (i = 0; i < 3; ++i)
            {
                params_var[i] = new int[5][];
                set = GetReelSet(i);
                for (j = 0; j < params_var[i].Length; ++j)
                {
                    params_var[i][j] = new int[1];
                    params_var[i][j][0] = set.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(10);
                }
            }

            pCheatWindow.ActivateFreeSpinCheat(params_var);
        }

        private void FiveWildsCheat(ButtonEvent e)
        {
            // Base game only; every reel of the current set is moved to a stop from
            // GetRandomReelStopForDesiredLandingSymbolInPosition with symbol 0, the wild, and
            // position 3.
            if (!m_bDoingFreeSpins)
            {
                HydraReelSet set = GetReelSet(GetAppropriateReelSetID());
                HydraSlotReel reel;
                int i;
                int[][] cheatReel = new int[5][];
                for (i = 0; i < set.GetNumberOfReels(); ++i)
                {
                    reel = set.GetReel(i);

                    cheatReel[i] = new int[1];
                    cheatReel[i][0] = reel.GetRandomReelStopForDesiredLandingSymbolInPosition(0, 3);
                    reel.SetReelPosition(cheatReel[i][0]);
                }
                // Applies the chosen stops as cheats on all reels so the next spin lands them.
                set.CheatAllReels(cheatReel);
                set.SetReelsToCheat();
            }
        }

        /// <summary>
        /// Returns the rect of the symbol at the row's current on-screen position, which is used as
        /// a pickem hit area.
        /// </summary>
        private PhantomRect GetSymbolRectFromMidPosition(int iSet, int iReel, int iRow)
        {
            HydraReelSet reelSet = GetReelSet(iSet);
            HydraSymbol symbol = reelSet.GetHydraSlotReel(iReel).GetReelSymbol(iRow);

            PhantomRect r = symbol.GetRectAtCurrentPosition();

            return r;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            // 2500 ms for normal play; insta-spins skip the transition.
            return bInstaSpinsEnabled ? 0f : 2500;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return bInstaSpinsEnabled ? 0f : 2500;
        }

        #endregion
    }
}
