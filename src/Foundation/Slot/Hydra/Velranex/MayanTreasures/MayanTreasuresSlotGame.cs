using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
    /// <summary>
    /// The main game class for the Mayan Treasures slot game. This is the topmost class in a chain of superclasses,
    /// and is responsible for all game setup, dealing with mathmodel routines, and dealing with input/button responses.
    /// </summary>
    public class MayanTreasuresSlotGame : MTCoreSlotGame
    {
        //Shortcut values for commonly used values when calculating changes over time. (Makes code a lot easier to read.)
        const float _FLOAT0 = 0f;
        const float _FLOAT1 = 1f;
        const float _FLOAT_HALF = 0.5f;

        /// <summary>
        /// The speed multiplier to use when the spin button is pressed down. This makes the symbols spin faster, and adds a little nudge
        /// at the end of the spin making it a bit "snappier" as a whole.
        /// </summary>
        const float _SPIN_SPEED_MULTIPLIER = 0.87f;

        const float _STANDARD_DURATION = 250f;
        const float _DOUBLE_STANDARD_DURATION = 500f;
        //Small is 5, used for a stepping blink back to the proper final fade.
        const float _STANDARD_SMALL_DURATION = 5f;

        //The fade in/out animation amount switching the info text.
        const float _INFO_TEXT_TRANSITION_DURATION = 500f;

        //The amount of time between transitioning from/to the two info text states.
        const float _INFO_TEXT_GAP_DURATION = 2000f;

        //The amount of time the info text stays visible (between all of its animations)
        //The total duration of time for each info text state is TRANSITION_DURATION + INFO_TEXT_SHOW_DURATION + TRANSITION_DURATION
        const float _INFO_TEXT_SHOW_DURATION = 13000f;

        //The amount of time each animation takes for the payline chart overlay to show/hide.
        const float _PAYCHART_MOVE_DURATION = 750f;

        //The time to take to scale in our celebration effects.
        const float _CELEBRATION_SCALE_IN_DURATION = 750f;

        //The amount of time to show the big win logos. The actual time with the fading & scaling in/out is _BIG_WIN_SHOW_DURATION + _STANDARD_DURATION * 2
        const float _BIG_WIN_SHOW_DURATION = 3000f;

        /// <summary>
        /// The amount of time, in MS, that it takes to scale the 5ofKind clipping rect, giving it a light-zooming-in effect.
        /// No explicit indication of a value since it should automatically apply it, but this is needed by our rank zoom animation & clipping rect functions.
        /// </summary>
        const float _FIVE_OF_KIND_SCALING_CLIP_RECT_DURATION = 750f;

        //The amount of time, in MS, that the entire full 5 of a kind AnimatingTileMap effect lasts. Should be at least double _FIVE_OF_KIND_SCALING_CLIP_RECT_DURATION.
        const float _FIVE_OF_KIND_TOTAL_SHOW_DURATION = 3500f;

        //The amount of time, in MS, to wait between switching the dashboard & particle system. This gives a delay that makes it look smoother as the effect goes to the exact frame.
        const float _PARTICLE_DASHBOARD_OFF_OFFSET_Y = 0.063f;

        //The length of the intro song, in MS.
        const float _INTRO_SONG_LENGTH = 4895f;

        //The amounts of time that each payline animation and fade after that takes. This is MS.
        const float _PAYLINE_ANIMTATION_DURATION = _PAYLINE_FADE_DURATION * 0.9f;
        const float _PAYLINE_FADE_DURATION = 625f;

        /// <summary>
        /// All of our symbol definitions, including their visuals, context, and also paytable values definitions.
        /// </summary>
        public HydraSymbol[] pSymbols_MainSymbols;

        /// <summary>
        /// All of our graphical asset definitions. (FLA Animations, PNGs, Meshes, MDPs, etc.)
        /// </summary>
        public MayanTreasuresAssetMap assetmap_MayanTreasures;

        /// <summary>
        /// Sometimes we have asset definitions in Mayan Treasures, but that should be used for this class. We keep another
        /// asset map so we are explicit when it is used.
        /// </summary>
        public HydraVelranexAssetMap assetMap_VelranexBase;

        /// <summary>
        /// The object that counts and tracks bonus symbols on the Base game(defined specifically as symbol 14). This object uses this for its
        /// game logic for triggering free spins.
        /// </summary>
        public MTCoreSymbolCounter bonusCounter_Main;

        /// <summary>
        /// The object that counts and tracks bonus symbols on the Free Spins game(defined specifically as symbol 12). This object uses this for its
        /// game logic for retriggering free spins.
        /// </summary>
        public MTCoreSymbolCounter bonusCounter_Free;

        /// <summary>
        /// The class which handles our anticipation events, during the main game only. This is used in HandleReelLandedEvent and ResetSpinBasedVariables,
        /// and is instantiated in InitPostAssetVariables.
        /// </summary>
        public MayanTreasuresAnticipator anticipator_Main;

        /// <summary>
        /// The object that controls our free spin game logic, including progresion, retriggering, and exiting free spins.
        /// </summary>
        public MayanTreasuresFreeSpinsBonus freeSpinsBonus;

        /// <summary>
        /// The object that controls our 5 of a kind bonus game, including triggering, celebrating, and exiting.
        /// </summary>
        public MTCoreBonusFiveOfKind fiveOfKindBonus;

        /// <summary>
        /// The PhantomSprite which displays our info-text information(the info-text displayed behind the reels). Amongst other things it controls
        /// how much it fades in every 15 seconds, and how long it stays on screen.
        /// </summary>
        public PhantomSprite pSprites_InfoText;

        /// <summary>
        /// The PhantomSprites displayed when a bonus symbol lands on one of the first three reels during the base game. This displays their sparkle
        /// effect over the symbol in that reel, then is reset when the symbol lands during the next spin.
        /// </summary>
        PhantomSprite[] pSprites_BonusLandings;

        /// <summary>
        /// Whether or not the info text behind the reels defaults to the first-half of the info text, used to toggle between showing info text 1 or info text 2.
        /// </summary>
        public bool isInfoTextShowingFirstPage = true;

        /// <summary>
        /// The base constructor, all setup must be manually done by overridden functions.
        /// </summary>
        public MayanTreasuresSlotGame()
        {

        }

        /// <summary>
        /// Returns the slot name for reporting purposes.
        /// </summary>
        /// <returns></returns>
        public override string GetSlotName()
        {
            return "Mayan Treasures";
        }

        /// <summary>
        /// Initialization of our asset maps, in the same order that they will be added to the asset map manager.
        /// This is required for any asset map classes used(needs to create and instantiate it), and any game assets will also need to be initialized.
        /// </summary>
        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();

            assetmap_MayanTreasures = new MayanTreasuresAssetMap(atlas);
            assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);

            assetMapManager.Add(assetmap_MayanTreasures);
            assetMapManager.Add(assetMap_VelranexBase);
        }

        public override void InitPreAssetVariables()
        {
            // Registered before base setup so it is in place for all line pay events; it is
            // removed again in OnDestroy.
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.LINE_PAY, HandleShowWinningLine_FreeSpinsWildPayMessageFix);

            base.InitPreAssetVariables();

            // Every line is bet by default, so the bet line count follows the payline count.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            m_iBetPerLine = HydraReelSlotGame.CONFIG_defaultBetPerLine;

            CONFIG_disableDashboardDuringPaycharts = true;
        }

        /// <summary>
        /// InitCoords handles loading our phantom rect definitions from the xml file.
        /// This gets data from the MayanTreasures_Coords asset.
        /// </summary>
        protected override void InitCoords()
        {
            base.InitCoords();

            // Inserted at index 0 so this game's base rect comes ahead of any the base class
            // loaded.
            pList_HydraBaseCoords.Insert(0, assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(0));
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();

            m_pPaychartObject.SetPayglassDrawRect(assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(9));
            // GetRect is read a second time, and y is set to minus the height, so the off-screen
            // rect sits just above the top edge.
            PhantomRect paychartInactiveArea = assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(9);
            paychartInactiveArea.y = -paychartInactiveArea.h;
            m_pPaychartObject.SetOffScreenDrawRectAndMoveDuration(paychartInactiveArea, _PAYCHART_MOVE_DURATION);

            // Each element's third argument is the zero-based index of the page added just before
            // it, so pages and elements must be added in this order.
            m_pPaychartObject.AddPaychartPage(assetmap_MayanTreasures.pTexture_HelpPageBkg);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Headline01, 26, 0);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Pays01, 25, 0);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Pays02, 24, 0);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Pays03, 23, 0);

            m_pPaychartObject.AddPaychartPage(assetmap_MayanTreasures.pTexture_HelpPageBkg);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Headline02, 22, 1);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_GamesHelpPart1, 21, 1);

            m_pPaychartObject.AddPaychartPage(assetmap_MayanTreasures.pTexture_HelpPageBkg);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Headline03, 20, 2);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_GamesHelpPart2, 19, 2);

            m_pPaychartObject.AddPaychartPage(assetmap_MayanTreasures.pTexture_HelpPageBkg);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Headline04, 18, 3);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_GameHelp01, 17, 3);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_ScatterPaysText, 16, 3);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_ScatterDetails, 15, 3);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_GameHelp02, 14, 3);

            m_pPaychartObject.AddPaychartPage(assetmap_MayanTreasures.pTexture_HelpPageBkg);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Headline05, 13, 4);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Paylines1Thru20, 12, 4);

            m_pPaychartObject.AddPaychartPage(assetmap_MayanTreasures.pTexture_HelpPageBkg);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Headline06, 11, 5);
            AddHelpPageStuff(assetmap_MayanTreasures.pTexture_Paylines21Thru40, 10, 5);
        }

        /// <summary>
        /// Add each texture to the paychart object, with its respective drawing rect.
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="coord"></param>
        /// <param name="page"></param>
        void AddHelpPageStuff(PhantomTexture texture, int coord, int page)
        {
            m_pPaychartObject.AddElementTexture(texture, assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(coord), page, false, 1);
        }

        public override void InitInfotexts()
        {
            base.InitInfotexts();

            //The info text behind the reels
            pSprites_InfoText = new PhantomSprite();
            pSprites_InfoText.SetMidPosition(assetmap_MayanTreasures.coordloader_MayanTreasures.GetMidPoint(0));
            pSprites_InfoText.SetFadeLevel(_FLOAT0);
            pSprites_InfoText.CreateFromAnimatingTileMap(assetmap_MayanTreasures.aeComp_Infotext1);
        }

        public override void InitPhantomTextures()
        {
            reelPlateDrawable = assetmap_MayanTreasures.pTexture_ReelPlate_Main;
            freeSpinReelPlateDrawable = assetmap_MayanTreasures.pTexture_ReelPlate_FS;
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            //Initalize our three animating sprite fx that get played back whenever a bonus symbol lands during the base game.
            pSprites_BonusLandings = new PhantomSprite[3];
            pSprites_BonusLandings[0] = new PhantomSprite();
            pSprites_BonusLandings[0].CreateFromAnimatingTileMap(assetmap_MayanTreasures.aeComp_SymbolBonus1);
            pSprites_BonusLandings[0].SetFadeLevel(_FLOAT0);
            pSprites_BonusLandings[1] = new PhantomSprite();
            pSprites_BonusLandings[1].CreateFromAnimatingTileMap(assetmap_MayanTreasures.aeComp_SymbolBonus2);
            pSprites_BonusLandings[1].SetFadeLevel(_FLOAT0);
            pSprites_BonusLandings[2] = new PhantomSprite();
            pSprites_BonusLandings[2].CreateFromAnimatingTileMap(assetmap_MayanTreasures.aeComp_SymbolBonus3);
            pSprites_BonusLandings[2].SetFadeLevel(_FLOAT0);
        }

        /// <summary>
        /// Creates all of the assets for our news lashes/noise gfx and any other celebration effects.
        /// </summary>
        public override void InitCelebrations()
        {
            //Base game celebrations.

            MTCoreCelebrations celebration;
            CoordLoader loader = assetmap_MayanTreasures.coordloader_MayanTreasures;

            celebration = new MTCoreCelebrations(true);

            //Set up any intro musics for us. The main constructor by default does this, but a better version of the intro sample exists in the Mayan Treasures sample package.
            celebration.SetupIntroMusic(assetmap_MayanTreasures.pSample_MT_FG_Intro, assetmap_MayanTreasures.pSample_MT_FG_Intro_CreditSync, _INTRO_SONG_LENGTH);

            //Set the celebration count-up samples. These are invariant to the length of it - it initializes seperate versions for us with the right length through StetchMusicSampleTrack().
            celebration.InitBaseSamples(assetmap_MayanTreasures.pSample_Celebrations, null);
            celebration.InitFreeSpinSamples(assetmap_MayanTreasures.pSample_MT_FG_Loop_02, assetmap_MayanTreasures.pSample_MT_FG_CreditSync, assetmap_MayanTreasures.pSample_MT_FG_CreditStop);

            //Set up the amount each threshold celebration is worth.
            int[] threshold_ints = { 0, 2, 5, 8, 12, 25, 50, 100, 250, 2000000000 };
            float[] time_ints = { 959, 2165, 2600, 4381, 9686, 26107, 35000, 80172, 160922, 0 };
            celebration.SetWinAmountsAndCountupDurations(threshold_ints, time_ints);

            //Set our actual threshold values.
            float[] thresholds = celebration.GetThresholds();
            // A tiny positive value rather than 0 means any win above zero reaches the first
            // round.
            thresholds[0] = 1e-20f; //Apply "Zero" case, or anything less than 0 credits won. This is Round 1. This is a special catch per Velranex's request.
            thresholds[1] = 10f; //Round 2
            thresholds[2] = 25f; //Round 3
            thresholds[3] = 100f; //Big Win
            // The last threshold is set far above any reachable win so the top tier never triggers
            // by amount.
            thresholds[4] = 3.402823e+31f; //This is our 2 Billion threshold.

            // Rounds 1 through 3 share one announcement sample; round 0 keeps its default.
            celebration.pSamples_CelebrationAnnoucements[1] = assetmap_MayanTreasures.pSample_BigWin;
            celebration.pSamples_CelebrationAnnoucements[2] = assetmap_MayanTreasures.pSample_BigWin;
            celebration.pSamples_CelebrationAnnoucements[3] = assetmap_MayanTreasures.pSample_BigWin;

            celebration.AddMainParticleSystem(assetMap_VelranexBase.pParticle_Coins, 1);
            celebration.AddMainParticleSystem(assetMap_VelranexBase.pParticle_Coins, 2);
            celebration.AddMainParticleSystem(assetMap_VelranexBase.pParticle_CoinsAndBills, 3);

            celebration.AddMainTexture(assetmap_MayanTreasures.pTexture_BigWin, 1, loader.GetRect(0));
            celebration.AddMainTexture(assetmap_MayanTreasures.pTexture_BigWin, 2, loader.GetRect(0));
            celebration.AddMainTexture(assetmap_MayanTreasures.pTexture_BigWin, 3, loader.GetRect(0));

            //Set up a custom action function for the texture so we can scale & fade it for Velranex's style of celebration effect.
            celebration.SetMainAreaTextureFunction(Celebration_MainAreaTextureFunction);

            //Allow the full show duration of the celebration, on a threshold parimutuel value(like the BigWin) to play bangups as intended.
            celebration.playFullDurationBangups = true;

            //Force looping duration on particle systems - therefore we skip the "queue" end and bang-ups.
            celebration.forceLoopingParticleSystems = true;

            //Force 2.5 seconds to the looping particle system before switching to dashboard visuals.
            celebration.particleDummyTimerDuration = 2500f;

            //Set the loop sample for particles - will play the rest of the loop at a much lower volume to reduce audio impact.
            celebration.pSample_LoopingParticleSound = assetmap_MayanTreasures.pSample_CoinBurst;

            this.pSlotCelebrationManager = celebration;
        }

        /// <summary>
        /// Initalizes MathModelPrimitive assets using xml/mdp information loaded previously. This also creates all HydraMathModelPrimitives, including
        /// all symbol, payline, and hydra-base paytables, as well as our reel sets.
        /// </summary>
        public override void InitMathModel()
        {
            //The math model used to drive this game session. Loading up data and hydra specific key configs happens here. Every implemented Hydra game has its own math model, all based off of the MTCore math model design.
            MayanTreasuresMathModel slotModel = new MayanTreasuresMathModel();

            //Loads up the binary data for the math system to read from & write to during run-time. This is specific to each individual MathModel.
            slotModel.SetMathLoader(assetmap_MayanTreasures.mathLoader_MayanTreasures);

            //math overrides initialize everything the MathModels import
            slotModel.InitMathVars();

            //Setup/Create all MathModelPrimitives to be used with the game
            this.mathModel = slotModel;
        }

        /// <summary>
        /// Manual initialization of our up-to-4 reel sets, all of their properties, and the symbols on each reel. This includes pulling reel strip
        /// xml data and then creating the reels from all of that confusing reel strip data.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            int iWhichSymbol;

            PhantomRect symbolRect = assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(3);

            pSymbols_MainSymbols = new HydraSymbol[17];

            for (iWhichSymbol = 0; iWhichSymbol < 17; iWhichSymbol++)
            {
                // Symbol IDs 0..16 index straight into the asset animations and math model pays,
                // so all three must agree on 17 symbols.
                HydraSymbol Symbol = new HydraSymbol(iWhichSymbol, assetmap_MayanTreasures.pAnims_Symbols[iWhichSymbol], symbolRect.w, symbolRect.h);

                //Set symbol rank for our main symbols.
                Symbol.SetSymbolRank(iWhichSymbol - 2);

                // Symbol 14 is in both the bonus and the wild lists; the wild check runs second,
                // so 14 ends up wild with rank 0 while still flagged as a bonus symbol.
                if (IsBonusSymbol(iWhichSymbol))
                {
                    Symbol.SetWildBehavior(false, false);
                    Symbol.SetSymbolRank(-1);
                    Symbol.SetIsBonusSymbol(true);
                }

                if (IsWildSymbol(iWhichSymbol))
                {
                    Symbol.SetWildBehavior(true, true);
                    Symbol.SetSymbolRank(0);
                }

                //Set the symbol's pays from the math model.
                Symbol.SetSymbolPay((mathModel as MayanTreasuresMathModel).GetHydraSymbolPays(iWhichSymbol));

                pSymbols_MainSymbols[iWhichSymbol] = Symbol;
            }

            // The scatter is not in either list, so its flag and rank are set after the loop.
            pSymbols_MainSymbols[13].SetIsScatterSymbol(true);
            pSymbols_MainSymbols[13].SetSymbolRank(-1);

            // Symbols 16 and 15 multiply paylines by 2 and 3, with 3 on wild-only lines; additive
            // behavior means several multiplier wilds on one line add rather than multiply.
            pSymbols_MainSymbols[16].SetPaylineMultiplierBehavior(2, true);
            pSymbols_MainSymbols[16].SetWildOnlyMultiplierBehavior(3, true);
            pSymbols_MainSymbols[16].SetMultiplierBehaviorAdditive();

            pSymbols_MainSymbols[15].SetPaylineMultiplierBehavior(3, true);
            pSymbols_MainSymbols[15].SetWildOnlyMultiplierBehavior(3, true);
            pSymbols_MainSymbols[15].SetMultiplierBehaviorAdditive();

            // Symbol 1 gets rank 0 like the wilds, overriding the default of -1.
            pSymbols_MainSymbols[1].SetSymbolRank(0);
        }

        /// <summary>
        /// Sets up both of our reel sets, individually.
        /// This includes what paylines and colors that reel set uses.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();

            PaylineConfiguration paylineConfiguration = new PaylineConfiguration_40_Lines_MayanTreasures();

            //Main
            InitReelSet(0, m_iBetPerLine, pSymbols_MainSymbols, paylineConfiguration.GetPaylineShapes(), paylineConfiguration.GetPaylineColors(),
                        assetmap_MayanTreasures.mathLoader_MayanTreasures.GetReelProbs("Main"));
            //Free
            InitReelSet(1, m_iBetPerLine, pSymbols_MainSymbols, paylineConfiguration.GetPaylineShapes(), paylineConfiguration.GetPaylineColors(),
                        assetmap_MayanTreasures.mathLoader_MayanTreasures.GetReelProbs("Free"));
        }

        /// <summary>
        /// Loads all of our payline drawer components. This handles all animations and transitions between paylines.
        /// </summary>
        /// <param name="iSetID"></param>
        /// <param name="payLineManager"></param>
        protected override void InitPaylineRendererComponents(int iSetID, MTCorePaylineRenderManager payLineManager)
        {
            //Base game only: We must check different symbols in our payline animations to show a bonus symbol win, so we do multiple checks for the base game (i.e. 10,11,12 within)
            if (iSetID == 0)
            {
                AddAnimSpritePaylineComponent(assetmap_MayanTreasures.aeComp_SymbolBonus1, 10, payLineManager);
                AddAnimSpritePaylineComponent(assetmap_MayanTreasures.aeComp_SymbolBonus2, 11, payLineManager);
                AddAnimSpritePaylineComponent(assetmap_MayanTreasures.aeComp_SymbolBonus3, 12, payLineManager);
            }
            else
            {
                AddAnimSpritePaylineComponent(assetmap_MayanTreasures.aeComp_SymbolWild_X2, 16, payLineManager);
                AddAnimSpritePaylineComponent(assetmap_MayanTreasures.aeComp_SymbolWild_X3, 15, payLineManager);
                AddAnimSpritePaylineComponent(assetmap_MayanTreasures.aeComp_SymbolWild_PlusFreeGames, 14, payLineManager);
            }

            AddAnimSpritePaylineComponent(assetmap_MayanTreasures.aeComp_SymbolScatter, 13, payLineManager);
            AddAnimSpritePaylineComponent(assetmap_MayanTreasures.aeComp_SymbolWild_X1, 0, payLineManager);
            MTCorePaylineRenderComponent_CachedParticleSystem playback = new MTCorePaylineRenderComponent_CachedParticleSystem(assetmap_MayanTreasures.pSystem_PaylineAnims, true);
            // The shared particle overlay skips base bonus symbols 10-12, which have their own
            // animation components.
            playback.SetSymbolCheckingFunction(IsNotBaseBonusSymbol);
            playback.SetAsOverlay();

            //If we have skipped the spin complete wait time, then we should also never auto-play the payline sprite animations as well.
            //This allows us to set playback to "forced" so we user the win multiplier functions for this draw component.
            playback.bAutoPlayAnimation = !bInstaSpinsEnabled;

            payLineManager.AddComponent(playback);
        }

        /// <summary>
        /// Creates a payline component from any animated tile map, and then adds it to the used payline manager.
        /// This code is pretty much the same for creating a totally new animation from an animating tilemap.
        /// </summary>
        /// <param name="anim"></param>
        /// <param name="checkSymbol"></param>
        /// <param name="payLineManager"></param>
        protected void AddAnimSpritePaylineComponent(AnimatingTileMap anim, int checkSymbol, MTCorePaylineRenderManager payLineManager)
        {
            MTCorePaylineRenderComponent_AnimatedSprite playback = new MTCorePaylineRenderComponent_AnimatedSprite(anim, true);
            playback.SetAsOverlay();
            // The lambda captures checkSymbol per call, so each component matches only its own
            // symbol.
            playback.SetSymbolCheckingFunction((int iSymbol) => { return iSymbol == checkSymbol; });

            //If we have skipped the spin complete wait time, then we should also never auto-play the payline sprite animations as well.
            //This allows us to set playback to "forced" so we user the win multiplier functions for this draw component.
            playback.bAutoPlayAnimation = !bInstaSpinsEnabled;

            payLineManager.AddComponent(playback);
        }

        protected MTCorePaylineRenderComponent_Graphic.SymbolCheckDelegate GenerateSymbolCheckFunction(int symbolToCheck)
        {
            return (int iSymbol) => { return iSymbol == symbolToCheck; };
        }

        /// <summary>
        /// Gets the rect to use for each reel by using our traditional coords loader, using the coord ids there directly.
        /// The coordloader is actually 2-Dimensional(we have 2 different reel sets), but in this case the coords are the same.
        /// If they were different, condition checks would be in this function.
        /// </summary>
        /// <param name="iSetID"></param>
        /// <param name="iReelID"></param>
        /// <returns></returns>
        public override PhantomRect InitReel_GetRect(int iSetID, int iReelID)
        {
            // Reels map to rects in reverse order, reel 0 to rect 8 down to reel 4 to rect 4; reel
            // IDs outside 0..4 fall back to reel 0's rect.
            switch (iReelID)
            {
                case 0:
                    return assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(8);
                case 1:
                    return assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(7);
                case 2:
                    return assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(6);
                case 3:
                    return assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(5);
                case 4:
                    return assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(4);
                default:
                    return assetmap_MayanTreasures.coordloader_MayanTreasures.GetRect(8);
            }
        }

        /// <summary>
        /// We use 4 symbols per reel in this game always, including for our Free Spins version (visible symbols).
        /// </summary>
        /// <param name="iSetID"></param>
        /// <param name="iReelID"></param>
        /// <returns></returns>
        public override int InitReel_GetRows(int iSetID, int iReelID)
        {
            return 4;
        }

        /// <summary>
        /// This is for us to create special reel stop sound effects, bounce heights, special timings per slot game, whatever.
        /// To sequentially invoke.
        /// </summary>
        /// <param name="pReel"></param>
        /// <param name="iSetID"></param>
        /// <param name="iReelID"></param>
        public override void InitReel_AdditionalSetup(HydraSlotReel pReel, int iSetID, int iReelID)
        {
            //A bounce of 1/12 of a symbol height. By using this variable, we can have multiple symbol sizes with no problem.
            pReel.fBounceHeight = new float[] { _FLOAT1 / 12, _FLOAT0, _FLOAT0 };

            pReel.SetStandardReelSpinSpeed(0.0030885001f);

            pReel.fBouncePixelsPerSecond = 0.00030f;

            // Only the last reel gets its own stop sound.
            if (iReelID == 4)
            {
                pReel.SetReelStopSound(assetmap_MayanTreasures.pSample_ST_BG_ReelStop5);
            }
            else
            {
                pReel.SetReelStopSound(assetmap_MayanTreasures.pSample_ST_BG_ReelStop1_4);
            }
        }

        /// <summary>
        /// Configures & setup our dashboard. We use Hydra's generic dashboard setup here. It retrieves all of the relevant data from
        /// the asset map used(the same used for all HydraSlotGame based games.)
        /// </summary>
        protected override void InitDashboard()
        {
            if (CONFIG_UsingInGameDashboard)
            {
                pDashboard = assetMap_VelranexBase.CreateDashboard(null, null);
            }
        }

        /// <summary>
        /// Load all samples and arrays of sounds we will be using during game-play. This includes: ANY dialogue/voice overs, background music(base game, free spins, etc.) and clips,
        /// reel spinning sound, spin complete sound, reel stop sounds, etc. This does NOT include "base" game sounds like anticipation stuff, which are declared in
        /// InitPostAssetVariables().
        /// </summary>
        public override void InitPhantomSamples()
        {
            //This class uses a storyboard music session. The way groups of sound FX are played/loop through is different with Mayan Treasures,
            //so we initialize it first before when the superclass InitPhantomSamples creates it at the end.
            storyboardMusic = new MTCoreStoryboardMusic(assetmap_MayanTreasures.pSample_ST1_BG_ReelSpin, this);

            base.InitPhantomSamples();
        }

        /// <summary>
        /// After all phantom textures, rects, sprites, arrays, samples, and celebration have been initalized, this will be called.
        /// This is to create all other classes that may use a previous class initiated in the InitPre vfunctions.
        /// For example, our container bonus needs to add itself to the bonus manager after its member phantom sprite has been loaded.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            //Upon spin-complete, we reset the base game bonus symbol count here.
            bonusCounter_Main = new MTCoreSymbolCounter(3, false);
            bonusCounter_Main.SetBonusSymbolLandedFunction(HandleBonusSymbolLanded_Main);

            //Upon spin-complete, we reset the free spins bonus symbol here.
            bonusCounter_Free = new MTCoreSymbolCounter(2, false);
            bonusCounter_Free.SetBonusSymbolLandedFunction(HandleBonusSymbolLanded_Free);

            //We only show anticipation for base game symbols.
            anticipator_Main = new MayanTreasuresAnticipator(this, bonusCounter_Main);

            //Free Spins BONUS. The bonus object itself directly handles what happens during base game to trigger it normally, and details the flow of events for whenever free spins are in session.
            freeSpinsBonus = new MayanTreasuresFreeSpinsBonus(this, bonusCounter_Free);
            freeSpinsBonus.SetTriggerConditionsFunction(CanTriggerFreeSpins);
            freeSpinsBonus.SetRetriggerConditionsFunction(CanRetriggerFreeSpins);
            freeSpinsBonus.SetAwardedFreeSpinsFunction(GetNumberOfFreeSpinsAwarded);
            freeSpinsBonus.Initalize(assetmap_MayanTreasures);
            AddBonus(freeSpinsBonus);

            //5 OF A KIND Bonus
            fiveOfKindBonus = new MTCoreBonusFiveOfKind(this);
            fiveOfKindBonus.mainSprite.CreateFromAnimatingTileMap(assetmap_MayanTreasures.aeComp_FOK);
            fiveOfKindBonus.mainSprite.SetMidPosition(assetmap_MayanTreasures.coordloader_MayanTreasures.GetMidPoint(0));

            //Manually set our parameters.
            fiveOfKindBonus.SetWaitDuration(5f);
            // With insta-spins the effect lasts 5 ms, so it effectively skips.
            fiveOfKindBonus.SetTotalShowDuration(bInstaSpinsEnabled ? 5f : _FIVE_OF_KIND_TOTAL_SHOW_DURATION);
            fiveOfKindBonus.SetFadeInDuration(_FLOAT0);
            // The effect fades in at once and takes 500 ms to fade out.
            fiveOfKindBonus.SetFadeOutDuration(_DOUBLE_STANDARD_DURATION);

            // The five-of-a-kind celebration is never shown during free spins.
            fiveOfKindBonus.SetShowDuringFreeSpins(false);
            AddBonus(fiveOfKindBonus);
        }

        /// <summary>
        /// Returns the intro sample we want to load and play at the start of the game.
        /// </summary>
        /// <returns></returns>
        public override PhantomSample GetIntroMusic()
        {
            return assetmap_MayanTreasures.pSample_INTRO;
        }

        /// <summary>
        /// Initializes our drop-down debug window/menu, so we can test the game manually. This includes adding a default reel stop sequence for both
        /// our Base Game and Free Spins Only game.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Two cheat spins for five reels; only the first stop of each reel is set here.
            int[][][] freeSpinsSequence = CreateActiveReelStops(2, 5);
            freeSpinsSequence[0][0][0] = 20;
            freeSpinsSequence[0][1][0] = 10;
            freeSpinsSequence[0][2][0] = 16;
            freeSpinsSequence[0][3][0] = 4;
            freeSpinsSequence[0][4][0] = 26;
            freeSpinsSequence[1][0][0] = 10;
            freeSpinsSequence[1][1][0] = 14;
            freeSpinsSequence[1][2][0] = 3;
            freeSpinsSequence[1][3][0] = 25;
            freeSpinsSequence[1][4][0] = 25;
            pCheatWindow.ActivateFreeSpinCheat(freeSpinsSequence);

            pCheatWindow.AddCustomCheat("ScatterPay", Cheat_ScatterPays, false);
        }

        /// <summary>
        /// Custom cheat that forces a spin landing a scatter symbol on every reel.
        /// </summary>
        /// <param name="e"></param>
        public void Cheat_ScatterPays(ButtonEvent e)
        {
            int[][] spinValues = CreateReelStops(5);

            // Each reel stops at a random position that lands symbol 13, the scatter, on every
            // reel.
            spinValues[0][0] = GetAppropriateReelSet().GetReel(0).GetRandomReelStopForDesiredLandingSymbol(13);
            spinValues[1][0] = GetAppropriateReelSet().GetReel(1).GetRandomReelStopForDesiredLandingSymbol(13);
            spinValues[2][0] = GetAppropriateReelSet().GetReel(2).GetRandomReelStopForDesiredLandingSymbol(13);
            spinValues[3][0] = GetAppropriateReelSet().GetReel(3).GetRandomReelStopForDesiredLandingSymbol(13);
            spinValues[4][0] = GetAppropriateReelSet().GetReel(4).GetRandomReelStopForDesiredLandingSymbol(13);

            GetAppropriateReelSet().CheatAllReels(spinValues);

            //Tell the reelset to actually use the cheated reel stops.
            GetAppropriateReelSet().SetReelsToCheat();

            // The cheat spins at once only when the reels are idle; otherwise the stops are used
            // on the next spin.
            if (!AreAnyReelsSpinning())
            {
                FireAction(SlotActions.PLAY_REPEAT_BET);
            }
        }

        /// <summary>
        /// Event call that anticipation is landing for anywhere on a reel that is visible - it includes partially-visible.
        /// We override this function to specify different states for each bonus anticipation instance.
        /// </summary>
        /// <param name="iSetID"></param>
        /// <param name="iReelID"></param>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);

            if (m_bDoingFreeSpins)
            {
                // Only the counter for the current mode sees landings, so base and free counts
                // never mix.
                bonusCounter_Free.HandleEvent_ReelLanded(GetReelSet(iSetID), iReelID);
            }
            else
            {
                bonusCounter_Main.HandleEvent_ReelLanded(GetReelSet(iSetID), iReelID);
            }
        }

        /// <summary>
        /// A function called upon ReelLanded(for bonus symbols). For our Main bonus symbol, if we land a bonus symbol, we turn on the additional sprite fx during the spin.
        /// We also play a different sample for each symbol, if the bonus symbol land count is greater or equal to that symbol.(All 3 land = all 3 samples played.)
        /// </summary>
        private void HandleBonusSymbolLanded_Main(HydraSymbol symbol, int iReelID)
        {
            // A skill stop lands reels together, so landing effects and cues are skipped
            // altogether.
            if (m_bDoingSkillStop)
            {
                return;
            }

            //We display the sprite effect over this reel.
            if (bonusCounter_Main.GetReelsWithBonusCount() == iReelID)
            {
                // The landed reel is 1-based here and equals the running count of bonus reels, so
                // only an unbroken run from reel 1 shows the sparkle; reel 1 uses slot 0, reel 3
                // uses slot 2, and a fourth consecutive reel would index past the three-element
                // array.
                PhantomSprite sprite = pSprites_BonusLandings[iReelID - 1];

                float fTime = PhantomUtil.PhantomGetTimeMS();
                sprite.SetFadeLevel(_FLOAT1);
                sprite.SetMidPosition(symbol.GetMidPosition());
                sprite.QueueStartAnimation(fTime);
                // The fade starts 500 ms before the first bonus animation ends, so the sparkle
                // reaches zero exactly as that animation finishes; all three slots use the first
                // animation's duration, so they stay in step only while the three animations share
                // a length.
                sprite.QueueFade(fTime + assetmap_MayanTreasures.aeComp_SymbolBonus1.GetAnimationDuration() - _DOUBLE_STANDARD_DURATION, _FLOAT1, _FLOAT0, _DOUBLE_STANDARD_DURATION);

                //Duration has not been set on a symbol yet, so we manually set its duration for action playback purposes.
                HydraSymbolActionChildSprite actionSprite = new HydraSymbolActionChildSprite(fTime, assetmap_MayanTreasures.aeComp_SymbolBonus1.GetAnimationDuration() + _DOUBLE_STANDARD_DURATION, sprite);
                actionSprite.bTrackFadeLevel = false;
                symbol.AddHydraActionToQueue(actionSprite);
            }

            // Reel 1 always plays the first cue; the third cue plays once three bonus symbols are
            // counted, and the second cue only while the count matches the reel, so a gap in the
            // run silences the later reels.
            if (iReelID == 1)
            {
                assetmap_MayanTreasures.pSample_ST1_BG_Ant1.Play();
            }
            else if (bonusCounter_Main.GetBonusSymbolCount() == 3)
            {
                assetmap_MayanTreasures.pSample_ST1_BG_Ant3.Play();
            }
            else if (iReelID == bonusCounter_Main.GetBonusSymbolCount())
            {
                assetmap_MayanTreasures.pSample_ST1_BG_Ant2.Play();
            }
        }

        /// <summary>
        /// A function called upon ReelLanded(for bonus symbols). For our Free Spins bonus symbol, if we land a bonus symbol, we play its landing sample.
        /// </summary>
        private void HandleBonusSymbolLanded_Free(HydraSymbol symbol, int iReelID)
        {
            if (m_bDoingSkillStop)
            {
                return;
            }

            // The counter calls this for each landed symbol it tracks; the cue plays only when
            // that symbol is flagged as a bonus symbol.
            if (symbol.IsBonusSymbol())
            {
                assetmap_MayanTreasures.pSample_TOE_Pyramid_2.Play();
            }
        }

        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            // Only the active mode's counter is reset, so the other keeps its count across the
            // switch.
            if (m_bDoingFreeSpins)
            {
                bonusCounter_Free.ResetInfo();
            }
            else
            {
                bonusCounter_Main.ResetInfo();
            }

            freeSpinsBonus.ResetSpinBasedVariables();
        }

        private void HandleShowWinningLine_FreeSpinsWildPayMessageFix(SlotEvent e)
        {
            if (m_bDoingFreeSpins)
            {
                // Only the newest winning line is read; in free spins a line won by symbol 0 gets
                // its text rebuilt with 1 as the last argument and a 1-based payline number.
                WinningLineInfo lineInfo = GetAppropriateReelSet().GetCurrentWinningLines().Last();
                if (lineInfo.GetWinningSymbol() == 0)
                {
                    lineInfo.text = GetAppropriateReelSet().GetLinePayTextForPayline(lineInfo.paylineIndex + 1, lineInfo.creditsWon, 1);
                }
            }
        }

        /// <summary>
        /// Called from the base class, this fades the alpha of the info-text to 0 over a given time frame,
        /// and turns off the visibility of it before the payline chart fully transitions.
        /// </summary>
        public override void HandleOpenPaycharts()
        {
            base.HandleOpenPaycharts();

            float time = PhantomUtil.PhantomGetTimeMS();

            float currentInfoTextFade = pSprites_InfoText.GetFadeLevel();

            // Clearing first stops a queued page fade-in from bringing the text back while the
            // paychart is open.
            pSprites_InfoText.ClearActionsQueue();

            //Hide it completely, in the same move-out duration that the paychart uses.
            if (currentInfoTextFade > _FLOAT0)
            {
                // With insta-spins the queue has just been cleared and nothing new is queued, so
                // the text is left at its current fade and visibility.
                if (!bInstaSpinsEnabled)
                {
                    // The fade time scales with the current fade level, so a half-faded text takes
                    // 250 ms rather than 500 ms and the fade rate stays constant.
                    pSprites_InfoText.QueueFade(time, currentInfoTextFade, 0f, _INFO_TEXT_TRANSITION_DURATION * currentInfoTextFade);
                    // Visibility is switched off only after the fade ends, so UpdateGame will not
                    // start a new page while the text is hidden.
                    pSprites_InfoText.QueueVisible(time + (_INFO_TEXT_TRANSITION_DURATION * currentInfoTextFade), false);
                }
            }
            else
            {
                pSprites_InfoText.SetVisible(false);
            }
        }

        /// <summary>
        /// Called from the base class, this turns the infotext back on when the paychart has completely hid itself.
        /// </summary>
        /// <param name="e"></param>
        public override void HandleClosePaycharts(SlotEvent e)
        {
            base.HandleClosePaycharts(e);

            //Simple visibility flip-on here, with no queue. Quick & painless.
            pSprites_InfoText.SetVisible(true);
        }

        /// <summary>
        /// A function that changes how our main BigWin celebration texture displays.
        /// This causes it to scale in and out, and fade between those events.
        /// </summary>
        /// <param name="targetSprite"></param>
        /// <param name="fTime"></param>
        void Celebration_MainAreaTextureFunction(PhantomSprite targetSprite, float fTime)
        {
            // The scale and fade are skipped during insta-spins or while the five-of-a-kind effect
            // shows, leaving the texture as the celebration set it.
            if (!bInstaSpinsEnabled && !fiveOfKindBonus.IsCurrentlyShowing())
            {
                //Fade and scale in.
                //Round fade timing values.
                targetSprite.QueueFade(fTime, _FLOAT0, _FLOAT1, _STANDARD_DURATION);
                //Round scaling timing values.
                targetSprite.QueueScale(fTime, _FLOAT0, 1.25f, 600f);
                // Scale overshoots to 1.25 over 600 ms, then settles to 1 over 150 ms, so the logo
                // is at full size 750 ms in, matching _CELEBRATION_SCALE_IN_DURATION.
                targetSprite.QueueScale(fTime + 600f, 1.25f, _FLOAT1, 150f);

                fTime += _BIG_WIN_SHOW_DURATION;

                //Fade and scale out.
                targetSprite.QueueFade(fTime + _CELEBRATION_SCALE_IN_DURATION - _STANDARD_DURATION, _FLOAT1, _FLOAT0, _STANDARD_DURATION);

                //Scaling values
                targetSprite.QueueScale(fTime, _FLOAT1, 1.25f, 150f);
                // Scale-out mirrors the scale-in: up to 1.25 over 150 ms, then down to 0 over 600
                // ms.
                targetSprite.QueueScale(fTime + 150f, 1.25f, _FLOAT0, 600f);
            }
        }

        /// <summary>
        /// Hides the info text when a bonus lands, and shows it again when the bonus cycle resets.
        /// </summary>
        /// <param name="BonusID"></param>
        public override void SetInfoTextToBonusID(int BonusID)
        {
            //Hide it completely, in the same move-out duration that the paychart uses.
            if (BonusID == 93)
            {
                //The duration of effect.
                float time = PhantomUtil.PhantomGetTimeMS();

                float currentInfoTextFade = pSprites_InfoText.GetFadeLevel();

                pSprites_InfoText.ClearActionsQueue();

                //Hide it completely.
                if (currentInfoTextFade > _FLOAT0)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        // Same proportional fade as for the paychart: 500 ms times the current
                        // fade level.
                        pSprites_InfoText.QueueFade(time, currentInfoTextFade, 0f, _INFO_TEXT_TRANSITION_DURATION * currentInfoTextFade);
                        pSprites_InfoText.QueueVisible(time + (_INFO_TEXT_TRANSITION_DURATION * currentInfoTextFade), false);
                    }
                }
                else
                {
                    // An already invisible text is hidden at once, with nothing queued.
                    pSprites_InfoText.SetVisible(false);
                }
            }
            else if (BonusID == 94)
            {
                //Show it again immediately.
                pSprites_InfoText.SetVisible(true);
            }
        }

        /// <summary>
        /// Sets up the offset info for our freespins win.
        /// </summary>
        public override void InitFreeSpinsTriggered()
        {
            base.InitFreeSpinsTriggered();
            SetFreeSpinWinOffset();
            // The offset adds the pay of three of symbol 10 times the total bet on top of the
            // standard offset.
            iFreeSpinWinOffset += pSymbols_MainSymbols[10].GetSymbolPay(3) * GetTotalBetAmount(false);
        }

        /// <summary>
        /// Called for each win when handling our inflating WinningLineInfo. We can configure text before it gets handled/displayed.
        /// We add our bonus win amount from a landing 3+ so it inflates the win the player was given. This doesn't check for # of free spins retriggered,
        /// but should never be set in a retrigger situation which is extremelyyy rare.
        /// </summary>
        /// <param name="line"></param>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            // The shown free spins win adds the same three-symbol pay of symbol 10 times the total
            // bet, matching the offset set on trigger.
            line.creditsWon = m_i64FreeSpinWinAmount + (pSymbols_MainSymbols[10].GetSymbolPay(3) * GetTotalBetAmount(false));
            line.text = GetFreeSpinsPaidText(line.creditsWon);
        }

        /// <summary>
        /// Call to execute any logic when we are exiting free spins.
        /// </summary>
        public override void TransitionOutOfFreeSpins()
        {
            base.TransitionOutOfFreeSpins();
        }

        /// <summary>
        /// Gets whether or not we can trigger free spins - at least 3 bonus symbols on the main reelstrip = yes
        /// </summary>
        /// <returns></returns>
        public bool CanTriggerFreeSpins()
        {
            // Exactly three, the number of reels the base counter tracks.
            return (bonusCounter_Main.GetBonusSymbolCount() == 3);
        }

        /// <summary>
        /// Gets whether or not we can retrigger freespins - at least 1 bonus symbol on the free spins reelstrup = yes
        /// </summary>
        /// <returns></returns>
        public bool CanRetriggerFreeSpins()
        {
            return (bonusCounter_Free.GetBonusSymbolCount() > 0);
        }

        public int GetNumberOfFreeSpinsAwarded()
        {
            if (m_bDoingFreeSpins)
            {
                // In free spins each landed bonus symbol awards one spin; triggering from the base
                // game always awards 5.
                return bonusCounter_Free.GetBonusSymbolCount();
            }
            else
            {
                return 5;
            }
        }

        /// <summary>
        /// Called every frame, this updates the statuses of our sprites drawn from the info text, and any other miscellaneous graphic logic.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();

            pSprites_InfoText.Update();
            pSprites_BonusLandings[0].Update();
            pSprites_BonusLandings[1].Update();
            pSprites_BonusLandings[2].Update();

            // The next page starts only once the previous cycle's queue has run out, the sprite is
            // visible and the reel plate is fully shown, so a paychart or bonus that hides the
            // text pauses the rotation.
            if (pSprites_InfoText.ActionsComplete() && pSprites_InfoText.GetVisible() && spriteReelPlate.GetFadeLevel() == 1f)
            {
                if (isInfoTextShowingFirstPage)
                {
                    pSprites_InfoText.CreateFromAnimatingTileMap(assetmap_MayanTreasures.aeComp_Infotext2);
                }
                else
                {
                    pSprites_InfoText.CreateFromAnimatingTileMap(assetmap_MayanTreasures.aeComp_Infotext1);
                }

                // The flag is flipped after the swap, so it names the page now loaded.
                isInfoTextShowingFirstPage = !isInfoTextShowingFirstPage;

                //The duration of effect.
                float time = PhantomUtil.PhantomGetTimeMS();

                //The initial animation in delay time. We're doing it in another blocking action to let us pause between the two versions.
                time += _INFO_TEXT_GAP_DURATION;

                // The fade-in ends exactly at the end of the gap, so the text is fully shown when
                // the show period begins.
                pSprites_InfoText.QueueFade(time - _INFO_TEXT_TRANSITION_DURATION, 0f, 1f, _INFO_TEXT_TRANSITION_DURATION);

                pSprites_InfoText.QueueStartAnimation(time + (_INFO_TEXT_SHOW_DURATION - _INFO_TEXT_TRANSITION_DURATION) * 0.5f);
                pSprites_InfoText.QueueFade(time + _INFO_TEXT_SHOW_DURATION - _INFO_TEXT_TRANSITION_DURATION, 1f, 0f, _INFO_TEXT_TRANSITION_DURATION);
            }
        }

        /// <summary>
        /// Renders all of our overlayed display objects, as well as the actual Reelset & payline object in that order.
        /// </summary>
        public override void RenderGameOverlay()
        {
            pSprites_BonusLandings[0].Draw();
            pSprites_BonusLandings[1].Draw();
            pSprites_BonusLandings[2].Draw();

            base.RenderGameOverlay();

            pSprites_InfoText.Draw();

            freeSpinsBonus.DrawOverlays();

            fiveOfKindBonus.Draw();
        }

        public override void FadeBackToBaseReelPlate(float fDuration)
        {
            //We don't use the client reel plate, so we override this so it doesn't even try attempt to.
        }

        public override void FadeToFreeSpinReelPlate(float fDuration)
        {
            //We don't use the client reel plate, so we override this so it doesn't even try attempt to.
        }
        public bool IsWildSymbol(int iSymbol)
        {
            return (iSymbol == 0 || iSymbol == 14 || iSymbol == 16 || iSymbol == 15);
        }
        public bool IsBonusSymbol(int iSymbol)
        {
            return (iSymbol == 10 || iSymbol == 11 || iSymbol == 12 || iSymbol == 14);
        }
        public bool IsNotSelfAnimatingSymbol(int iSymbol)
        {
            // Lists every bonus, wild and scatter ID; these have their own payline animations.
            return !(iSymbol == 10 || iSymbol == 11 || iSymbol == 12 || iSymbol == 0 || iSymbol == 14 || iSymbol == 16 || iSymbol == 15 || iSymbol == 13);
        }
        public bool IsNotBaseBonusSymbol(int iSymbol)
        {
            return !(iSymbol == 10 || iSymbol == 11 || iSymbol == 12);
        }

        /// <summary>
        /// Cleans up all phantom events used.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.LINE_PAY, HandleShowWinningLine_FreeSpinsWildPayMessageFix);
        }
    }
}
