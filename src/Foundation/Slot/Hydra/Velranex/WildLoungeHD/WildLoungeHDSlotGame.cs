/*
 * Runs a five-reel, four-row, 100-line slot game on top of HydraReelSlotGame. The Init overrides
 * build its sprites, symbols, paylines and five reel sets from the asset maps and the math model:
 * set 0 serves the base game and sets 1–4 serve free spins. It then reacts to each reel landing
 * and queues bonus rounds, identified by integer IDs, after each spin. InitBonus and UpdateBonus
 * dispatch on the current ID to matching Init/Update pairs, and most of these wait on
 * pSprite_DummyTimer before calling CheckPayoutStatus. Free-spin state is shared through
 * iRetriggerCount, which selects the active free-spin reel set, and iFreeSpinsTotalRetriggers, the
 * retrigger budget read from the math model. A cheat window can force a bonus-triggering landing
 * and cycle a retrigger override in the math model.
 */
using System;
using UnityEngine;
using RENNOTIA.Phantom;
using RENNOTIA.Phantom.Controls;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLoungeHD
{
    //*************************************************************************
    /// <summary>
    /// A Wild Lounge HD slot game.
    /// </summary>
    //*************************************************************************
    public class WildLoungeHDSlotGame : HydraReelSlotGame
    {
        #region ASSET MAPS

        //*********************************************************************
        // Individual Asset Maps.
        //*********************************************************************
        protected WildLoungeHDAssetMap assetMap_WildLounge;
        /// <summary>
        /// The Velranex base map supplies the coin, bill and gem particle systems used by
        /// InitCelebrations. The Wild Lounge map supplies the rest: art, sounds, fonts, the math
        /// loader and the numbered layout rects read throughout this class.
        /// </summary>
        protected HydraVelranexAssetMap assetMap_VelranexBase;

        #endregion ASSET MAPS

        //*********************************************************************
        // Touch to start states.
        //*********************************************************************
        private const int TOUCH_TO_START_WAITING = 7;
        /// <summary>
        /// UpdateTouchToStart stays in WAITING until the mouse button is released or insta spins is
        /// on, then moves to OUT while the reversed transition plays. iTouchToStartState starts at
        /// 0, which matches neither value, so UpdateTouchToStart does nothing until
        /// InitTouchToStart sets WAITING.
        /// </summary>
        private const int TOUCH_TO_START_OUT = 8;

        //*********************************************************************
        // Common information.
        //*********************************************************************
        protected int[][] paylines;
        /// <summary>
        /// Passed to every reel set together with paylines. InitPaylineRenderer allocates 100
        /// entries, one per payline index, and assigns no colors, so each entry keeps the default
        /// PhantomColor value.
        /// </summary>
        protected PhantomColor[] paylineColors;
        /// <summary>
        /// Indexed by symbol ID 0–12, the same index passed to HydraSymbolUnclipped and to the math
        /// model's pay lookup. Symbol 0 is set up as the wild and symbol 12 as the bonus/scatter.
        /// </summary>
        public HydraSymbol[] pSymbols_Main = new HydraSymbol[13]; //used for most of the game
        /// <summary>
        /// Reel sets 1, 2, 3 and 4 are all built from this one array. Changing a free-spin symbol
        /// here therefore changes it in every free-spin set.
        /// </summary>
        public HydraSymbol[] pSymbols_Free = new HydraSymbol[13]; //used in the Free Spins reel set (sets won't have walls)

        //*********************************************************************
        // Symbols for each game that won't be in Hydra
        //*********************************************************************
        public PhantomSprite[] pSprites_WildStack = new PhantomSprite[5];
        /// <summary>
        /// A second layer of the free-spin intro. InitFSTransIn starts it 500 ms into the intro,
        /// and UpdateTouchToStart reconfigures its playback and restarts it when the player
        /// touches.
        /// </summary>
        public PhantomSprite pSprite_TransInAnim_TrafficLight;
        /// <summary>
        /// Used in both directions. InitFSTransIn plays it forward from a fresh clone.
        /// UpdateTouchToStart replaces its tile map with a reversed clone that starts from the
        /// frame the forward run had reached.
        /// </summary>
        public PhantomSprite pSprite_TransInAnim;
        /// <summary>
        /// Follows the same pattern as the intro sprite. InitFSTallyBonus plays it forward, then
        /// InitFSTransOut rebuilds it reversed from the current frame.
        /// </summary>
        public PhantomSprite pSprite_TransOutAnim;
        /// <summary>
        /// The base plate and the free-spin plate are drawn on top of each other.
        /// FadeToFreeSpinReelPlate and FadeBackToBaseReelPlate crossfade them, so normally only one
        /// is opaque.
        /// </summary>
        public PhantomSprite pSprite_Background_BG;
        public PhantomSprite pSprite_Background_FS;
        public PhantomSprite pSprite_ReelFrame;
        /// <summary>
        /// Shown by SetupPostSpinVariables when the base-game result already holds a line won by
        /// symbol 12. It is faded out by HandleReelLandedEvent when the last reel lands.
        /// </summary>
        public PhantomSprite pSprite_PreCogAnim;
        public PhantomSprite pSprite_FiveOfAKind;
        /// <summary>
        /// Created and drawn by this class. InitCelebrations separately hands pAEComp_BigWin to the
        /// celebration manager.
        /// </summary>
        public PhantomSprite pSprite_BigWin;
        /// <summary>
        /// Retrigger banner, faded in and out by InitFSRetrigger.
        /// </summary>
        public PhantomSprite pSprite_MoreFS;
        /// <summary>
        /// Built and drawn with the other overlays, but no bonus step shown here changes its fade
        /// level from 0.
        /// </summary>
        public PhantomSprite pSprite_FSTally;
        /// <summary>
        /// A text sprite whose contents are written by m_Accumulator_FSAmount as the free-spin
        /// total counts up during the tally bonus.
        /// </summary>
        public PhantomSprite pSprite_TallyWinAmount;
        /// <summary>
        /// Particle overlay that starts and stops together with pSprite_PreCogAnim.
        /// </summary>
        public PhantomSprite pSprite_ANTP_Bubble;
        /// <summary>
        /// Particle overlay that is visible and animating from InitPhantomSprites onward.
        /// RenderGameOverlay updates and draws it every frame.
        /// </summary>
        public PhantomSprite pSprite_PLT_Bubble;
        /// <summary>
        /// This sprite is never drawn. It only holds queued dummy actions that serve as the wait
        /// for the current bonus step. Each bonus Update method polls ActionsComplete on it, and
        /// UpdateGame advances it every frame.
        /// </summary>
        protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();
        /// <summary>
        /// This sprite is never drawn. It schedules the credit-rack sounds of the tally bonus at
        /// fixed offsets, and UpdateGame advances it every frame.
        /// </summary>
        protected PhantomSprite pSprite_SoundTimer = new PhantomSprite();
        //*********************************************************************
        // Special Lists for this game
        //*********************************************************************
        protected PhantomArrayList<HydraSymbol> pList_BonusSymbols_Landing = new PhantomArrayList<HydraSymbol>();
        /// <summary>
        /// Bonus symbols found in row 0 or row 5 of a landed reel. They are hidden without a
        /// landing animation, and ResetBonusLandingAnim makes them visible again.
        /// </summary>
        protected PhantomArrayList<HydraSymbol> pList_BonusSymbols_Other = new PhantomArrayList<HydraSymbol>();
        /// <summary>
        /// Parallel to pList_BonusSymbols_Landing: entry i is the landing animation drawn over
        /// hidden symbol i. Both lists are added to and cleared together so their indices stay
        /// aligned.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_BonusLanding = new PhantomArrayList<PhantomSprite>();

        //*********************************************************************
        // Other
        //*********************************************************************
        protected CreditAccumulator m_Accumulator_FSAmount;
        /// <summary>
        /// Counts the anticipation sounds played during the current spin. It is the index into
        /// pSamples_anticipation and is reset to 0 by ResetSpinBasedVariables.
        /// </summary>
        protected int iNumberOfBonusSymbol = 0;
        protected int iTouchToStartState = 0;
        /// <summary>
        /// Set to 5 and 4 by InitPreAssetVariables. InitReelSet uses a local with the same
        /// reel-count name, taken from the probability table, so that method does not read this
        /// field.
        /// </summary>
        protected int iNumberOfReels = 0;
        protected int iNumberOfRows = 0;

        protected int iMaxFreeSpinCount = 28;
        /// <summary>
        /// Remaining retrigger budget. AddFreeSpinsBonusToQueue loads it from the math model, and
        /// bIsMoreFreeSpinsAwarded uses one unit each time the free spins run out.
        /// </summary>
        protected int iFreeSpinsTotalRetriggers = 0; //total number of retriggers, not spins
        /// <summary>
        /// During free spins the active reel set ID is 1 plus this value. AddFreeSpinsBonusToQueue
        /// resets it to 0, and InitFSRetrigger increments it.
        /// </summary>
        protected int iRetriggerCount = 0; //number of retriggers, including base game play not an accurate count, does reset
        /// <summary>
        /// Set by HandleReelLandedEvent when the fifth reel lands as a full column of wilds. It
        /// makes InitWildStack wait a full stack animation, and ResetSpinBasedVariables clears it
        /// each spin.
        /// </summary>
        protected bool bWildStackOnLastReel = false;

        #region CHEAT WINDOW

        //*********************************************************************
        // Cheat Window Buttons
        //*********************************************************************
        protected int iFSCheatButton = 0;
        /// <summary>
        /// -1 means no override. CheatFSRetrigger cycles this value and copies it into the math
        /// model's retrigger override.
        /// </summary>
        protected int iCHEATRetriggerCount = -1;

        #endregion CHEAT WINDOW




        //*********************************************************************
        // Method: WildLoungeHDSlotGame
        /// <summary>
        /// Constructor.
        /// </summary>
        //*********************************************************************
        public WildLoungeHDSlotGame()
        {

        }

        //*********************************************************************
        // Method: GetSlotName
        /// <summary>
        /// Gets the name of this slot game.
        /// </summary>
        /// <returns>The name.</returns>
        //*********************************************************************
        public override string GetSlotName()
        {
            return "Wild Lounge HD";
        }

        //*********************************************************************
        // Method: GetIntroMusic
        /// <summary>
        /// Gets the unique studio logo intro music.
        /// </summary>
        /// <returns>The music.</returns>
        //*********************************************************************
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_WildLounge.pSample_WLGameIntro;
        }

        //*********************************************************************
        // Method: InitPreAssetVariables
        /// <summary>
        /// Initializes variables that must be created before assets are loaded.
        /// </summary>
        //*********************************************************************
        public override void InitPreAssetVariables()
        {
            // Base defaults are applied first so the values below replace them. The 5×4 grid set
            // here is read later: iNumberOfRows sizes every reel in InitReelSet, and
            // iNumberOfReels bounds the landing logic, the bonus count and the cheat arrays.
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = 100;
            m_iNumberOfPaycharts = 4;
            m_iPaylinesBetCount = 100;
            m_iBetPerLine = CONFIG_defaultBetPerLine;
            iNumberOfReels = 5;
            iNumberOfRows = 4;
        }

        //*********************************************************************
        // Method: InitializeAssetMaps
        /// <summary>
        /// Initializes the asset maps. Add as many as you need.
        /// LOGO_ASSETMAP(0) is asset 0.
        /// ASSETMAP_CORE(1) is asset 1.
        /// Thus, start your first asset map at 2.
        /// </summary>
        //*********************************************************************
        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();

            // Both maps are built on the same atlas. They are registered after the base maps,
            // matching the index order described in the summary above.
            assetMap_WildLounge = new WildLoungeHDAssetMap(atlas);
            assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);

            assetMapManager.Add(assetMap_WildLounge);
            assetMapManager.Add(assetMap_VelranexBase);
        }

        //*********************************************************************
        // Method: InitPaycharts
        /// <summary>
        /// Initialize the paycharts.
        /// </summary>
        //*********************************************************************
        public override void InitPaycharts()
        {
            base.InitPaycharts();

            // The paychart reuses the base click sample and takes its glass area from layout rect
            // 0 of the Wild Lounge map.
            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
            m_pPaychartObject.SetPayglassDrawRect(assetMap_WildLounge.cl_WildLounge.GetRect(0));
            // One page sprite is created per composition, in array order, so page order follows
            // pAEComp_PayPages.
            for (int i = 0; i < assetMap_WildLounge.pAEComp_PayPages.Length; i++)
            {
                PhantomSprite currentSprite = new PhantomSprite();
                currentSprite.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_PayPages[i]);
                m_pPaychartObject.AddPaychartPageSprite(currentSprite);
            }
        }

        //*********************************************************************
        // Method: HandleNextPaychart
        /// <summary>
        /// Handles the click of the button to view the next paychart page.
        /// </summary>
        //*********************************************************************
        public override void HandleNextPaychart(SlotEvent e)
        {
            // Only the click sample is played here; this override adds nothing else.
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        //*********************************************************************
        // Method: HandlePreviousPaychart
        /// <summary>
        /// Handles the click of the button to view the previous paychart page.
        /// </summary>
        //*********************************************************************
        public override void HandlePreviousPaychart(SlotEvent e)
        {
            // Only the click sample is played here; this override adds nothing else.
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        //*********************************************************************
        // Method: HandleReturnToGamePaychart
        /// <summary>
        /// Handles the click of the button to hide the paycharts from view.
        /// </summary>
        //*********************************************************************
        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            // Only the click sample is played here; this override adds nothing else.
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        //*********************************************************************
        // Method: InitPhantomSprites
        /// <summary>
        /// Initializes the PhantomSprites.
        /// </summary>
        //*********************************************************************
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            #region Sprites to go otuside of Hydra reels

            // One wild-stack overlay per reel. Each gets its own clone of symbol-win composition
            // 13, so stacks on different reels animate independently. Reel i is placed at layout
            // point 2 + i, the same index GetRectForReel uses for reel rects, so each overlay sits
            // over its reel. All start invisible.
            for (int i = 0; i < pSprites_WildStack.Length; i++)
            {
                pSprites_WildStack[i] = new PhantomSprite();
                pSprites_WildStack[i].CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_SymbolWins[13].Clone());
                pSprites_WildStack[i].SetMidPosition(assetMap_WildLounge.cl_WildLounge.GetNewMidPoint(2 + i));
                pSprites_WildStack[i].SetFadeLevel(0.0f);
            }
            // The base plate starts opaque and the free-spin plate transparent, which is the state
            // FadeBackToBaseReelPlate restores.
            pSprite_Background_BG = new PhantomSprite();
            pSprite_Background_BG.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_Background_BG);
            pSprite_Background_BG.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_Background_BG.SetFadeLevel(1.0f);

            pSprite_Background_FS = new PhantomSprite();
            pSprite_Background_FS.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_Background_FS);
            pSprite_Background_FS.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_Background_FS.SetFadeLevel(0.0f);

            // This overlay and the ones that follow are centered at (0.5, 0.5) and start fully
            // faded out. Each is made visible only by the bonus step that uses it.
            pSprite_FiveOfAKind = new PhantomSprite();
            pSprite_FiveOfAKind.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_FiveOfAKind);
            pSprite_FiveOfAKind.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_FiveOfAKind.SetFadeLevel(0.0f);

            // The reel frame is the one overlay of this group that starts opaque.
            // RenderReelPlateLayer draws it over both background plates.
            pSprite_ReelFrame = new PhantomSprite();
            pSprite_ReelFrame.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_ReelFrame);
            pSprite_ReelFrame.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_ReelFrame.SetFadeLevel(1.0f);

            pSprite_BigWin = new PhantomSprite();
            pSprite_BigWin.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_BigWin);
            pSprite_BigWin.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_BigWin.SetFadeLevel(0.0f);

            pSprite_MoreFS = new PhantomSprite();
            pSprite_MoreFS.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_MoreFreeSpin);
            pSprite_MoreFS.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_MoreFS.SetFadeLevel(0.0f);

            pSprite_FSTally = new PhantomSprite();
            pSprite_FSTally.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_FSTally);
            pSprite_FSTally.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_FSTally.SetFadeLevel(0.0f);

            pSprite_TransInAnim_TrafficLight = new PhantomSprite();
            pSprite_TransInAnim_TrafficLight.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_TransIn_TrafficLight);
            pSprite_TransInAnim_TrafficLight.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_TransInAnim_TrafficLight.SetFadeLevel(0.0f);

            pSprite_TransInAnim = new PhantomSprite();
            pSprite_TransInAnim.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_TransIn);
            pSprite_TransInAnim.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_TransInAnim.SetFadeLevel(0.0f);

            pSprite_TransOutAnim = new PhantomSprite();
            pSprite_TransOutAnim.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_TransOut);
            pSprite_TransOutAnim.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_TransOutAnim.SetFadeLevel(0.0f);

            pSprite_PreCogAnim = new PhantomSprite();
            pSprite_PreCogAnim.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_PreCog);
            pSprite_PreCogAnim.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_PreCogAnim.SetFadeLevel(0.0f);

            pSprite_TallyWinAmount = new PhantomSprite();
            // Starts as empty text in the tally font. Layout point 9 centers it, and the width of
            // rect 9 limits how wide it is drawn.
            pSprite_TallyWinAmount.CreateFromText(string.Empty, assetMap_WildLounge.pFont_Tally);
            pSprite_TallyWinAmount.SetMidPosition(assetMap_WildLounge.cl_WildLounge.GetNewMidPoint(9));
            pSprite_TallyWinAmount.SetDrawWithinWidth(assetMap_WildLounge.cl_WildLounge.GetRect(9).w);
            pSprite_TallyWinAmount.SetFadeLevel(0.0f);

            pSprite_ANTP_Bubble = new PhantomSprite();
            pSprite_ANTP_Bubble.CreateFromParticleSystem(assetMap_WildLounge.pParticle_ANTP_Bubble);
            pSprite_ANTP_Bubble.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_ANTP_Bubble.SetFadeLevel(0.0f);

            // Unlike the other overlays, this particle layer starts visible and animating and is
            // never faded by the bonus code.
            pSprite_PLT_Bubble = new PhantomSprite();
            pSprite_PLT_Bubble.CreateFromParticleSystem(assetMap_WildLounge.pParticle_PLT_Bubble);
            pSprite_PLT_Bubble.SetMidPosition(new PhantomPoint(.5f, .5f));
            pSprite_PLT_Bubble.SetFadeLevel(1.0f);
            pSprite_PLT_Bubble.StartAnimation();

            // The accumulator writes its running total into the tally text sprite in abbreviated
            // money form. InitFSTallyBonus feeds it the free-spin win, UpdateGame advances it, and
            // InitFSTransOut resets it.
            m_Accumulator_FSAmount = new CreditAccumulator(pSprite_TallyWinAmount);
            m_Accumulator_FSAmount.SetUsesAbbreviatedMoneyString(true);

            #endregion
        }

        //*********************************************************************
        // Method: InitCelebrations
        /// <summary>
        /// Initializes the celebration values that will only vary by reel
        /// with key game differences in play, bonus, and game over states.
        /// </summary>
        //*********************************************************************
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // All base and free-spin celebration settings are placed on this local object, which
            // is only stored in pSlotCelebrationManager once fully configured.
            WildLoungeHDCelebrations pTemp = new WildLoungeHDCelebrations(true);
            #region Set up Base Celebrations
            pTemp.InitBaseSamples(assetMap_WildLounge.pSamples_ST1_BG_CR, null);
            #endregion

            #region Set up Free Spin Celebrations
            pTemp.InitFreeSpinSamples(assetMap_WildLounge.pSample_FGLoop, assetMap_WildLounge.pSample_FGRollUp, assetMap_WildLounge.pSample_FGRollUpEnd);
            #endregion

            // Nine win amounts are paired by index with nine count-up durations. For example,
            // entry 2 pairs 41 with 2600 and the last pairs 10000000 with 160922. Both arrays must
            // keep the same length.
            int[] iWinAmounts = new int[] { 0, 25, 41, 97, 161, 241, 520, 1250, 10000000 };
            float[] fCountupDurations = new float[] { 959, 2165, 2600, 4381, 9686, 26107, 35000, 80172, 160922 };
            pTemp.SetWinAmountsAndCountupDurations(iWinAmounts, fCountupDurations);
            pTemp.SetFreeSpinMusicFadeInDuration(250);
            pTemp.SetPlayTrailingAudioForBangups(true);

            // Threshold levels 0–3 get values 0, 10, 25 and 50. Levels 1–3 are the ones given a
            // particle system and a looping sound below.
            pTemp.SetThreshold(0, 0);
            pTemp.SetThreshold(1, 10);
            pTemp.SetThreshold(2, 25);
            pTemp.SetThreshold(3, 50);

            // Each main particle system is registered under the level number that the matching
            // SetMainAreaParticleSystemToLoopWithDelay call uses.
            pTemp.AddMainParticleSystem(assetMap_VelranexBase.pParticle_Coins, 1);
            pTemp.AddMainParticleSystem(assetMap_VelranexBase.pParticle_CoinsAndBills, 2);
            pTemp.AddMainParticleSystem(assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 3);

            // Each level loops its particles with a 2500 delay and its own hopper or gem sample.
            // The level number must match the one used in AddMainParticleSystem above.
            pTemp.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500, assetMap_WildLounge.pSample_hopperCoins);
            pTemp.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500, assetMap_WildLounge.pSample_hopperCoinsClap);
            pTemp.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2500, assetMap_WildLounge.pSample_Set3_CoinsAndGems);

            pTemp.AddBigWinGraphic(assetMap_WildLounge.pAEComp_BigWin);
            pSlotCelebrationManager = pTemp;
        }

        //*********************************************************************
        // Method: InitMathModel
        /// <summary>
        /// Initializes the math model.
        /// </summary>
        //*********************************************************************
        public override void InitMathModel()
        {
            base.InitMathModel();
            // The model is created and loaded here. InitSymbolLists reads symbol pays from it and
            // InitReelSets reads reel probabilities, so both rely on this having run first.
            mathModel = new WildLoungeHDMathModel();
            mathModel.SetMathLoader(assetMap_WildLounge.ml_WildLounge);
            mathModel.InitMathVars();
        }

        //*********************************************************************
        // Method: InitPaylineRenderer
        /// <summary>
        /// Initializes the Payline Renderer.
        /// </summary>
        //*********************************************************************
        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();

            // Each entry lists, for reels 0–4 in order, the row the line passes through, with rows
            // numbered 1–4. For example, paylines[4] = {2, 3, 4, 3, 2} dips from row 2 down to row
            // 4 on the middle reel and back. The array index is the payline number handed to the
            // reel sets.
            paylines = new int[100][];
            paylines[0] = new int[] { 2, 2, 2, 2, 2 };
            paylines[1] = new int[] { 3, 3, 3, 3, 3 };
            paylines[2] = new int[] { 1, 1, 1, 1, 1 };
            paylines[3] = new int[] { 4, 4, 4, 4, 4 };
            paylines[4] = new int[] { 2, 3, 4, 3, 2 };
            paylines[5] = new int[] { 3, 2, 1, 2, 3 };
            paylines[6] = new int[] { 1, 1, 2, 3, 4 };
            paylines[7] = new int[] { 4, 4, 3, 2, 1 };
            paylines[8] = new int[] { 2, 1, 1, 1, 2 };
            paylines[9] = new int[] { 3, 4, 4, 4, 3 };
            paylines[10] = new int[] { 1, 2, 3, 4, 4 };
            paylines[11] = new int[] { 4, 3, 2, 1, 1 };
            paylines[12] = new int[] { 2, 1, 2, 3, 2 };
            paylines[13] = new int[] { 3, 4, 3, 2, 3 };
            paylines[14] = new int[] { 1, 2, 1, 2, 1 };
            paylines[15] = new int[] { 4, 3, 4, 3, 4 };
            paylines[16] = new int[] { 2, 3, 2, 1, 2 };
            paylines[17] = new int[] { 3, 2, 3, 4, 3 };
            paylines[18] = new int[] { 1, 2, 2, 2, 1 };
            paylines[19] = new int[] { 4, 3, 3, 3, 4 };
            paylines[20] = new int[] { 2, 2, 3, 4, 4 };
            paylines[21] = new int[] { 3, 3, 2, 1, 1 };
            paylines[22] = new int[] { 2, 2, 1, 2, 2 };
            paylines[23] = new int[] { 3, 3, 4, 3, 3 };
            paylines[24] = new int[] { 2, 3, 3, 3, 4 };
            paylines[25] = new int[] { 3, 2, 2, 2, 1 };
            paylines[26] = new int[] { 1, 1, 2, 1, 1 };
            paylines[27] = new int[] { 4, 4, 3, 4, 4 };
            paylines[28] = new int[] { 1, 2, 3, 3, 4 };
            paylines[29] = new int[] { 4, 3, 2, 2, 1 };
            paylines[30] = new int[] { 1, 1, 1, 2, 3 };
            paylines[31] = new int[] { 4, 4, 4, 3, 2 };
            paylines[32] = new int[] { 2, 1, 1, 2, 3 };
            paylines[33] = new int[] { 3, 4, 4, 3, 2 };
            paylines[34] = new int[] { 1, 2, 2, 3, 4 };
            paylines[35] = new int[] { 4, 3, 3, 2, 1 };
            paylines[36] = new int[] { 2, 1, 2, 3, 4 };
            paylines[37] = new int[] { 3, 4, 3, 2, 1 };
            paylines[38] = new int[] { 1, 2, 3, 4, 3 };
            paylines[39] = new int[] { 4, 3, 2, 1, 2 };
            paylines[40] = new int[] { 1, 2, 3, 2, 1 };
            paylines[41] = new int[] { 4, 3, 2, 3, 4 };
            paylines[42] = new int[] { 3, 2, 2, 2, 3 };
            paylines[43] = new int[] { 2, 3, 3, 3, 2 };
            paylines[44] = new int[] { 4, 3, 2, 2, 3 };
            paylines[45] = new int[] { 1, 2, 3, 3, 2 };
            paylines[46] = new int[] { 2, 3, 4, 4, 3 };
            paylines[47] = new int[] { 3, 2, 1, 1, 2 };
            paylines[48] = new int[] { 3, 2, 2, 3, 4 };
            paylines[49] = new int[] { 2, 3, 3, 2, 1 };
            paylines[50] = new int[] { 3, 2, 2, 1, 1 };
            paylines[51] = new int[] { 2, 3, 3, 4, 4 };
            paylines[52] = new int[] { 1, 1, 2, 2, 3 };
            paylines[53] = new int[] { 4, 4, 3, 3, 2 };
            paylines[54] = new int[] { 1, 2, 2, 3, 3 };
            paylines[55] = new int[] { 4, 3, 3, 2, 2 };
            paylines[56] = new int[] { 2, 2, 3, 3, 4 };
            paylines[57] = new int[] { 3, 3, 2, 2, 1 };
            paylines[58] = new int[] { 1, 1, 2, 3, 3 };
            paylines[59] = new int[] { 4, 4, 3, 2, 2 };
            paylines[60] = new int[] { 1, 2, 2, 2, 3 };
            paylines[61] = new int[] { 4, 3, 3, 3, 2 };
            paylines[62] = new int[] { 2, 2, 3, 2, 2 };
            paylines[63] = new int[] { 3, 3, 2, 3, 3 };
            paylines[64] = new int[] { 3, 4, 3, 4, 3 };
            paylines[65] = new int[] { 2, 1, 2, 1, 2 };
            paylines[66] = new int[] { 2, 3, 2, 3, 2 };
            paylines[67] = new int[] { 3, 2, 3, 2, 3 };
            paylines[68] = new int[] { 3, 2, 1, 2, 1 };
            paylines[69] = new int[] { 2, 3, 4, 3, 4 };
            paylines[70] = new int[] { 1, 2, 1, 2, 3 };
            paylines[71] = new int[] { 4, 3, 4, 3, 2 };
            paylines[72] = new int[] { 1, 4, 1, 4, 1 };
            paylines[73] = new int[] { 4, 1, 4, 1, 4 };
            paylines[74] = new int[] { 4, 4, 1, 4, 4 };
            paylines[75] = new int[] { 1, 1, 4, 1, 1 };
            paylines[76] = new int[] { 1, 3, 1, 3, 1 };
            paylines[77] = new int[] { 4, 2, 4, 2, 4 };
            paylines[78] = new int[] { 2, 4, 2, 4, 2 };
            paylines[79] = new int[] { 3, 1, 3, 1, 3 };
            paylines[80] = new int[] { 1, 3, 3, 3, 1 };
            paylines[81] = new int[] { 4, 2, 2, 2, 4 };
            paylines[82] = new int[] { 2, 4, 4, 4, 2 };
            paylines[83] = new int[] { 3, 1, 1, 1, 3 };
            paylines[84] = new int[] { 1, 3, 2, 3, 1 };
            paylines[85] = new int[] { 4, 2, 3, 2, 4 };
            paylines[86] = new int[] { 2, 4, 3, 4, 2 };
            paylines[87] = new int[] { 3, 1, 2, 1, 3 };
            paylines[88] = new int[] { 2, 3, 1, 3, 2 };
            paylines[89] = new int[] { 3, 2, 4, 2, 3 };
            paylines[90] = new int[] { 3, 4, 2, 4, 3 };
            paylines[91] = new int[] { 2, 1, 3, 1, 2 };
            paylines[92] = new int[] { 1, 4, 4, 4, 1 };
            paylines[93] = new int[] { 4, 1, 1, 1, 4 };
            paylines[94] = new int[] { 2, 4, 1, 4, 2 };
            paylines[95] = new int[] { 3, 1, 4, 1, 3 };
            paylines[96] = new int[] { 3, 4, 1, 4, 3 };
            paylines[97] = new int[] { 2, 1, 4, 1, 2 };
            paylines[98] = new int[] { 1, 4, 2, 4, 1 };
            paylines[99] = new int[] { 4, 1, 3, 1, 4 };

            // One color per payline, left at the default value.
            paylineColors = new PhantomColor[100];
        }

        #region REELS/STRIPS/SYMBOLS
        //*********************************************************************
        // Method: InitSymbolLists
        /// <summary>
        /// Initializes the symbols and animations.
        /// </summary>
        //*********************************************************************
        protected override void InitSymbolLists()
        {
            int i = 0;
            // Layout rect 7 gives the width and height used for every symbol in both sets.
            PhantomRect rect = assetMap_WildLounge.cl_WildLounge.GetNewRect(7);
            for (i = 0; i < 13; i++)
            {
                // Two instances exist per symbol ID, one with base art and one with free-spin art.
                // Both get the same pays from the math model.
                HydraSymbol pSym = new HydraSymbolUnclipped(i, assetMap_WildLounge.pAnims_BaseSymbols[i], rect.w, rect.h);
                pSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Main[i] = pSym;

                pSym = new HydraSymbolUnclipped(i, assetMap_WildLounge.pAnims_FreeSymbols[i], rect.w, rect.h);
                pSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Free[i] = pSym;

                // Both sets receive the same win composition object from the asset map, not
                // clones, and the animation duration is read from it.
                pSymbols_Main[i].SetAECompAsSymbolAnimation(assetMap_WildLounge.pAEComp_SymbolWins[i]);
                pSymbols_Main[i].SetAnimationDuration(assetMap_WildLounge.pAEComp_SymbolWins[i].GetAnimationDuration());
                pSymbols_Free[i].SetAECompAsSymbolAnimation(assetMap_WildLounge.pAEComp_SymbolWins[i]);
                pSymbols_Free[i].SetAnimationDuration(assetMap_WildLounge.pAEComp_SymbolWins[i].GetAnimationDuration());
            }
            // Symbol 0 is made wild in both sets. Only the main set's symbol 12 is marked bonus
            // and scatter, made non-wild and drawn behind the other symbols. The free set's symbol
            // 12 gets none of these flags here.
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Main[12].SetWildBehavior(false, false);
            pSymbols_Main[12].SetIsBonusSymbol(true);
            pSymbols_Main[12].SetIsScatterSymbol(true);
            pSymbols_Main[12].SetRenderBehavior(true, true); //draw behind
            pSymbols_Free[0].SetWildBehavior(true, true);
        }

        //*********************************************************************
        // Method: InitReelSets
        /// <summary>
        /// Initializes the reel sets.
        /// </summary>
        //*********************************************************************
        protected override void InitReelSets()
        {
            // InitReelSet appends each new set to pListReelSets. The list index therefore equals
            // the set ID only while these calls stay in ascending order 0–4, and
            // GetAppropriateReelSet depends on that.
            base.InitReelSets();

            //*****************************************************************
            // Reelset 0 will be the regular reels.
            // It will be active.
            //*****************************************************************
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, paylines, paylineColors, ((WildLoungeHDMathModel)mathModel).GetReelProbsForSet(0));

            //*****************************************************************
            // Reelset 1, 2, 3, and 4 will be the free spin reels.
            //*****************************************************************
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, ((WildLoungeHDMathModel)mathModel).GetReelProbsForSet(1));
            // Sets 1–4 differ only in the probability table the math model returns for each ID.
            InitReelSet(2, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, ((WildLoungeHDMathModel)mathModel).GetReelProbsForSet(2));
            InitReelSet(3, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, ((WildLoungeHDMathModel)mathModel).GetReelProbsForSet(3));
            InitReelSet(4, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, ((WildLoungeHDMathModel)mathModel).GetReelProbsForSet(4));
        }

        //*********************************************************************
        // Method: InitReelSet
        /// <summary>
        /// Initializes a particular reel set based on SetID.
        /// </summary>
        /// <param name="iSetID">the reel set id</param>
        /// <param name="symbols">the symbols</param>
        /// <param name="paylines">the paylines</param>
        /// <param name="paylineColors">the payline colors</param>
        /// <param name="reelProbs">the reel probabilities</param>
        //*********************************************************************
        protected override void InitReelSet(int iSetID, long betPerLine,
            HydraSymbol[] symbols, int[][] paylines,
            PhantomColor[] paylineColors, int[][] reelProbs)
        {
            HydraReelSet thisReelSet;
            int i = 0;
            // The reel count comes from the number of probability rows passed in, not from the
            // field of the same name.
            int iNumberOfReels = reelProbs.Length;
            bool bIsActive = (iSetID == 0);

            thisReelSet = new HydraReelSet();
            // Every set reports landings to HandleReelLandedEvent with its own ID and asks
            // GetMultiplierForPayout for payout multipliers.
            thisReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            thisReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            thisReelSet.SetReelSetID(iSetID);

            thisReelSet.AttachPaylineShapes(paylines);
            thisReelSet.AttachPaylineColors(paylineColors);
            thisReelSet.SetBetPerLine(betPerLine);
            thisReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            thisReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);

            for (i = 0; i < iNumberOfReels; i++)
            {
                // Each reel shows iNumberOfRows rows and takes its rect from GetRectForReel. That
                // rect is the same for every set, so all five sets occupy the same screen area.
                HydraSlotReel newReel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i));
                // Symbols are sized directly from the rect set in InitSymbolLists instead of being
                // fitted to the reel.
                newReel.SetUseDirectSymbolSizeOption(true); //this should draw symbol overlaps
                thisReelSet.Add(newReel);
            }

            thisReelSet.SetUseConstantPaylineCycleRate(false);
            thisReelSet.AttachPaylineRenderer(InitReelSet_GetPaylineRenderer());
            // Only set 0 starts active, visible and broadcasting line info. The free-spin sets
            // stay off until ActivateFreeSpinReelAtIndex enables one of them.
            thisReelSet.SetIsActive(bIsActive);
            thisReelSet.SetIsVisible(bIsActive);
            thisReelSet.SetDoBroadcastLineInfo(bIsActive);

            if (!bIsActive)
            {
                // Every non-base set carries this encouragement text.
                thisReelSet.SetEncouragementMessage("Bonus Reels in Play!");
            }
            // Init runs only after all configuration calls, and the set is added to the list
            // afterwards.
            thisReelSet.Init();

            pListReelSets.Add(thisReelSet);
        }

        //*********************************************************************
        /// <summary>
        /// Initializes the Reel Set Payline Renderer for this game.
        /// By default, it will return a HydraPaylineRenderer.
        /// </summary>
        //*********************************************************************
        protected HydraPaylineRenderer InitReelSet_GetPaylineRenderer()
        {
            // Each reel set gets its own renderer instance, constructed with two null arguments.
            HydraPaylineRenderer pTemp = new HydraPaylineRenderer(null, null);
            return pTemp;
        }

        //*********************************************************************
        // Method: GetRectForReel
        /// <summary>
        /// Gets the rectangle for a reel.
        /// </summary>
        /// <param name="iSetID">Set ID</param>
        /// <param name="iReelID">Reel ID</param>
        /// <returns>The rect.</returns>
        //*********************************************************************
        public PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            // iSetID is ignored. Reels 0–4 map to layout rects 2–6 in every set.
            return assetMap_WildLounge.cl_WildLounge.GetRect(2 + iReelID);
        }

        //*********************************************************************
        // Method: GetAppropriateReelSet
        /// <summary>
        /// Gets the most appropriate reel set to show.
        /// </summary>
        /// <returns>The reel set.</returns>
        //*********************************************************************
        public HydraReelSet GetAppropriateReelSet()
        {
            // Relies on the list index matching the set ID, which InitReelSets' call order
            // guarantees.
            return pListReelSets.At(GetAppropriateReelSetID());
        }

        //*********************************************************************
        // Method: GetAppropriateReelSetID
        /// <summary>
        /// Gets the most appropriate reel set to show.
        /// </summary>
        /// <returns>The reel set id.</returns>
        //*********************************************************************
        public int GetAppropriateReelSetID()
        {
            // Example: after two retriggers iRetriggerCount is 2, so set 3 is used. Outside free
            // spins this always returns 0.
            if (m_bDoingFreeSpins)
            {
                return 1 + iRetriggerCount;
            }
            else
            {
                return 0;
            }
        }
        #endregion
        //*********************************************************************
        // Method: UpdateGame
        /// <summary>
        /// Update the game and anything on it.
        /// </summary>
        //*********************************************************************
        public override void UpdateGame()
        {
            base.UpdateGame();
            // The accumulator count-up advances here each frame, using penny denomination and the
            // current bet per line.
            m_Accumulator_FSAmount.Update(SlotMachineDenominations.PENNY, false, m_iBetPerLine);
            // Neither timer sprite is drawn. Updating them here is what moves their queued actions
            // forward, so bonus waits and scheduled tally sounds depend on these calls.
            pSprite_DummyTimer.Update();
            pSprite_SoundTimer.Update();
        }

        //*********************************************************************
        // Method: FadeToFreeSpinReelPlate
        /// <summary>
        /// Oddly have two different plates.  Could do this in one.  Having two
        /// for flexibility with the artwork.
        /// </summary>
        /// <param name="fDuration">the fade duration</param>
        //*********************************************************************
        public override void FadeToFreeSpinReelPlate(float fDuration)
        {
            // Both fades share one start time and duration, so the plates crossfade instead of
            // fading one after the other.
            float starttime = PhantomUtil.PhantomGetTimeMS();
            pSprite_Background_BG.QueueFade(starttime, 0, fDuration);
            pSprite_Background_FS.QueueFade(starttime, 1, fDuration);
        }

        //*********************************************************************
        // Method: FadeBackToBaseReelPlate
        /// <summary>
        /// Oddly have two different plates.  Could do this in one.  Having two
        /// for flexibility with the artwork.
        /// </summary>
        /// <param name="fDuration">the fade duration</param>
        //*********************************************************************
        public override void FadeBackToBaseReelPlate(float fDuration)
        {
            // The crossfade runs in the opposite direction: the base plate fades to 1 while the
            // free-spin plate fades to 0.
            float starttime = PhantomUtil.PhantomGetTimeMS();
            pSprite_Background_BG.QueueFade(starttime, 1, fDuration);
            pSprite_Background_FS.QueueFade(starttime, 0, fDuration);
        }

        //*********************************************************************
        // Method: ResetBonusLandingAnim
        /// <summary>
        /// Reset the Animations if we overran
        /// </summary>
        //*********************************************************************
        private void ResetBonusLandingAnim()
        {
            // Symbols hidden during landing are made visible again before the lists are cleared.
            // Otherwise they would stay invisible with nothing left to restore them.
            for (int i = 0; i < pList_BonusSymbols_Landing.Size(); i++)
            {
                pList_BonusSymbols_Landing.At(i).SetVisibility(true);
            }

            for (int i = 0; i < pList_BonusSymbols_Other.Size(); i++)
            {
                pList_BonusSymbols_Other.At(i).SetVisibility(true);
            }
            // The landing-sprite list is cleared in the same step as the symbol lists so the
            // pairing that RenderSymbolOverlayLayer checks holds afterwards.
            pList_BonusSymbols_Other.Clear();
            pList_BonusSymbols_Landing.Clear();
            pList_BonusLanding.Clear();
        }

        //*********************************************************************
        // Method: ResetSpinBasedVariables
        /// <summary>
        /// Reset variables that are based on each spin.
        /// </summary>
        //*********************************************************************
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            // Anticipation sound indexing and the wild-stack wait both start fresh each spin.
            iNumberOfBonusSymbol = 0;
            bWildStackOnLastReel = false;
            // Outside free spins, the previous spin's landing animations are removed and their
            // symbols re-shown. InitFSTransIn also calls the same reset when free spins begin.
            if (!m_DoingFreeSpins)
            {
                ResetBonusLandingAnim();
            }
            // Every wild-stack overlay is hidden and its pending fades and animation start are
            // cancelled. This keeps a stack queued on the previous spin from appearing on this
            // one.
            for (int i = 0; i < 5; i++)
            {
                pSprites_WildStack[i].SetFadeLevel(0);
                pSprites_WildStack[i].ClearActionsQueue();
                pSprites_WildStack[i].StopAnimation();
            }
        }
        #region RENDERING
        //*********************************************************************
        // Method: RenderReelPlateLayer
        /// <summary>
        /// Renders the symbols.
        /// </summary>
        //*********************************************************************
        public override void RenderReelPlateLayer()
        {
            // Draw order sets layering: the free-spin plate over the base plate, and the reel
            // frame over both.
            pSprite_Background_BG.Update();
            pSprite_Background_BG.Draw();
            pSprite_Background_FS.Update();
            pSprite_Background_FS.Draw();
            pSprite_ReelFrame.Update();
            pSprite_ReelFrame.Draw();
        }

        //*********************************************************************
        // Method: RenderGameOverlay
        /// <summary>
        /// Renders the overlay.
        /// </summary>
        //*********************************************************************
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            // Later draws appear on top. The tally amount is drawn last so it sits over the tally
            // art, and the intro traffic light is drawn over the intro animation.
            pSprite_PLT_Bubble.Update();
            pSprite_PLT_Bubble.Draw();
            pSprite_FiveOfAKind.Update();
            pSprite_FiveOfAKind.Draw();
            pSprite_TransInAnim.Update();
            pSprite_TransInAnim.Draw();
            pSprite_TransInAnim_TrafficLight.Update();
            pSprite_TransInAnim_TrafficLight.Draw();

            pSprite_TransOutAnim.Update();
            pSprite_TransOutAnim.Draw();
            pSprite_BigWin.Update();
            pSprite_BigWin.Draw();
            pSprite_MoreFS.Update();
            pSprite_MoreFS.Draw();
            pSprite_FSTally.Update();
            pSprite_FSTally.Draw();
            pSprite_TallyWinAmount.Update();
            pSprite_TallyWinAmount.Draw();
        }

        //*********************************************************************
        // Method: RenderSymbolOverlayLayer
        /// <summary>
        /// Render the Symbol overlay layer.
        /// </summary>
        //*********************************************************************
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            // Wild-stack overlays are drawn over the reel symbols.
            for (int i = 0; i < pSprites_WildStack.Length; i++)
            {
                pSprites_WildStack[i].Update();
                pSprites_WildStack[i].Draw();
            }
            // Landing animations are drawn only while both paired lists have the same size, so
            // index i always refers to a matching symbol and sprite.
            if (pList_BonusSymbols_Landing.Size() == pList_BonusLanding.Size())
            {
                for (int i = 0; i < pList_BonusSymbols_Landing.Size(); i++)
                {
                    // Copying the hidden symbol's transform and position each frame makes the
                    // landing animation follow it on the reel.
                    pList_BonusLanding.At(i).SetRenderTransform(pList_BonusSymbols_Landing.At(i).GetRenderTransform());
                    pList_BonusLanding.At(i).SetMidPosition(pList_BonusSymbols_Landing.At(i).GetMidPosition());
                    pList_BonusLanding.At(i).Update();
                    pList_BonusLanding.At(i).Draw();
                }
            }
            // The precog animation and its bubble particles are drawn above everything else in
            // this layer.
            pSprite_PreCogAnim.Update();
            pSprite_PreCogAnim.Draw();
            pSprite_ANTP_Bubble.Update();
            pSprite_ANTP_Bubble.Draw();
        }

        //*********************************************************************
        // Method: RenderBonusRound
        /// <summary>
        /// Renders the bonus round on top of the game layers.
        /// </summary>
        //*********************************************************************
        public override void RenderBonusRound()
        {
            // The game layers are redrawn after the base bonus rendering, so the reels and
            // overlays stay on screen during bonus rounds.
            base.RenderBonusRound();
            RenderGameLayers();
        }
        #endregion
        //*********************************************************************
        // Method: CalibrateNormalSpins
        /// <summary>
        /// Calibrates game for a normal spin.
        /// </summary>
        //*********************************************************************
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            // Restores the base plate, with the same duration of 1 that
            // ActivateFreeSpinReelAtIndex uses, and makes set 0 the only active, visible,
            // broadcasting set.
            FadeBackToBaseReelPlate(1);
            pListReelSets.At(0).SetIsActive(true);
            pListReelSets.At(0).SetIsVisible(true);
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);
            // Sets 1–4 have their payline cycling ended and are switched off. The size check skips
            // any ID not present in the list.
            for (int i = 1; i < 5; i++)
            {
                if (i < pListReelSets.Size())
                {
                    pListReelSets.At(i).EndPaylineCycle();
                    pListReelSets.At(i).SetIsActive(false);
                    pListReelSets.At(i).SetIsVisible(false);
                    pListReelSets.At(i).SetDoBroadcastLineInfo(false);
                }
            }
        }

        //*********************************************************************
        // Method: CalibrateFreeSpins
        /// <summary>
        /// Calibrates game for free spins.
        /// </summary>
        //*********************************************************************
        public override void CalibrateFreeSpins()
        {
            // Nothing is added to the base behaviour here. Switching to a free-spin set happens in
            // ActivateFreeSpinReelAtIndex, called from the touch-to-start and retrigger bonuses.
            base.CalibrateFreeSpins();
        }

        //*********************************************************************
        // Method: ActivateFreeSpinReelAtIndex
        /// <summary>
        /// Fade its backgound connected to the reel and turn off other 
        /// ReelSets.
        /// </summary>
        //*********************************************************************
        private void ActivateFreeSpinReelAtIndex(int iActiveIndex)
        {
            // Every set, the base set included, is switched off first. Only the free-spin sets
            // have their payline cycling ended.
            FadeToFreeSpinReelPlate(1);
            //base is not to be activated
            for (int i = 0; i < 5; i++)
            {
                if (i < pListReelSets.Size())
                {
                    if (i != 0) pListReelSets.At(i).EndPaylineCycle();
                    pListReelSets.At(i).SetIsActive(false);
                    pListReelSets.At(i).SetIsVisible(false);
                    pListReelSets.At(i).SetDoBroadcastLineInfo(false);
                }
            }

            // The chosen set has RandomizeReels called on it before being shown. An index beyond
            // the list size leaves every set switched off.
            if (iActiveIndex < pListReelSets.Size())
            {
                pListReelSets.At(iActiveIndex).RandomizeReels();
                pListReelSets.At(iActiveIndex).SetIsActive(true);
                pListReelSets.At(iActiveIndex).SetIsVisible(true);
                pListReelSets.At(iActiveIndex).SetDoBroadcastLineInfo(true);
            }
        }

        //*********************************************************************
        // Method: SetupPostSpinVariables
        /// <summary>
        ///    Should set up post spin variables.
        /// </summary>
        //*********************************************************************
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            // The precog hint is only considered in the base game.
            if (!m_DoingFreeSpins)
            {
                // The set-0 result is checked for a winning line whose winning symbol is 12. On
                // the first match the precog animation and bubbles play, and both fade out once
                // one animation length has passed. The break ensures this happens only once per
                // spin.
                PhantomArrayList<WinningLineInfo> wllCurrentWinningLines = pListReelSets.At(0).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, false);
                foreach (WinningLineInfo currentWin in wllCurrentWinningLines)
                {
                    if (currentWin.GetWinningSymbol() == 12)
                    {
                        float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
                        float fAnimDuration = this.pSprite_PreCogAnim.GetAnimatingTileMap().GetAnimationDuration();
                        assetMap_WildLounge.pSample_PreCogBG.Play();
                        this.pSprite_PreCogAnim.SetFadeLevel(1.0f);
                        this.pSprite_PreCogAnim.StartAnimation();
                        this.pSprite_PreCogAnim.QueueFade(fCurrentTime + fAnimDuration, 1, 0, 1);
                        this.pSprite_ANTP_Bubble.SetFadeLevel(1.0f);
                        this.pSprite_ANTP_Bubble.StartAnimation();
                        this.pSprite_ANTP_Bubble.QueueFade(fCurrentTime + fAnimDuration, 1, 0, 1);
                        // Each landing stops the next reel, so delaying reel 0's stop by the
                        // animation length pushes back all later stops by the same amount.
                        pListReelSets.At(0).StopReel(0, fAnimDuration);
                        break;
                    }
                }
            }
        }
        //*********************************************************************
        // Method: HandleReelLandedEvent
        /// <summary>
        /// Handles play for when a reel lands.
        /// </summary>
        /// <param name="iReelID">Reel ID</param>
        //*********************************************************************
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            PhantomSample use;
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            // A reel whose count of symbol 0 equals iNumberOfRows (4) is a full wild column. Its
            // overlay fades in 275 after landing and fades out once one animation length has
            // passed after that.
            if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 0) == iNumberOfRows)
            {
                use = assetMap_WildLounge.pSample_WildStack;
                pSprites_WildStack[iReelID].QueueFade(fCurrentTime + 275, 1, 1);
                pSprites_WildStack[iReelID].QueueFade(fCurrentTime + 275 + pSprites_WildStack[iReelID].GetAnimatingTileMap().GetAnimationDuration(), 0, 1);
                pSprites_WildStack[iReelID].QueueStartAnimation(275);
                // A full wild column on the last reel makes InitWildStack wait for the stack
                // animation. In that case the last-reel precog fade-out branch below is skipped.
                if (iReelID == iNumberOfReels - 1)
                {
                    bWildStackOnLastReel = true;
                }
            }
            else if (iReelID != iNumberOfReels - 1)
            {
                // Reels 0–3 without a full wild column play either the next anticipation sound or
                // the plain reel-stop sound.
                if (IsBonusLandingSoundTriggered(iSetID, iReelID))
                {
                    // Example: a bonus on reel 1 plays pSamples_anticipation[0] and the count
                    // becomes 1. A bonus on reel 2 then plays [1] and the count becomes 2.
                    use = assetMap_WildLounge.pSamples_anticipation[iNumberOfBonusSymbol];
                    iNumberOfBonusSymbol++;
                }
                else
                {
                    use = assetMap_WildLounge.pSample_ST_BG_ReelStop1to4;
                }
            }
            else
            {
                // On the last reel, any running precog animation and bubbles are cancelled, faded
                // out over 500 and stopped at the end of that fade.
                this.pSprite_PreCogAnim.ClearActionsQueue();
                this.pSprite_PreCogAnim.QueueFade(fCurrentTime, 1.0f, 0.0f, 500);
                this.pSprite_PreCogAnim.QueueStopAnimation(fCurrentTime + 500);
                this.pSprite_ANTP_Bubble.ClearActionsQueue();
                this.pSprite_ANTP_Bubble.QueueFade(fCurrentTime, 1.0f, 0.0f, 500);
                this.pSprite_ANTP_Bubble.QueueStopAnimation(fCurrentTime + 500);
                use = assetMap_WildLounge.pSample_ST_BG_ReelStop5;
            }
            // Each landing stops the next reel 100 after this one. Reels after reel 0 are stopped
            // from here, one by one.
            if (iReelID < iNumberOfReels - 1)
            {
                pListReelSets.At(iSetID).StopReel(iReelID + 1, 100);
            }
            // Exactly one sample is chosen by the branches above and played per landing.
            use.Play();
            // GetSymbolRowOnReel returns -1 when symbol 12 is absent. When present, the symbol is
            // hidden and a fresh clone of composition 14 plays over it. The symbol and the sprite
            // are added as a pair.
            int iYRow = pListReelSets.At(iSetID).GetSymbolRowOnReel(iReelID, 12);
            if (iYRow != -1)
            {
                HydraSymbol pSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, iYRow);
                pSymbol.SetVisibility(false);
                PhantomSprite prePayLanding = new PhantomSprite();
                prePayLanding.CreateFromAnimatingTileMap(assetMap_WildLounge.pAEComp_SymbolWins[14].Clone());
                prePayLanding.SetFadeLevel(1.0f);
                prePayLanding.StartAnimation();
                pList_BonusSymbols_Landing.Add(pSymbol);
                pList_BonusLanding.Add(prePayLanding);
            }
            else if (pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, 0).GetIndex() == 12)
            {
                // Row 0 lies outside the row range 1–4 used by the paylines. A bonus symbol there
                // is only hidden, with no landing animation.
                HydraSymbol pSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, 0);
                pSymbol.SetVisibility(false);
                pList_BonusSymbols_Other.Add(pSymbol);
            }
            else if (pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, 5).GetIndex() == 12)
            {
                // Row 5 is handled like row 0: the symbol is hidden and recorded so
                // ResetBonusLandingAnim can restore it.
                HydraSymbol pSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, 5);
                pSymbol.SetVisibility(false);
                pList_BonusSymbols_Other.Add(pSymbol);
            }
        }

        //*********************************************************************
        // Method: IsBonusLandingSoundTriggered
        /// <summary>
        /// Returns true if the landings are right
        /// </summary>
        /// <param name="iReelID">Reel ID</param>
        //*********************************************************************
        private bool IsBonusLandingSoundTriggered(int iSetID, int iReelID)
        {
            // Reel 0 never triggers. Reel 1 triggers on any bonus symbol. Reels 2 and 3 trigger
            // only if every earlier reel from 1 did. Example: bonus symbols on reels 1 and 3 but
            // not 2 leave the count at 1 when reel 3 lands, so reel 3 plays the plain stop sound.
            if (iReelID == 1 &&
                GetNumberOfSymbolsOnReel(iSetID, iReelID, 12) > 0)
            {
                return true;
            }
            else if (iReelID == 2 &&
                iNumberOfBonusSymbol == 1 &&
                GetNumberOfSymbolsOnReel(iSetID, iReelID, 12) > 0)
            {
                return true;
            }
            else if (iReelID == 3 &&
                iNumberOfBonusSymbol == 2 &&
                GetNumberOfSymbolsOnReel(iSetID, iReelID, 12) > 0)
            {
                return true;
            }
            return false;
        }

        //*********************************************************************
        // Method: AddPrePayBonusRoundsToQueue
        /// <summary>
        /// Adds Pre-pay bonus rounds to the queue.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The wild-stack bonus is appended unconditionally at the end of this method, in the
            // base game and in free spins alike. Its wait is zero unless the last reel held a full
            // wild column.
            base.AddPrePayBonusRoundsToQueue(theQueue);

            //*****************************************************************
            // For reel set 0, if we HAVE 3 or more Bonus symbols...
            // 2nd Reel landings of Bonus need to trigger the Trans In
            // There are now three.  Add
            //      FSTransIn 
            // NOTE : THE STEP SKIP SPOTS TOUCH TO START FG.  IT MUST BE PLATED AFTER THIS.
            // Set the FreeSpinsCount for this bonus.
            //*****************************************************************
            if (!m_bDoingFreeSpins && GetNumberOfSymbolsOnReels(iNumberOfReels, 12) > 2)
            {
                // Symbol 12 is counted across all five reels of the current set. Example: one on
                // each of reels 0, 2 and 4 gives 3, which passes the check. The intro,
                // touch-to-start and free-spin bonuses are queued in that order.
                AddTransInBonusToQueue(theQueue);
                AddFreeGamesTouchToStartBonusToQueue(theQueue);
                AddFreeSpinsBonusToQueue(theQueue);
            }

            //*****************************************************************
            // Add FiveOfAKind Symbol reaction.  This needs to be prezeroed.
            //*****************************************************************
            if (IsThereAtLeastOneFiveOfAKindPayline())
            {
                // The five-of-a-kind bonus is queued whenever any current payline was won with
                // five symbols.
                AddFiveOfAKindBonusToQueue(theQueue);
            }

            //*****************************************************************
            // Lastly, whether in base game or FS, if there was a wild stack
            // throw that on yo.
            //*****************************************************************
            AddWildStackBonusToQueue(theQueue);
        }

        //*********************************************************************
        // Method: AddPostPayBonusRoundsToQueue
        /// <summary>
        /// Adds Post-pay bonus rounds to the queue.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            //*****************************************************************
            // This should be a Last Free Spin, which denotes
            // the FSRetrigger AND the FSTransOut AND the FSTally
            // The Retrigger should be added first.
            //*****************************************************************
            if (m_bDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                // With a retrigger left, only the retrigger bonus is queued and play continues.
                // Otherwise the tally bonus is queued before the transition out, which reverses
                // the tally's transition art.
                if (bIsMoreFreeSpinsAwarded())
                {
                    AddRetriggerBonusToQueue(theQueue);
                }
                else
                {
                    AddTallyBonusToQueue(theQueue);
                    AddTransOutBonusToQueue(theQueue);
                }
            }
        }

        //*********************************************************************
        // Method: bIsMoreFreeSpinsAwarded
        /// <summary>
        /// Uses up one of the remaining retriggers, if there is any.
        /// </summary>
        /// <returns>true if a retrigger was awarded.</returns>
        //*********************************************************************
        protected bool bIsMoreFreeSpinsAwarded()
        {
            // Example: a budget of 2 returns true the first two times the free spins run out and
            // false the third time. It never goes below 0.
            if (iFreeSpinsTotalRetriggers > 0)
            {
                iFreeSpinsTotalRetriggers--;
                return true;
            }
            return false;
        }

        //*********************************************************************
        // Method: IsThereAtLeastOneFiveOfAKindPayline
        /// <summary>
        /// Returns true if any payline won with five symbols.
        /// </summary>
        //*********************************************************************
        protected bool IsThereAtLeastOneFiveOfAKindPayline()
        {
            // True as soon as GetNumberOfFiveOfAKindPaylines finds one line.
            return GetNumberOfFiveOfAKindPaylines() > 0;
        }

        //*********************************************************************
        // Method: GetNumberOfFiveOfAKindPaylines
        /// <summary>
        /// Counts the paylines of the current reel set won with five symbols.
        /// </summary>
        /// <returns>The number of five of a kind paylines.</returns>
        //*********************************************************************
        protected int GetNumberOfFiveOfAKindPaylines()
        {
            int iCount = 0;
            // Chooses the same set ID as GetAppropriateReelSetID.
            int iSetID = m_bDoingFreeSpins ? 1 + iRetriggerCount : 0;
            // Zero bet amounts are passed because only each line's winningSymbolCount is read.
            PhantomArrayList<WinningLineInfo> wllLines = pListReelSets.At(iSetID).GetDummyPaylines(0L, 0L, m_bDoingFreeSpins);
            for (int i = 0; i < wllLines.Size(); i++)
            {
                if (wllLines.At(i).winningSymbolCount == 5)
                {
                    iCount++;
                }
            }
            return iCount;
        }

        //*********************************************************************
        // Method: GetNumberOfSymbolsOnReels
        /// <summary>
        /// Counts a symbol on the reels before the given reel.
        /// </summary>
        /// <param name="iReelID">the number of reels to look at</param>
        /// <param name="symbolType">the symbol to count</param>
        /// <returns>The count.</returns>
        //*********************************************************************
        protected int GetNumberOfSymbolsOnReels(int iReelID, int symbolType)
        {
            int iCount = 0;
            // Only reels 0 to iReelID − 1 are examined. Example: iReelID 3 counts reels 0, 1 and
            // 2, adding each reel's count of the symbol.
            for (int i = 0; i < iReelID; i++)
            {
                if (GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), i, symbolType) > 0)
                {
                    iCount += GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), i, symbolType);
                }
            }
            return iCount;
        }

        //*********************************************************************
        // Method: GetNumberOfFreeSpinsAwarded
        /// <summary>
        /// Gets the number of free spins awarded by the trigger.
        /// </summary>
        //*********************************************************************
        protected int GetNumberOfFreeSpinsAwarded()
        {
            // With a retrigger budget of N, a full free-spin round gives 7 × (N + 1) spins; for N
            // = 2 that is 21.
            return 7;
        }

        //*********************************************************************
        // Method: GetNumberOfRetriggerSpinsAwarded
        /// <summary>
        /// Gets the number of free spins awarded by a retrigger.
        /// </summary>
        //*********************************************************************
        protected int GetNumberOfRetriggerSpinsAwarded()
        {
            // InitFSRetrigger adds this many spins each time a retrigger is used.
            return 7;
        }

        //*********************************************************************
        // Method: GetTransitionOutOfFreeSpinModeDuration
        /// <summary>
        /// Gets the duration of the transition out of free spin mode.
        /// </summary>
        //*********************************************************************
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            // Insta spins shortens the transition from 1000 to 10.
            return bInstaSpinsEnabled ? 10f : 1000f;
        }

        //*********************************************************************
        // Method: InitBonusTriggered
        /// <summary>
        /// Plays the sounds of a triggered bonus.
        /// </summary>
        //*********************************************************************
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            // ID 1 is the free-spin intro. The precog sound fades out over 1000 and the alarm
            // sample plays.
            if (GetCurrentBonusID() == 1)
            {
                assetMap_WildLounge.pSample_PreCogBG.SetFadeOut(1000f);
                assetMap_WildLounge.pSample_ProgressiveAlarm.Play();
            }
        }

        //*********************************************************************
        // Method: AddTransInBonusToQueue
        /// <summary>
        /// Sets up the FSTransIn bonus.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bi = new BonusInformation();
            bi.bHideHUDItems = false;
            bi.bNeedsToShowPaylineInfo = false;
            bi.bNeedToShowTriggeredText = true;
            bi.eTaskType = BonusRoundTasks.BONUS;
            // ID 1 is dispatched to InitFSTransIn and UpdateFSTransIn.
            bi.iUniqueID = 1;
            // Insta spins cuts the triggered display from 500 to 5.
            bi.fTimeToShowTriggered = bInstaSpinsEnabled ? 5f : 500f;    //const
            bi.fTimeToTransitionOutOf = 1f;   //const
            bi.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(bi, theQueue);
        }

        //*********************************************************************
        // Method: AddFreeGamesTouchToStartBonusToQueue
        /// <summary>
        /// Sets up the touch to start bonus.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected virtual void AddFreeGamesTouchToStartBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bi = new BonusInformation();
            bi.bHideHUDItems = false;
            bi.bNeedsToShowPaylineInfo = false;
            bi.bNeedToShowTriggeredText = false;
            bi.eTaskType = BonusRoundTasks.BONUS;
            // ID 6 is dispatched to InitTouchToStart and UpdateTouchToStart.
            bi.iUniqueID = 6;
            bi.fTimeToShowTriggered = 1.0f;   //const
            bi.fTimeToTransitionOutOf = 1.0f;   //const
            bi.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(bi, theQueue);
        }

        //*********************************************************************
        // Method: AddFreeSpinsBonusToQueue
        /// <summary>
        /// Sets up the Free Spin bonus.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bi = new BonusInformation();
            bi.bHideHUDItems = false;
            // Showing payline info makes SetWinningLinesForFreeGamesBonus add the bonus-symbol
            // line to the reel set so it is highlighted.
            bi.bNeedsToShowPaylineInfo = true;
            bi.bNeedToShowTriggeredText = true;
            bi.eTaskType = BonusRoundTasks.FREE_SPINS;
            bi.iUniqueID = 0;
            bi.fTimeToShowTriggered = 1.0f;   //const
            bi.fTimeToTransitionOutOf = 1;   //const
            bi.m_bUsePayoutTaskQueue = true;
            bi.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
            // The budget is read once when free spins are triggered. The retrigger count is reset
            // so the first free-spin set is 1.
            iFreeSpinsTotalRetriggers = ((WildLoungeHDMathModel)mathModel).GetTotalFreeSpinRetriggers(); //to determine how many tocuh to start's happen
            iRetriggerCount = 0; //reset it
            // GetAppropriateReelSetID returns 0 here, since free spins have not started, so the
            // lines come from the base set where symbol 12 is flagged as bonus.
            SetWinningLinesForFreeGamesBonus(bi, GetAppropriateReelSetID());

            AddBonusToQueue(bi, theQueue);
        }

        //*********************************************************************
        // Method: AddWildStackBonusToQueue
        /// <summary>
        /// Sets up the WildStack bonus.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected virtual void AddWildStackBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bi = new BonusInformation();
            bi.bHideHUDItems = false;
            bi.bNeedsToShowPaylineInfo = false;
            bi.bNeedToShowTriggeredText = true;
            bi.eTaskType = BonusRoundTasks.BONUS;
            // ID 9 is dispatched to InitWildStack and UpdateWildStack.
            bi.iUniqueID = 9;
            bi.fTimeToShowTriggered = 1;   //const
            bi.fTimeToTransitionOutOf = 1.0f;   //const
            bi.m_bUsePayoutTaskQueue = false;
            bi.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS; //No animations before please. 

            AddBonusToQueue(bi, theQueue);
        }

        //*********************************************************************
        // Method: AddRetriggerBonusToQueue
        /// <summary>
        /// Sets up the FSRetrigger bonus.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bi = new BonusInformation();
            bi.bHideHUDItems = false;
            bi.bNeedsToShowPaylineInfo = false;
            bi.bNeedToShowTriggeredText = true;
            bi.eTaskType = BonusRoundTasks.BONUS;
            // ID 3 is dispatched to InitFSRetrigger and UpdateFSRetrigger.
            bi.iUniqueID = 3;
            bi.fTimeToShowTriggered = 1;   //const
            bi.fTimeToTransitionOutOf = 1.0f;   //const
            bi.m_bUsePayoutTaskQueue = false;
            bi.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS; //No animations before please. 
            AddBonusToQueue(bi, theQueue);
        }

        //*********************************************************************
        // Method: AddTallyBonusToQueue
        /// <summary>
        /// Sets up the FSTally bonus.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bi = new BonusInformation();
            bi.bHideHUDItems = false;
            bi.bNeedsToShowPaylineInfo = false;
            bi.bNeedToShowTriggeredText = false;
            bi.eTaskType = BonusRoundTasks.BONUS;
            // ID 4 is dispatched to InitFSTallyBonus and UpdateFSTallyBonus.
            bi.iUniqueID = 4;
            bi.fTimeToShowTriggered = 1.0f;   //const
            bi.fTimeToTransitionOutOf = 1.0f;   //const
            bi.m_bUsePayoutTaskQueue = false;
            bi.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS; //No animations before please. 
            AddBonusToQueue(bi, theQueue);
        }

        //*********************************************************************
        // Method: AddTransOutBonusToQueue
        /// <summary>
        /// Sets up the FSTransOut bonus.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bi = new BonusInformation();
            bi.bHideHUDItems = false;
            bi.bNeedsToShowPaylineInfo = false;
            bi.bNeedToShowTriggeredText = false;
            bi.eTaskType = BonusRoundTasks.BONUS;
            // ID 2 is dispatched to InitFSTransOut and UpdateFSTransOut.
            bi.iUniqueID = 2;
            bi.fTimeToShowTriggered = 1.0f;   //const
            bi.fTimeToTransitionOutOf = 1.0f;   //const
            bi.m_bUsePayoutTaskQueue = false;
            bi.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS; //No animations before please. 
            AddBonusToQueue(bi, theQueue);
        }

        //*********************************************************************
        // Method: AddFiveOfAKindBonusToQueue
        /// <summary>
        /// Sets up the Five of a Kind Bonue bonus.
        /// </summary>
        /// <param name="theQueue">the queue</param>
        //*********************************************************************
        protected virtual void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bi = new BonusInformation();
            bi.bHideHUDItems = false;
            bi.bNeedsToShowPaylineInfo = false;
            bi.bNeedToShowTriggeredText = false;
            bi.eTaskType = BonusRoundTasks.BONUS;
            // ID 5 is dispatched to InitFiveOfAKind and UpdateFiveOfAKind.
            bi.iUniqueID = 5;
            bi.fTimeToShowTriggered = 1.0f;   //const
            bi.fTimeToTransitionOutOf = 1.0f;   //const
            bi.m_bUsePayoutTaskQueue = false;
            bi.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS; //No animations before please. 
            AddBonusToQueue(bi, theQueue);
        }

        //*********************************************************************
        // Method: SetWinningLinesForFreeGamesBonus
        /// <summary>
        /// Sets up the Payline Retrigger Line information.
        /// </summary>
        /// <param name="pBonusInfo">Bonus Info</param>
        /// <param name="iSetIDToQuery">the set id to determine line information from</param>
        //*********************************************************************
        protected virtual void SetWinningLinesForFreeGamesBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            //use this to set the element count of how many we have.
            PhantomArrayList<HydraSymbol> pSymbolsToInclude = new PhantomArrayList<HydraSymbol>();
            // Builds one specific-symbols line holding every bonus symbol in the visible rows of
            // the queried set.
            HydraSymbol pSymbol = null;
            int iIDToQuery = iSetIDToQuery;
            int i, j;
            WinningLineInfo pWinningLineTemp = new WinningLineInfo();
            pWinningLineTemp.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (i = 0; i < pListReelSets.At(iIDToQuery).GetNumberOfReels(); i++)
            {
                // Visible rows are indexed from 1 up to and including the visible row count, so
                // for four rows j runs 1–4.
                for (j = 1; j < pListReelSets.At(iIDToQuery).GetNumberOfVisibleRowsForReel(i) + 1; j++)
                {
                    pSymbol = pListReelSets.At(iIDToQuery).GetHydraSymbolImage(i, j);
                    if (pSymbol.IsBonusSymbol())
                    {
                        pWinningLineTemp.AddSymbolOfInterest(i, j);
                        // The winning symbol ends up as the last bonus symbol found in
                        // reel-then-row order.
                        pWinningLineTemp.SetWinningHydraSymbol(pSymbol);
                        pSymbolsToInclude.Add(pSymbol);
                    }
                }
            }

            // Example: three bonus symbols on screen give a winningSymbolCount of 3.
            pWinningLineTemp.winningSymbolCount = pSymbolsToInclude.Size();
            pWinningLineTemp.SetSymbolsInPayline(pSymbolsToInclude);

            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                // The line is only added to the reel set when the bonus shows payline info, but it
                // is always attached to the bonus.
                pListReelSets.At(iIDToQuery).AddWinningLine(pWinningLineTemp);
            }
            pBonusInfo.line = pWinningLineTemp;
        }

        #region BONUS INIT/UPDATE

        //*********************************************************************
        // Method: InitBonus
        /// <summary>
        /// Initializes bonus animations, delays, rates...
        /// </summary>
        //*********************************************************************
        public override void InitBonus()
        {
            base.InitBonus();
            // ID mapping: 1 is the intro, 3 the retrigger, 2 the transition out, 4 the tally, 5
            // five of a kind, 6 touch to start and 9 the wild stack. Other IDs, including free
            // spins (0), only get the base initialization.
            if (GetCurrentBonusID() == 1)
            {
                InitFSTransIn();
            }
            else if (GetCurrentBonusID() == 3)
            {
                InitFSRetrigger();
            }
            else if (GetCurrentBonusID() == 2)
            {
                InitFSTransOut();
            }
            else if (GetCurrentBonusID() == 4)
            {
                InitFSTallyBonus();
            }
            else if (GetCurrentBonusID() == 5)
            {
                InitFiveOfAKind();
            }
            else if (GetCurrentBonusID() == 6)
            {
                InitTouchToStart();
            }
            else if (GetCurrentBonusID() == 9)
            {
                InitWildStack();
            }
        }

        //*********************************************************************
        // Method: UpdateBonus
        /// <summary>
        /// Updates the current bonus round, when in progress.
        /// </summary>
        //*********************************************************************
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            // Dispatches with the same ID mapping as InitBonus. Each Update method decides when to
            // call CheckPayoutStatus.
            if (GetCurrentBonusID() == 1)
            {
                UpdateFSTransIn();
            }
            else if (GetCurrentBonusID() == 3)
            {
                UpdateFSRetrigger();
            }
            else if (GetCurrentBonusID() == 2)
            {
                UpdateFSTransOut();
            }
            else if (GetCurrentBonusID() == 4)
            {
                UpdateFSTallyBonus();
            }
            else if (GetCurrentBonusID() == 5)
            {
                UpdateFiveOfAKind();
            }
            else if (GetCurrentBonusID() == 6)
            {
                UpdateTouchToStart();
            }
            else if (GetCurrentBonusID() == 9)
            {
                UpdateWildStack();
            }
        }

        //*********************************************************************
        // Method: InitWildStack
        /// <summary>
        /// Inits the WildStack screen.
        /// </summary>
        //*********************************************************************
        protected virtual void InitWildStack()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            float fDurationToUse = 0f;
            // The wait equals a full stack animation only when the last reel held a full wild
            // column. Otherwise a zero-length wait is queued.
            if (bWildStackOnLastReel)
            {
                fDurationToUse = pSprites_WildStack[0].GetAnimatingTileMap().GetAnimationDuration();
            }
            if (!bInstaSpinsEnabled)
            {
                // With insta spins no wait is queued.
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, fDurationToUse);
            }
        }

        //*********************************************************************
        // Method: UpdateWildStack
        /// <summary>
        /// Updates the WildStack.
        /// </summary>
        //*********************************************************************
        protected virtual void UpdateWildStack()
        {
            // The bonus ends once the queued wait is complete.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        //*********************************************************************
        // Method: InitFSTransIn
        /// <summary>
        /// Inits the FSTransIn screen.
        /// </summary>
        //*********************************************************************
        protected virtual void InitFSTransIn()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            // The intro lasts as long as the intro sample.
            float fWaitTimeMS = assetMap_WildLounge.pSample_FGIntro.GetSampleLength();
            assetMap_WildLounge.pSample_FGIntro.Play();
            AnimatingTileMap useAEComp = assetMap_WildLounge.pAEComp_TransIn.Clone();
            // A clone is configured so the shared composition in the asset map keeps its own
            // playback settings.
            useAEComp.SetPlaybackInfo(0, 64, useAEComp.GetFrameRate(), true, 0, 0, 53);
            pSprite_TransInAnim.CreateFromAnimatingTileMap(useAEComp);
            pSprite_TransInAnim_TrafficLight.GetAEComp().SetPlaybackInfo(0, 45, 45, false, 0, 45);
            // The traffic-light layer is faded and started 500 after the intro begins.
            pSprite_TransInAnim_TrafficLight.QueueFade(fCurrentTime + 500, 1.0f, 1.0f, 0.0f);
            pSprite_TransInAnim_TrafficLight.QueueStartAnimation(fCurrentTime + 500);
            pSprite_TransInAnim.SetFadeLevel(1.0f);
            pSprite_TransInAnim.StartAnimation();
            // Landing animations are removed and hidden bonus symbols restored before the game
            // leaves the base reels.
            ResetBonusLandingAnim();
            if (!bInstaSpinsEnabled)
            {
                // With insta spins no wait is queued.
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, fWaitTimeMS);
            }
        }

        //*********************************************************************
        // Method: UpdateFSTransIn
        /// <summary>
        /// Updates the FSTransIn.
        /// </summary>
        //*********************************************************************
        protected virtual void UpdateFSTransIn()
        {
            // The bonus ends once the queued wait is complete.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        //*********************************************************************
        // Method: InitTouchToStart
        /// <summary>
        /// Sets up the touch to start state.
        /// </summary>
        //*********************************************************************
        protected virtual void InitTouchToStart()
        {
            //fade the FS background in
            ActivateFreeSpinReelAtIndex(1);
            // The press prompt plays once and its loop sample loops until UpdateTouchToStart fades
            // both.
            assetMap_WildLounge.pSample_PressSpinToStartFG.Play();
            assetMap_WildLounge.pSample_fgstartpressloop.Loop();
            // Only after this is set does UpdateTouchToStart start reacting to input.
            iTouchToStartState = TOUCH_TO_START_WAITING;
        }

        //*********************************************************************
        // Method: UpdateTouchToStart
        /// <summary>
        /// Waits for the touch, then plays the transition out.
        /// </summary>
        //*********************************************************************
        protected virtual void UpdateTouchToStart()
        {
            if (iTouchToStartState == TOUCH_TO_START_WAITING)
            {
                // A mouse-button release, or insta spins being on, ends the wait. The prompt
                // sounds are faded only if still playing.
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    if (assetMap_WildLounge.pSample_PressSpinToStartFG.IsPlaying())
                        assetMap_WildLounge.pSample_PressSpinToStartFG.SetFadeOut(500);
                    if (assetMap_WildLounge.pSample_fgstartpressloop.IsPlaying())
                        assetMap_WildLounge.pSample_fgstartpressloop.SetFadeOut(500.0f);
                    if (!bInstaSpinsEnabled)
                    {
                        assetMap_WildLounge.pSample_fgstartpress_1.Play();
                        pSlotCelebrationManager.StartFreeSpinMusic();
                        // The intro is replaced by a reversed clone that starts at the frame
                        // already reached, so it rewinds instead of jumping. The wait is that
                        // frame count converted to time: frame 45 at 30 fps gives (1000 / 30) × 45
                        // = 1500.
                        AnimatingTileMap reverseTransitionInTM = assetMap_WildLounge.pAEComp_TransIn.Clone();
                        int iCurrentFrame = pSprite_TransInAnim.GetAnimatingTileMap().GetCurrentFrame();
                        reverseTransitionInTM.SetPlaybackInfo(0, iCurrentFrame, reverseTransitionInTM.GetFrameRate(), false, 0, 0);
                        reverseTransitionInTM.FlipPlayback();
                        pSprite_TransInAnim.ClearActionsQueue();
                        pSprite_TransInAnim.StopAnimation();
                        pSprite_TransInAnim.CreateFromAnimatingTileMap(reverseTransitionInTM);
                        pSprite_TransInAnim.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
                        pSprite_TransInAnim.SetFadeLevel(1.0f);
                        pSprite_TransInAnim.StartAnimation();
                        pSprite_TransInAnim_TrafficLight.GetAEComp().SetPlaybackInfo(45, 89, 45, false, 0, 89);
                        pSprite_TransInAnim_TrafficLight.StartAnimation();
                        float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
                        float fAnimDuration = (1000.0f / reverseTransitionInTM.GetFrameRate()) * iCurrentFrame;
                        pSprite_DummyTimer.QueueDummyAction(fCurrentTime, fAnimDuration);
                    }
                    // With insta spins no reverse animation or wait is queued, but the state still
                    // moves to OUT.
                    iTouchToStartState = TOUCH_TO_START_OUT;
                }
            }
            else if (iTouchToStartState == TOUCH_TO_START_OUT)
            {
                // When the wait ends, the intro is hidden and the bonus completes. Before that,
                // once the reversed intro drops below frame 15, the traffic light is hidden and
                // stopped. Its fade-level check makes that happen only once.
                if (pSprite_DummyTimer.ActionsComplete())
                {
                    pSprite_TransInAnim.SetFadeLevel(0.0f);
                    CheckPayoutStatus();
                }
                else if (pSprite_TransInAnim.GetAnimatingTileMap().GetCurrentFrame() < 15 &&
                    pSprite_TransInAnim_TrafficLight.GetFadeLevel() > 0)
                {
                    pSprite_TransInAnim_TrafficLight.SetFadeLevel(0.0f);
                    pSprite_TransInAnim_TrafficLight.StopAnimation();
                }
            }
        }

        //*********************************************************************
        // Method: InitFSRetrigger
        /// <summary>
        /// Inits the FSRetrigger screen.
        /// </summary>
        //*********************************************************************
        protected virtual void InitFSRetrigger()
        {
            //add the spins
            AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
            // Spins are added before the count is incremented. UpdateFSRetrigger later activates
            // set 1 plus the new count. Example: the first retrigger moves play from set 1 to set
            // 2.
            iRetriggerCount++;

            //step 2: some delay so you can see the background fade in.
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            // The banner lasts as long as the longer of its sample and its animation. Example: a
            // 2000 sample and a 2500 animation give 2500.
            float fWaitTimeMS = Math.Max(assetMap_WildLounge.pSample_FGMoreFG.GetSampleLength(),
                                        pSprite_MoreFS.GetAnimatingTileMap().GetAnimationDuration());
            if (!bInstaSpinsEnabled)
            {
                pSprite_MoreFS.QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
                pSprite_MoreFS.StartAnimation();
                pSprite_MoreFS.QueueFade(fCurrentTime + fWaitTimeMS, 1.0f, 0.0f, 1);
                assetMap_WildLounge.pSample_FGMoreFG.Play();
                // The switch to the next reel set happens at 60% of that time, 1500 in the
                // example, while the banner is still fading.
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, (fWaitTimeMS * 0.6f));
            }
        }

        //*********************************************************************
        // Method: UpdateFSRetrigger
        /// <summary>
        /// Updates the FSRetrigger.
        /// </summary>
        //*********************************************************************
        protected virtual void UpdateFSRetrigger()
        {
            //step 3: Hide bonus and fade in the background
            if (pSprite_DummyTimer.ActionsComplete())
            {
                // The next free-spin set is activated only after the wait, and then the bonus
                // completes.
                ActivateFreeSpinReelAtIndex(1 + iRetriggerCount);
                CheckPayoutStatus();
            }
        }

        //*********************************************************************
        // Method: InitFiveOfAKind
        /// <summary>
        /// Inits the FiveOfAKind screen.
        /// </summary>
        //*********************************************************************
        protected virtual void InitFiveOfAKind()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            // The wait is the longer of the sound and the animation. The banner starts fading out
            // over 500 once its animation length has passed.
            float fWaitTimeMS = Math.Max(assetMap_WildLounge.pSample_5ofakind.GetSampleLength(),
                                            pSprite_FiveOfAKind.GetAnimatingTileMap().GetAnimationDuration());
            if (!bInstaSpinsEnabled)
            {
                pSprite_FiveOfAKind.QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
                pSprite_FiveOfAKind.StartAnimation();
                pSprite_FiveOfAKind.QueueFade(fCurrentTime + pSprite_FiveOfAKind.GetAnimatingTileMap().GetAnimationDuration(), 1.0f, 0.0f, 500f);
                assetMap_WildLounge.pSample_5ofakind.Play();
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, fWaitTimeMS);
            }
        }

        //*********************************************************************
        // Method: UpdateFiveOfAKind
        /// <summary>
        /// Update FiveOfAKind screen.
        /// </summary>
        //*********************************************************************
        protected virtual void UpdateFiveOfAKind()
        {
            // The bonus ends once the queued wait is complete.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        //*********************************************************************
        // Method: InitFSTallyBonus
        /// <summary>
        /// Inits the FSTallyBonus screen.
        /// </summary>
        //*********************************************************************
        protected virtual void InitFSTallyBonus()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                // Timeline from start: the transition-out art plays at once. At +1766 the tally
                // text fades in, the credit-rack loop starts and the accumulator begins a 5000
                // count-up. At +6766 the loop stops and the end sample plays. At +7766 the text
                // fades out and the wait ends.
                AnimatingTileMap useAEComp = assetMap_WildLounge.pAEComp_TransOut.Clone();
                useAEComp.SetPlaybackInfo(0, 64, useAEComp.GetFrameRate(), true, 0, 0, 53);
                pSprite_TransOutAnim.CreateFromAnimatingTileMap(useAEComp);
                pSprite_TransOutAnim.SetFadeLevel(1.0f);
                pSprite_TransOutAnim.StartAnimation();

                pSprite_TallyWinAmount.QueueFade(fCurrentTime + 1766, 0.0f, 1.0f, 1.0f);
                pSprite_TallyWinAmount.QueueFade(fCurrentTime + 7766, 1.0f, 0.0f, 1.0f);
                pSlotCelebrationManager.StopFreeSpinMusic(1.0f);
                assetMap_WildLounge.pSample_FGOutro.Play();
                pSprite_SoundTimer.QueuePlaySound(fCurrentTime + 1766, assetMap_WildLounge.pSample_FGOutroCreditRack, true);
                pSprite_SoundTimer.QueueStopSound(fCurrentTime + 6766, assetMap_WildLounge.pSample_FGOutroCreditRack);
                pSprite_SoundTimer.QueuePlaySound(fCurrentTime + 6766, assetMap_WildLounge.pSample_FGOutroCreditRackEnd);
                // The accumulator receives the total free-spin win, counted up over 5000 starting
                // at +1766, so it finishes at +6766 together with the rack sounds.
                m_Accumulator_FSAmount.Add(m_i64FreeSpinWinAmount, 5000f, fCurrentTime + 1766);
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 7766);
            }
        }

        //*********************************************************************
        // Method: UpdateFSTallyBonus
        /// <summary>
        /// Updates the FSTallyBonus screen.
        /// </summary>
        //*********************************************************************
        protected virtual void UpdateFSTallyBonus()
        {
            // The bonus ends once the queued wait is complete.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        //*********************************************************************
        // Method: InitFSTransOut
        /// <summary>
        /// Sets up the transition out of free spins.
        /// </summary>
        //*********************************************************************
        protected virtual void InitFSTransOut()
        {
            // The transition-out art is rewound from its current frame. The wait is (1000 / frame
            // rate) × frame; for example frame 53 at 30 fps gives about 1767.
            AnimatingTileMap reverseTransitionInTM = assetMap_WildLounge.pAEComp_TransOut.Clone();
            int iCurrentFrame = pSprite_TransOutAnim.GetAnimatingTileMap().GetCurrentFrame();
            if (!bInstaSpinsEnabled)
            {
                reverseTransitionInTM.SetPlaybackInfo(0, iCurrentFrame, 30, false, 0, 0);
                reverseTransitionInTM.FlipPlayback();
                pSprite_TransOutAnim.ClearActionsQueue();
                pSprite_TransOutAnim.StopAnimation();
                pSprite_TransOutAnim.CreateFromAnimatingTileMap(reverseTransitionInTM);
                pSprite_TransOutAnim.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
                pSprite_TransOutAnim.SetFadeLevel(1.0f);
                pSprite_TransOutAnim.StartAnimation();
                float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
                float fAnimDuration = (1000.0f / reverseTransitionInTM.GetFrameRate()) * iCurrentFrame;
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, fAnimDuration);
            }
            // Whether or not insta spins is on, the tally total is reset and the base reel set and
            // plate are restored.
            m_Accumulator_FSAmount.Reset();
            CalibrateNormalSpins();
        }

        //*********************************************************************
        // Method: UpdateFSTransOut
        /// <summary>
        /// Updates the UpdateFSTransOut bonus queue.
        /// </summary>
        //*********************************************************************
        protected virtual void UpdateFSTransOut()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                // The outro sample fades out over 1000 when the rewind wait ends, just before the
                // bonus completes.
                assetMap_WildLounge.pSample_FGOutro.SetFadeOut(1000);
                CheckPayoutStatus();
            }
        }

        //*********************************************************************
        // Method: InitCheatWindow
        /// <summary>
        /// Initializes the Cheat Window.
        /// </summary>
        //*********************************************************************
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            //Reels to cheat, rows of the reels to cheat, 
            //    and stuff to cheat like def win symbols, scatters and FS.

            //These cheats set the first reel. 2 is center for a 3x3.
            HydraReelSet pSetToUse;
            int i, j;
            // The cheat array has 5 entries, each holding one single-stop array per reel. It is
            // sized from iNumberOfReels, so InitPreAssetVariables must have run first.
            int[][][] iCheatReelStop = new int[5][][];
            for (i = 0; i < 5; i++)
            {
                iCheatReelStop[i] = new int[this.iNumberOfReels][];
                for (j = 0; j < this.iNumberOfReels; j++)
                {
                    iCheatReelStop[i][j] = new int[1];
                }
            }
            pSetToUse = pListReelSets.At(0);
            // Only entry 0 is filled, with a stop per reel that lands symbol 12. That gives five
            // bonus symbols, more than the three the free-spin trigger requires. The other entries
            // keep stop 0 on every reel.
            iCheatReelStop[0][0][0] = pSetToUse.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(12);
            iCheatReelStop[0][1][0] = pSetToUse.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(12);
            iCheatReelStop[0][2][0] = pSetToUse.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(12);
            iCheatReelStop[0][3][0] = pSetToUse.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(12);
            iCheatReelStop[0][4][0] = pSetToUse.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(12);
            pCheatWindow.ActivateFreeSpinCheat(iCheatReelStop);
            // Sets the credit balance to the maximum total bet.
            pCheatWindow.AddCustomCheat("Kill Bankroll", new HydraPhantomButton.HandleButtonEvent(CheatKillBankRoll), false);
            pCheatWindow.AddCustomCheat("Set Retriggers (-1)", new HydraPhantomButton.HandleButtonEvent(CheatFSRetrigger), false);
            // Stores the index of the retrigger button just added, so CheatFSRetrigger can update
            // its label.
            iFSCheatButton = pCheatWindow.GetLastCustomButtonIndex();
        }
        //*********************************************************************
        // Method: CheatKillBankRoll
        /// <summary>
        /// Handles the kill bankroll.
        /// </summary>
        /// <param name="e">
        /// The event.
        /// </param>
        //*********************************************************************
        private void CheatKillBankRoll(ButtonEvent e)
        {
            // The value comes from GetMaxTotalBetAmount(true).
            m_iCredits = GetMaxTotalBetAmount(true);
        }
        //*********************************************************************
        // Method: CheatFSRetrigger
        /// <summary>
        /// Handles the FS retrigger.
        /// Cycles through -1 to 3.  -1 is NONE.
        /// </summary>
        /// <param name="e">
        /// The event.
        /// </param>
        //*********************************************************************
        private void CheatFSRetrigger(ButtonEvent e)
        {
            // Cycles -1 → 0 → 1 → 2 → 3 → -1. For example, from 3: (3 + 2) % 5 − 1 = −1. The new
            // value goes into the math model override and the button label.
            iCHEATRetriggerCount = ((iCHEATRetriggerCount + 2) % 5) - 1;
            ((WildLoungeHDMathModel)mathModel).iCHEAT_FreeSpinsTotalRetriggers = iCHEATRetriggerCount;
            pCheatWindow.SetCheatText(iFSCheatButton, "Set Retriggers (" + iCHEATRetriggerCount + ")");
        }
        #endregion
    }
}
