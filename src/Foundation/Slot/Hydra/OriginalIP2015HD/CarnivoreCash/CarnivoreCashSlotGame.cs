/*
 * Runs a two-mode slot game on two five-reel sets: set 0 for base spins and set 1 for free spins.
 * Each set uses twelve symbols, where symbols 0 and 11 act as wilds and symbols 10 and 11 count as
 * scatter and bonus symbols. After each spin the pre-pay and post-pay queue builders add bonus
 * entries by unique ID, and InitBonus and UpdateBonus call the delegate stored at that ID.
 * Switching between modes sweeps a vertical split across the screen, and the split's position is
 * the fade level of pSprite_TransitionController. Every sprite action is scheduled against fTime,
 * which UpdateGame refreshes each frame, and queued dummy actions on pSprite_Dummy act as the
 * timers that gate each bonus step.
 */
using UnityEngine;

using PViz;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CarnivoreCash
{
    public class CarnivoreCashSlotGame : OriginalIPSlotGame2015HD
    {
        //
        //Assetmap
        CarnivoreCashAssetMap assetMap_Dinosaurs;

        // PHANTOM SPRITES
        PhantomSprite pSprite_BaseAmbientSky = new PhantomSprite(),
                        pSprite_BaseAmbientClouds = new PhantomSprite(),
                        pSprite_BaseAmbientBirds = new PhantomSprite(),
                        pSprite_BaseAmbientSideDino = new PhantomSprite(),
                        pSprite_FreeAmbientSideDino = new PhantomSprite(),
                        pSprite_FSAmbientAshes = new PhantomSprite(),
                        pSprite_MysteryActivation,
                        pSprite_FGCavemanSwingParticle;
        /// <summary>
        /// Six meteor sprites, each paired with a timer sprite at the same index. A timer only
        /// holds a dummy action whose completion tells UpdateReelPlateLayer to replay its meteor.
        /// </summary>
        PhantomSprite[] pSprites_FSAmbientMeteors = new PhantomSprite[6],
                        pSprites_FSAmbientMeteorTimers = new PhantomSprite[6];
        /// <summary>
        /// Grids indexed [reel][row] with five slots per reel. InitPhantomSprites fills only rows 1
        /// to 4, and every loop that touches these grids also runs j from 1 to 4, so row 0 stays
        /// null.
        /// </summary>
        PhantomSprite[][] pSprites_CrackSymbols, pSprites_SymbolsBehind, pSprites_OtherSymbolsBehind;
        /// <summary>
        /// Per-reel arrays of five sprites, so a landing or pay effect can run on each reel at the
        /// same time. Entry 0 wraps the asset map's own composition and entries 1 to 4 wrap clones.
        /// </summary>
        PhantomSprite[] pSprites_BonusLandFront,
                        pSprites_BonusPay,
                        pSprites_BonusWildPay,
                        pSprites_BGWildPay,
                        pSprites_FGWildPay,
                        pSprites_BGAPay,
                        pSprites_FGAPay;
        /// <summary>
        /// pSprite_TransitionController is never drawn. Its fade level, from 0 to 1, is read as the
        /// x coordinate that splits base visuals on the right from free-spin visuals on the left.
        /// pSprite_Dummy is likewise used only for its queued actions.
        /// </summary>
        PhantomSprite pSprite_FeatureRockFrameCrumble,
                        pSprite_FullReelAnticipation = new PhantomSprite(),
                        pSprite_TransIn,
                        pSprite_TransInEnd,
                        pSprite_TransOut,
                        pSprite_TransOutFont,
                        pSprite_TransOutEnd,
                        pSprite_TransOutBoulder,
                        pSprite_Retrigger,
                        pSprite_Dummy = new PhantomSprite(),
                        //Non-main-game sprites
                        pSprite_BasePlate = new PhantomSprite(),
                        pSprite_FreePlate = new PhantomSprite(),
                        pSprite_ReelFrame_Base = new PhantomSprite(),
                        pSprite_ReelFrame_Free = new PhantomSprite(),
                        pSprite_ReelDivider = new PhantomSprite(),
                        pSprite_FSAmbientTimer = new PhantomSprite(),
                        pSprite_TransitionController = new PhantomSprite();
        /// <summary>
        /// Snapshot sprites that show both reel sets' symbols during the free-spin transitions. All
        /// 25 cells are allocated up front so the update and draw loops never meet null, and the
        /// transition init methods replace rows 1 to 4.
        /// </summary>
        PhantomSprite[][] pSprites_BGSymbols, pSprites_FGSymbols;
        /// <summary>
        /// One bonus-symbol overlay per reel for each of the three kinds. They start invisible and
        /// show only on reels where a snapshot found the bonus symbol.
        /// </summary>
        PhantomSprite[] pSprites_BGSymbolBonus = new PhantomSprite[5], pSprites_BGSymbolWildBonus = new PhantomSprite[5], pSprites_FGSymbolBonus = new PhantomSprite[5];
        /// <summary>
        /// KillGameIntro sets this to null, which is why the overlay update and render paths check
        /// it before use.
        /// </summary>
        PhantomSprite pSprite_IntroMovie = new PhantomSprite();

        // OTHER POINTS
        PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);

        //On-landing flags
        bool[] bReelTriggeredBonus = new bool[5];

        //Symbols for the base and free reel sets
        HydraSymbol[] pSymbolsBase = new HydraSymbol[12], pSymbolsFree = new HydraSymbol[12];

        //Game state
        bool bDoingIntroMovie;
        /// <summary>
        /// Time in milliseconds, copied from PhantomUtil.PhantomGetTimeMS in UpdateGame. Queued
        /// fades, animations and dummy actions are timed from this value, so it can trail the real
        /// clock by up to one frame.
        /// </summary>
        float fTime;
        /// <summary>
        /// Cells chosen by the math model for the mystery reveal. InitMysteryFeature and
        /// UpdateMysteryFeature must both see the same array, because the second method converts
        /// exactly the cells the first one animated.
        /// </summary>
        SlotSymbolPosition[] sPosForMystery;
        /// <summary>
        /// Cheat flag flipped by HandleActivateMystery. When set, SpinActiveReels treats every spin
        /// as a mystery spin.
        /// </summary>
        bool bAlwaysMystery;
        /// <summary>
        /// Set when a retrigger is queued during free spins and cleared in ResetSpinBasedVariables.
        /// While it is set, AddPostPayBonusRoundsToQueue does not queue the outro.
        /// </summary>
        bool bRetriggered;

        //Delegates for bonus init/update
        private delegate void BonusFunction();
        /// <summary>
        /// Both arrays are indexed by BonusInformation.iUniqueID, so a bonus ID must stay below 6.
        /// InitBonus and UpdateBonus skip null slots. ID 2, the free-spins task, has no entry in
        /// either array, and ID 3 has only an init entry.
        /// </summary>
        BonusFunction[] myBonusInitFunctions = new BonusFunction[6], myBonusUpdateFunctions = new BonusFunction[6];

        public CarnivoreCashSlotGame( ) : base()
        {
        }

        public override string GetSlotName()
        {
            return "Carnivore Cash";
        }

        /// <summary>
        /// The graphics mode is forced to 2 before anything else. InitCelebrations later passes
        /// this same static value to the celebration manager.
        /// </summary>
        protected override void InitializeAssetMaps()
        {
            //Force High-des
            HydraReelSlotGame.CONFIG_GraphicsMode = 2;
            //Prepare phantom assets in a handy dandy Asset Map
            base.InitializeAssetMaps();

            //Game-specific assets
            assetMap_Dinosaurs = new CarnivoreCashAssetMap(atlas);
            // Registering the map with the manager puts it alongside the base maps that the base
            // class sets up in the call above.
            assetMapManager.Add(assetMap_Dinosaurs);
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            //Associate the init/update functions with the bonus IDs (game-specific bonus IDs)
            myBonusInitFunctions[0] = InitFreeSpinsTransIn;
            // ID 3 is used twice in AddFreeSpinsBonus: once inside the free-spin task's payout
            // sub-queue and once as the entry after it. Both entries only call CheckPayoutStatus.
            myBonusInitFunctions[3] = InitFreeSpinsDelay;
            myBonusInitFunctions[1] = InitFreeSpinsTransOut;
            myBonusInitFunctions[4] = InitMysteryFeature;
            myBonusInitFunctions[5] = InitRetrigger;

            // IDs 0 and 1 need per-frame updates because they wait on dummy timers and a mouse
            // release before calling CheckPayoutStatus. IDs 4 and 5 wait on the dummy timer alone.
            myBonusUpdateFunctions[0] = UpdateFreeSpinsTransIn;
            myBonusUpdateFunctions[1] = UpdateFreeSpinsTransOut;
            myBonusUpdateFunctions[4] = UpdateMysteryFeature;
            myBonusUpdateFunctions[5] = UpdateRetrigger;

            //Variable pre-config
            m_iNumberOfPaylines = 40;
            // These 40s are only starting values. InitPaylineConfigData replaces both with the
            // number of shapes in the loaded payline file.
            m_iPaylinesBetCount = 40;
            m_iFeatureBet = 10;
            
        }
        

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();

        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
        }
        
        /// <summary>
        /// Loads the payline file from the base asset map. The payline count and the bet-line count
        /// are then both taken from the parsed shapes, so the file is the single source for how
        /// many lines exist.
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_5x4_Velranex"));
            // For example, a file that lists 40 shapes sets both fields to 40, and InitReelSet
            // later passes m_iPaylinesBetCount on to each reel set.
            m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
        }
        ////UPDATE ASSETS
        #region UpdateAssets & DrawAssets

        

        
        protected override void HandleFinishedLoading(SlotEvent e)
        {
            base.HandleFinishedLoading(e);
            
        }
        
        #endregion

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            // The free-spin cheat receives a new set of random stops here and again on every spin
            // in ResetSpinBasedVariables, so the stops vary from one use to the next.
            pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
            // Adds a button that flips bAlwaysMystery, which forces or stops forcing the mystery
            // feature.
            pCheatWindow.AddCustomCheat("Turn On Mystery Feature", HandleActivateMystery, true);
        }

        /// <summary>
        /// Builds stops shaped [2][5][1]: two entries, each holding five reels with one stop per
        /// reel. Both entries are drawn from the main reel set.
        /// </summary>
        protected int[][][] GenerateRandomFreeSpinStops()
        {
            int j, k;
            int[][][] result = new int[2][][];
            for(j=0;j<2;j++)
            {
                result[j] = new int[5][];
                for (k = 0; k < 5; k++)
                {
                    result[j][k] = new int[1];
                    // Reels 1, 2 and 3 get a stop that lands symbol 10. That gives three bonus
                    // symbols, which passes the greater-than-two count in
                    // FreeSpinsShouldBeStarted.
                    if (k > 0 && k < 4)
                    {
                        result[j][k][0] = GetMainReelSet().GetReel(k).GetRandomReelStopForDesiredLandingSymbol(10);
                    }
                    else
                    {
                        // Unity's integer Random.Range excludes its upper bound. For example, an
                        // iMaxReelStop of 60 gives a stop from 0 to 59.
                        result[j][k][0] = Random.Range(0, GetMainReelSet().GetReel(k).iMaxReelStop);
                    }
                }
            }
            return result;
        }

        #region InitCelebrations
        /// <summary>
        /// Builds the celebration manager and then configures it through the concrete 2015HD type,
        /// casting it again at each step.
        /// </summary>
        public override void InitCelebrations()
        {
            pSlotCelebrationManager = new OriginalIPSlotCelebrations2015HD(m_bShowAsCash, HydraReelSlotGame.CONFIG_GraphicsMode);
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).SetThresholds(GetCelebrationThresholds());
            
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddAssetMap(assetMap_OIPBase);

            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddEffects(HydraReelSlotGame.CONFIG_GraphicsMode);
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);

            // Feeds a sine scale effect into the celebration manager. The three arguments are
            // passed through unchanged.
            pSlotCelebrationManager.SetSinScaleModifier(750, 1f, 1.1f);
            // Groups the game's samples by win tier. Tiers 3 and above pair a looping sample with
            // a closing stinger.
            OriginalIPSlotCelebrationsSample sampSmall = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_Dinosaurs.pSample_DMicroPay });
            OriginalIPSlotCelebrationsSample sampRegular = new OriginalIPSlotCelebrationsSample(assetMap_Dinosaurs.pSamples_SmallPays);
            OriginalIPSlotCelebrationsSample samp1 = new OriginalIPSlotCelebrationsSample(assetMap_Dinosaurs.pSamples_CounterLoops, new PhantomSample[] { assetMap_Dinosaurs.pSample_DStinger }, true);
            OriginalIPSlotCelebrationsSample samp2 = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_Dinosaurs.pSample_DSmallJackLoop }, new PhantomSample[] { assetMap_Dinosaurs.pSample_DSmallJackStinger }, true);
            OriginalIPSlotCelebrationsSample samp3 = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_Dinosaurs.pSample_DLargeJackLoop }, new PhantomSample[] { assetMap_Dinosaurs.pSample_DLargeJackStinger }, true);

            OriginalIPSlotCelebrations2015HD ipSlotCelebrations = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
            ipSlotCelebrations.InitFreeSpinSamples(assetMap_Dinosaurs.pSample_DBonusMusic, assetMap_Dinosaurs.pSample_DBonusCounterloop, assetMap_Dinosaurs.pSample_DBonusCounterloopStinger);
            // Tier mapping: 1 uses the micro pay, 2 the small pays, 3 to 5 share samp1, 6 and 7
            // share samp2, and 8 and 9 share samp3. Shared tiers reuse the same sample object.
            ipSlotCelebrations.AddCelebrationSample(1, sampSmall);
            ipSlotCelebrations.AddCelebrationSample(2, sampRegular);
            ipSlotCelebrations.AddCelebrationSample(3, samp1);
            ipSlotCelebrations.AddCelebrationSample(4, samp1);
            ipSlotCelebrations.AddCelebrationSample(5, samp1);
            ipSlotCelebrations.AddCelebrationSample(6, samp2);
            ipSlotCelebrations.AddCelebrationSample(7, samp2);
            ipSlotCelebrations.AddCelebrationSample(8, samp3);
            ipSlotCelebrations.AddCelebrationSample(9, samp3);
            //Voice
            ipSlotCelebrations.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[3]);

            // Turns off the win-meter celebrations for this game.
            ipSlotCelebrations.SetWinMeterCelebrationsActive(false);

            // The array holds 18 entries. The first four all take the free-spin value of 1500, and
            // the rest rise to 64000. It is passed as the second argument, with null as the first.
            float float2015FreeSpinWinAmounts = 1500;
            float[] float2015WinAmounts = new float[]
            {
                float2015FreeSpinWinAmounts, float2015FreeSpinWinAmounts, float2015FreeSpinWinAmounts, float2015FreeSpinWinAmounts, 1846f, 1846f, 3692f, 7384f, 7384f, 11076f, 14769f, 14769f, 14769f, 29538f, 29538f, 16000f, 32000f, 64000f
            };


            ipSlotCelebrations.SetWinAmountsAndCountupDurations(null, float2015WinAmounts);
        }
        #endregion

        #region InitPaycharts
        /// <summary>
        /// Adds one paychart page for each composition in the asset map, in array order, after the
        /// base paychart setup.
        /// </summary>
        public override void InitPaycharts()
        {
            base.InitPaycharts();

            for (int i = 0; i < assetMap_Dinosaurs.ae_Paycharts.Length; i++)
            {
                PhantomSprite newSprite = new PhantomSprite();
                newSprite.CreateFromAnimatingTileMap(assetMap_Dinosaurs.ae_Paycharts[i]);
                m_pPaychartObject.AddPaychartPageSprite(newSprite);
            }

            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
        }
        #endregion
        #region InitReelSets

        /// <summary>
        /// Splits the screen at the controller's fade level f. The base frame is drawn in the strip
        /// from x=f to x=1, and the free frame from x=0 to x=f. For example, at f=0.4 the free
        /// frame shows on the left 40% and the base frame on the right 60%.
        /// </summary>
        void RenderBaseReelFrame()
        {
            
            //render reel frame
            DrawUtils.SetClipRect(new PhantomRect(pSprite_TransitionController.GetFadeLevel(), 0f, 1f - pSprite_TransitionController.GetFadeLevel(), 1f));
            // Each frame sprite is updated and drawn inside its own clip, and the clip is unset
            // before the next one is applied.
            pSprite_ReelFrame_Base.Update();
            pSprite_ReelFrame_Base.Draw();
            DrawUtils.UnSetClipRect();
            // At f=0 this strip has zero width, so only the base frame shows. At f=1 the opposite
            // holds.
            DrawUtils.SetClipRect(new PhantomRect(0f, 0f, pSprite_TransitionController.GetFadeLevel(), 1f));
            pSprite_ReelFrame_Free.Update();
            pSprite_ReelFrame_Free.Draw();
            DrawUtils.UnSetClipRect();
		}
        #endregion

        #region MathModel
        /// <summary>
        /// InitSymbolLists and InitReelSets both cast mathModel to CarnivoreCashMathModel to read
        /// pays and reel probabilities, so those methods depend on this method having run first.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new CarnivoreCashMathModel();
            mathModel.SetMathLoader(assetMap_Dinosaurs.mathLoader_Dinosaurs);
            mathModel.InitMathVars();
        }
        #endregion

        #region InitPhantomSamples
        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();
            // Sets the game's intro sample in place of the one chosen by the base method.
            m_pSampleIntro = assetMap_Dinosaurs.pSample_DIntro;
            
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            return assetMap_Dinosaurs.pSample_DStoryboard;
        }

        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
            return assetMap_Dinosaurs.pSample_DStoryboardAmb;
        }

        #endregion

        #region InitPhantomSprites
        /// <summary>
        /// Builds every game-specific sprite. Arrays and grids that the update and render methods
        /// walk each frame are filled completely here, so those methods can index them without null
        /// checks.
        /// </summary>
        public override void InitPhantomSprites()
        {
            //Initialize the base class (So that you don't have to redo them entirely)
            base.InitPhantomSprites();

            //Counters
            int i = 0;
            // The counters are shared by several loops below, and each loop resets them.
            int j = 0;
            //Setup ambient layer
            pSprite_IntroMovie = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_IntroMovie, pPoint_WorldMid, 1f);
            // The plates, frames and divider are all centred on the first rect of the base
            // coordinate list.
            pSprite_BasePlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_BG_ReelPlate_AECompData, pList_HydraBaseCoords[0].Center());
            pSprite_FreePlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_FG_ReelPlate_AECompData, pList_HydraBaseCoords[0].Center());
            //Frames and dividers
            pSprite_ReelFrame_Base = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_BG_ReelFrame_AECompData, pList_HydraBaseCoords[0].Center());
            pSprite_ReelFrame_Free = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_FG_ReelFrame_AECompData, pList_HydraBaseCoords[0].Center());
            pSprite_ReelDivider = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_ReelDivider_AECompData, pList_HydraBaseCoords[0].Center());
            //Ambients
            pSprite_BaseAmbientSky = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_BG_Sky_AECompData, pList_HydraBaseCoords[0].Center());
            // Cloud, bird and ash particles start right away and keep running.
            // UpdateReelPlateLayer only chooses which of them gets updated in the current mode.
            pSprite_BaseAmbientClouds = PhantomSpriteFactory.CreateParticleSprite(assetMap_Dinosaurs.pPart_BaseGameClouds, pPoint_WorldMid);
            pSprite_BaseAmbientClouds.StartAnimation();
            pSprite_BaseAmbientBirds = PhantomSpriteFactory.CreateParticleSprite(assetMap_Dinosaurs.pPart_Birds, pPoint_WorldMid);
            pSprite_BaseAmbientBirds.StartAnimation();
            pSprite_BaseAmbientSideDino = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_BGAmbientSideDino_AECompData, pPoint_WorldMid);
            // The base side dinosaur starts invisible. StartGameIntro fades it in, or
            // KillGameIntro shows it at once.
            pSprite_BaseAmbientSideDino.SetFadeLevel(0f);
            pSprite_FreeAmbientSideDino = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_FGAmbientSideDino_AECompData, pPoint_WorldMid);
            //Ambient meteor/ash stuff
            pSprite_FSAmbientAshes = PhantomSpriteFactory.CreateParticleSprite(assetMap_Dinosaurs.pPart_FG_DinoAmbAshes, pPoint_WorldMid);
            // Ash particles start together with the base ambience, even though they are only
            // updated and visible during free spins.
            pSprite_FSAmbientAshes.StartAnimation();
            // For each meteor, layer 0 of its composition is replaced with a particle emitter, and
            // the attached layers are set to animate together, so the particles run in time with
            // the meteor's animation.
            for(j=0;j<6;j++)
            {
                pSprites_FSAmbientMeteors[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_Meteor[j], pPoint_WorldMid);
                PhantomSprite emitterTemp = new PhantomSprite();
                emitterTemp.CreateFromParticleSystem(assetMap_Dinosaurs.pPart_FG_DinoMeteors[j]);
                pSprites_FSAmbientMeteors[j].GetAEComp().ReplaceLayerWithPhantomSprite(0, emitterTemp);
                pSprites_FSAmbientMeteors[j].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                // Empty timer sprites. Only their queued dummy actions are used, first in
                // UpdateFreeSpinsTransIn and then again in UpdateReelPlateLayer.
                pSprites_FSAmbientMeteorTimers[j] = new PhantomSprite();
            }
            //Landing reaction particles/pays
            pSprites_BonusLandFront = CreateReelBasedParticleSprite(assetMap_Dinosaurs.pPart_BonusLandingFront);
            
            // Reel-based pay compositions start at fade 0 and are shown only by PlayPayAnimation
            // or AnimateBonusSymbolPays.
            pSprites_BonusPay = CreateReelBasedAECompSprite(assetMap_Dinosaurs.ae_Bonus_Sym_Pay_AECompData);
            pSprites_BonusWildPay = CreateReelBasedAECompSprite(assetMap_Dinosaurs.ae_BonusWild_Sym_Pay_AECompData);

            pSprites_BGWildPay = CreateReelBasedAECompSprite(assetMap_Dinosaurs.ae_BGWildPay_AECompData);
            pSprites_FGWildPay = CreateReelBasedAECompSprite(assetMap_Dinosaurs.ae_FGWildPay_AECompData);
            pSprites_BGAPay = CreateReelBasedAECompSprite(assetMap_Dinosaurs.ae_BGSymAAnim_AECompData);
            pSprites_FGAPay = CreateReelBasedAECompSprite(assetMap_Dinosaurs.ae_FGSymAAnim_AECompData);

            //Anticipation full reel across the reels
            pSprite_FullReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(assetMap_Dinosaurs.pPart_DinosaursAnticipationReel, pPoint_WorldMid);
            //Mystery animation/particle
            pSprite_MysteryActivation = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_F1_CavemanSwing_AECompData, pPoint_WorldMid, 0f);
            // The caveman-swing particle and the rock-crumble particle are started together with
            // the mystery activation in InitMysteryFeature.
            pSprite_FGCavemanSwingParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_Dinosaurs.pPart_FG_CavemanSwing, pPoint_WorldMid);
            pSprite_FeatureRockFrameCrumble = PhantomSpriteFactory.CreateParticleSprite(assetMap_Dinosaurs.pPart_F1_RockFrameCrumble, pPoint_WorldMid);
            //Free Spin Transitions
            pSprite_TransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_FG_Intro_Boulder_AECompData, pPoint_WorldMid, 0f);
            // The transition compositions start fully faded out. Each transition step sets tile 0
            // and fade 1 before starting one of them.
            pSprite_TransInEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_FG_PopUp_AECompData, pPoint_WorldMid, 0f);
            pSprite_TransOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_FG_Outro_Enter_AECompData, pPoint_WorldMid, 0f);
            pSprite_TransOutEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_FG_Outro_Exit_AECompData, pPoint_WorldMid, 0f);
            // Font sprite with empty text. InitFreeSpinsTransOut sets the money string on it.
            pSprite_TransOutFont = PhantomSpriteFactory.CreateFontSprite(assetMap_Dinosaurs.pFont_Tally, new PhantomPoint(0f, 0f), 1f, "", 1f);
            pSprite_TransOutBoulder = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_FG_Outro_Boulder_AECompData, pPoint_WorldMid, 0f);
            pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_Retrigger_AECompData, pPoint_WorldMid, 0f);

            //Add font to outro animation
            pSprite_TransOut.GetAEComp().ReplaceLayerWithPhantomSprite(11, pSprite_TransOutFont);
            // The same font sprite takes layer 11 in both outro compositions, so text set once
            // appears in both. Its draw width is limited to the width of layer 11 in the first
            // outro.
            pSprite_TransOutEnd.GetAEComp().ReplaceLayerWithPhantomSprite(11, pSprite_TransOutFont);
            pSprite_TransOutFont.SetDrawWithinWidth(pSprite_TransOut.GetAEComp().GetLayer(11).GetDrawWidth());
            //Set Up Grid of Cracks and Modifiers
            pSprites_CrackSymbols = new PhantomSprite[5][];
            // One inner array is created per reel. Only rows 1 to 4 of these three grids get
            // sprites.
            pSprites_SymbolsBehind = new PhantomSprite[5][];
            pSprites_OtherSymbolsBehind = new PhantomSprite[5][];
            pSprites_BGSymbols = new PhantomSprite[5][];
            pSprites_FGSymbols = new PhantomSprite[5][];

            // For each reel this creates the three bonus overlays, then the crack and overlay
            // sprites for rows 1 to 4.
            for (i = 0; i < 5; i++)
            {
                pSprites_CrackSymbols[i] = new PhantomSprite[5];
                pSprites_SymbolsBehind[i] = new PhantomSprite[5];
                pSprites_OtherSymbolsBehind[i] = new PhantomSprite[5];

                //Bonus symbol backgrounds for the reel transition
                pSprites_BGSymbolBonus[i] = new PhantomSprite();
                // Tilemap index 10 is the symbol-10 image. The base bonus overlay and the base
                // wild-bonus overlay both start from main tilemap 10, and the free overlay starts
                // from free tilemap 10.
                pSprites_BGSymbolBonus[i].CreateFromAnimatingTileMap(assetMap_Dinosaurs.pAnimTilemaps_Main[10]);
                pSprites_BGSymbolBonus[i].SetFadeLevel(0f);
                pSprites_BGSymbolWildBonus[i] = new PhantomSprite();
                pSprites_BGSymbolWildBonus[i].CreateFromAnimatingTileMap(assetMap_Dinosaurs.pAnimTilemaps_Main[10]);
                pSprites_BGSymbolWildBonus[i].SetFadeLevel(0f);
                pSprites_FGSymbolBonus[i] = new PhantomSprite();
                pSprites_FGSymbolBonus[i].CreateFromAnimatingTileMap(assetMap_Dinosaurs.pAnimTilemaps_Free[10]);
                pSprites_FGSymbolBonus[i].SetFadeLevel(0f);

                // Rows 1 to 4 are the visible cells. The same range is used by every draw and
                // update loop over these grids.
                for (j = 1; j < 5; j++)
                {
                    // Each cell gets its own clone, so a crack can animate on its own.
                    // InitMysteryFeature later replaces the cells it uses with freshly built
                    // cracks.
                    pSprites_CrackSymbols[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Dinosaurs.ae_F1_SymbolCrack1_AECompData.Clone() as AnimatingAEComposition, GetMainReelSet().GetSymbolMidPosition(i, j), 0f);
                    //SymbolBehind is just a basic phantom sprite.
                    pSprites_SymbolsBehind[i][j] = PhantomSpriteFactory.CreateTextureSprite(assetMap_Dinosaurs.GetPhantomTextureFromJSON("BG_SymWild"), GetMainReelSet().GetSymbolMidPosition(i, j), 0f);
                    // Both placeholders start as the same texture at fade 0 and stay hidden until
                    // the mystery feature rebuilds them.
                    pSprites_OtherSymbolsBehind[i][j] = PhantomSpriteFactory.CreateTextureSprite(assetMap_Dinosaurs.GetPhantomTextureFromJSON("BG_SymWild"),  GetMainReelSet().GetSymbolMidPosition(i, j), 0f);
                }
            }

            // All 25 snapshot cells, including row 0, are allocated as empty sprites so the later
            // loops can update and draw them safely.
            for (i = 0; i< 5; i++)
            {
                pSprites_BGSymbols[i] = new PhantomSprite[5];
                pSprites_FGSymbols[i] = new PhantomSprite[5];
                for(j=0;j<5;j++)
                {
                    pSprites_BGSymbols[i][j] = new PhantomSprite();
                    pSprites_FGSymbols[i][j] = new PhantomSprite();
                }
            }
            // Fade 0 gives the base visuals the full width when the game starts.
            pSprite_TransitionController.SetFadeLevel(0f);
        }
        /// <summary>
        /// Returns five particle sprites. Entry 0 uses the system passed in and entries 1 to 4 use
        /// clones, so the reels do not share one particle state.
        /// </summary>
        PhantomSprite[] CreateReelBasedParticleSprite(NewPhantomParticleSystem pPart_Base)
        {
            int i = 0;
            PhantomSprite[] pSpritesToSet = new PhantomSprite[5];
            for (i = 0; i < 5; i++)
            {
                pSpritesToSet[i] = PhantomSpriteFactory.CreateParticleSprite((i == 0? pPart_Base : pPart_Base.Clone()), pPoint_WorldMid);
            }
            return pSpritesToSet;
        }
        /// <summary>
        /// Same pattern as above for compositions, with every sprite set to fade 0 so nothing shows
        /// until a pay or landing event.
        /// </summary>
        PhantomSprite[] CreateReelBasedAECompSprite(AnimatingAEComposition pAE_Base)
        {
            int i = 0;
            PhantomSprite[] pSpritesToSet = new PhantomSprite[5];
            for(i=0;i<5;i++)
            {
                pSpritesToSet[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite((i == 0? pAE_Base : (pAE_Base.Clone() as AnimatingAEComposition)), pPoint_WorldMid);
                pSpritesToSet[i].SetFadeLevel(0f);
            }
            return pSpritesToSet;
        }
        /// <summary>
        /// Index 0 gets the asset-map object itself and any other index gets a clone.
        /// InitializeArrayOfReelBasedParticles relies on this.
        /// </summary>
        NewPhantomParticleSystem GetClonedParticleFromAssetMap(int iIndex, NewPhantomParticleSystem pPart)
        {
            return (iIndex == 0? pPart : pPart.Clone());
        }

        AnimatingAEComposition GetClonedAECompFromAssetMap(int iIndex, AnimatingAEComposition aeComp)
        {
            return (iIndex == 0 ? aeComp : aeComp.Clone() as AnimatingAEComposition);
        }

        /// <summary>
        /// Fills the given array with five particle sprites, each centred on the clip rect of the
        /// matching main-set reel.
        /// </summary>
        void InitializeArrayOfReelBasedParticles(PhantomSprite[] pSprites_ToUse, NewPhantomParticleSystem pPart_ToUse)
        {
            int i = 0;
            for (i = 0; i < 5; i++)
            {
                pSprites_ToUse[i] = new PhantomSprite();
                pSprites_ToUse[i].CreateFromParticleSystem(GetClonedParticleFromAssetMap(i, pPart_ToUse));
                pSprites_ToUse[i].SetMidPosition(GetMainReelSet().GetClipRectForReel(i).Center());
            }
        }
        #endregion

        #region BonusInformation
        /// <summary>
        /// Returns true unconditionally, so scatter handling counts the feature bet.
        /// </summary>
        public override bool DoesScatterIncludeFeatureBet()
        {
            return true;
        }
        #endregion
        #region Reel Sets
        /// <summary>
        /// Builds twelve symbols for each reel set from the matching tilemaps. Every symbol is
        /// sized to coordinate rect 5.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            //Set up phantom tilemaps for reel set
            int i;

            //this is the single reel clip
            PhantomRect r = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(5);

            //base game graphical symbols
            for (i = 0; i < 12; i++)
            {
                // Symbol i takes main tilemap i, so a symbol's ID, image index and tilemap index
                // are all the same number.
                HydraSymbol s = new HydraSymbol(i, assetMap_Dinosaurs.pAnimTilemaps_Main[i], r.w, r.h);
                // Symbol 10 animates for 2000 ms and every other symbol for 1500 ms.
                if (i != 10)
                {
                    s.SetAnimationDuration(1500f);
                }
                else
                {
                    s.SetAnimationDuration(2000f);
                }

                // In the base set, symbol 11 takes symbol 10's pay table, while symbols 0 to 10
                // each use their own.
                if (i < 11)
                {
                    s.SetSymbolPay(((CarnivoreCashMathModel)mathModel).GetHydraSymbolPays(i));
                }
                else
                {
                    s.SetSymbolPay(((CarnivoreCashMathModel)mathModel).GetHydraSymbolPays(10));
                }
                // Every symbol's wild-only pay is symbol 0's pay table.
                s.SetWildOnlySymbolPay(((CarnivoreCashMathModel)mathModel).GetHydraSymbolPays(0));
                pSymbolsBase[i] = s;
            }
            // Symbol 0 is the plain wild. Symbol 11 is marked as scatter, bonus and wild all at
            // once, which lets it both substitute and count toward the free-spin trigger.
            pSymbolsBase[0].SetWildBehavior(true, true);
            pSymbolsBase[11].SetIsScatterSymbol(true);
            pSymbolsBase[11].SetIsBonusSymbol(true);
            pSymbolsBase[11].SetRenderBehavior(true, true);
            pSymbolsBase[11].SetWildBehavior(true, true);
            // Symbol 10 is scatter and bonus but not wild. UpdateMysteryFeature turns revealed 10s
            // into 11s so they gain wild behaviour.
            pSymbolsBase[10].SetIsScatterSymbol(true);
            pSymbolsBase[10].SetIsBonusSymbol(true);
            pSymbolsBase[10].SetRenderBehavior(true, true);

            //free game graphical symbols
            for (i = 0; i < 12; i++)
            {
                // The free set repeats the base setup with the free tilemaps. The one difference
                // is that free symbol 11 reads its own pay table rather than symbol 10's.
                HydraSymbol s = new HydraSymbol(i, assetMap_Dinosaurs.pAnimTilemaps_Free[i], r.w, r.h);
                if (i != 10)
                {
                    s.SetAnimationDuration(1500f);
                }
                else
                {
                    s.SetAnimationDuration(2000f);
                }
                s.SetSymbolPay(((CarnivoreCashMathModel)mathModel).GetHydraSymbolPays(i));
                s.SetWildOnlySymbolPay(((CarnivoreCashMathModel)mathModel).GetHydraSymbolPays(0));
                pSymbolsFree[i] = s;
            }
            pSymbolsFree[0].SetWildBehavior(true, true);
            pSymbolsFree[11].SetIsScatterSymbol(true);
            pSymbolsFree[11].SetIsBonusSymbol(true);
            pSymbolsFree[11].SetRenderBehavior(true, true);
            pSymbolsFree[11].SetWildBehavior(true, true);
            pSymbolsFree[10].SetIsScatterSymbol(true);
            pSymbolsFree[10].SetIsBonusSymbol(true);
            pSymbolsFree[10].SetRenderBehavior(true, true);
        }

        /// <summary>
        /// Set 0, the base set, and set 1, the free set, are created in this order. GetMainReelSet
        /// and GetFreeReelSet fetch them by those IDs.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();
            InitReelSet(0, m_iBetPerLine, pSymbolsBase, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((CarnivoreCashMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbolsFree, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((CarnivoreCashMathModel)mathModel).GetReelProbsForSet(1));
        }

        /// <summary>
        /// Builds a five-reel set and attaches the landing, multiplier and line-resorting delegates
        /// to it.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            int i;
            int iNumReels = 5;
            int iSymInAnticipation = 4;

            HydraReelSet reelSet = new HydraReelSet();
            reelSet.SetNumberOfReels(iNumReels);
            // HandleReelLandedEvent drives the reel-by-reel stopping and the bonus landing
            // effects, so it must be attached to both sets.
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.SetReelSetID(reelSetID);

            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.AttachResortWinningLinesDelegate(ResortWinningLines);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetUseConstantPaylineCycleRate(false);

            for (i = 0; i < iNumReels; i++)
            {
                // Each reel gets its own clip rect from GetClipRectForReelOnSet and the reel-stop
                // sample.
                HydraSlotReel slotReel = new HydraSlotReel(i, symbols, reelProbs[i], iSymInAnticipation, GetClipRectForReelOnSet(reelSetID, i));
                slotReel.SetReelStopSound(assetMap_OIPBase.pSample_ReelStop);
                reelSet.Add(slotReel);
            }

            //setup paylines
            HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            paylineRenderer.SetPaylineThickness(8.0f);
            reelSet.AttachPaylineRenderer(paylineRenderer);

            // Only the base set starts active, visible and broadcasting line info.
            // CalibrateFreeSpins and CalibrateNormalSpins swap these flags between the two sets.
            if (reelSetID == 0)
            {
                reelSet.SetIsActive(true);
                reelSet.SetIsVisible(true);
                reelSet.SetDoBroadcastLineInfo(true);
            }
            else if (reelSetID == 1)//free
            {
                reelSet.SetIsActive(false);
                reelSet.SetIsVisible(false);
                reelSet.SetDoBroadcastLineInfo(false);
            }
            // The minimum-scale position is read from GetClipRect, so it comes after Init.
            reelSet.Init();
            reelSet.SetMinimumScalePositionForAllReels(reelSet.GetClipRect().Center());
            pListReelSets.Add(reelSet);
        }

        /// <summary>
        /// Maps a set and reel to a coordinate rect. Rect indices run in reverse: set 0 uses reel 0
        /// to rect 10 down to reel 4 to rect 6, and set 1 uses reel 0 to rect 4 down to reel 4 to
        /// rect 0. Any other ID falls back to the unit rect.
        /// </summary>
        PhantomRect GetClipRectForReelOnSet(int iSet, int iReel)
        {
            PhantomRect ReturnRect = new PhantomRect(0f, 0f, 1.0f, 1.0f);
            switch (iSet)
            {
                case 0:
                    switch (iReel)
                    {
                        
                        case 0:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(10);
                            break;
                        case 1:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(9);
                            break;
                        case 2:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(8);
                            break;
                        case 3:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(7);
                            break;
                        case 4:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(6);
                            break;
                    }
                    break;
                case 1:
                    switch (iReel)
                    {
                        case 0:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(4);
                            break;
                        case 1:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(3);
                            break;
                        case 2:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(2);
                            break;
                        case 3:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(1);
                            break;
                        case 4:
                            ReturnRect = assetMap_Dinosaurs.coords_Dinosaurs.GetRect(0);
                            break;
                    }
                    break;
            }
            return ReturnRect;
        }
        #endregion

        #region CalibrateFreeSpins
        /// <summary>
        /// Hides and deactivates the base set, ends its payline cycle, then brings in the free set
        /// with random reels. InitFreeSpinsTransIn calls this before it builds its snapshots, so
        /// the free snapshot shows these randomized symbols.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            GetMainReelSet().SetIsActive(false);
            GetMainReelSet().SetIsVisible(false);
            GetMainReelSet().SetDoBroadcastLineInfo(false);
            GetMainReelSet().EndPaylineCycle(false);

            GetFreeReelSet().SetIsActive(true);
            GetFreeReelSet().SetIsVisible(true);
            GetFreeReelSet().SetDoBroadcastLineInfo(true);
            GetFreeReelSet().RandomizeReels();
        }
        #endregion

        #region CalibrateNormalSpins
        /// <summary>
        /// Mirror of CalibrateFreeSpins. The base set does not get random reels on the way back, so
        /// it keeps the symbols it had.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            GetFreeReelSet().SetIsActive(false);
            GetFreeReelSet().SetIsVisible(false);
            GetFreeReelSet().SetDoBroadcastLineInfo(false);
            GetFreeReelSet().EndPaylineCycle(false);

            GetMainReelSet().SetIsActive(true);
            GetMainReelSet().SetIsVisible(true);
            GetMainReelSet().SetDoBroadcastLineInfo(true);
        }
        #endregion
        #region TransitionInSpecificState
        /// <summary>
        /// Both durations are zero, so the base transition adds no time. The outro bonus animations
        /// and the controller sweep handle the visual change instead.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0f;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0f;
        }
        #endregion

        #region IntroMovieHandling
        /// <summary>
        /// Input is disabled for the whole intro. KillGameIntro turns it back on once
        /// UpdateIntroAnimations sees the movie finish or a mouse press.
        /// </summary>
        protected override void StartGameIntro()
        {
            base.StartGameIntro();

            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
            bDoingIntroMovie = true;
            if (!bInstaSpinsEnabled)
            {
                pSprite_IntroMovie.QueueStartAnimation(fTime);
            }
            // The side dinosaur fades in 9000 ms after the intro starts. KillGameIntro clears this
            // queued fade and shows the dinosaur at once.
            pSprite_BaseAmbientSideDino.QueueFade(fTime + 9000f, 0f, 1f, 1f);
        }
        /// <summary>
        /// Ends the intro and then releases the movie sprite and its composition. After this,
        /// pSprite_IntroMovie is null and the null checks in the overlay methods skip it.
        /// </summary>
        protected void KillGameIntro()
        {
            bDoingIntroMovie = false;
            pSprite_IntroMovie.QueueStopAnimation(fTime);
            pSprite_IntroMovie.SetFadeLevel(0f);
            pSprite_BaseAmbientSideDino.ClearActionsQueue();
            pSprite_BaseAmbientSideDino.SetFadeLevel(1f);
            SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
            pSprite_IntroMovie.nullPointers();
            pSprite_IntroMovie = null;
            assetMap_Dinosaurs.ae_IntroMovie = null;
        }
        #endregion


        /// <summary>
        /// Per-spin reset: clears every pay effect, gives the cheat new free-spin stops, and clears
        /// the retrigger flag so the outro can be queued again.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            ResetAllPayAnimations();
            pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
            bRetriggered = false;
        }

        #region PaylineCycling

        /// <summary>
        /// Clears the reel-based pay sprites whenever payline cycling ends, so no effect outlives
        /// the line it belonged to.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            ResetAllPayAnimations();
        }

        private void HandleActivateMystery(ButtonEvent e)
        {
            bAlwaysMystery = !bAlwaysMystery;
        }

        #endregion
        #region ReelLanded
        /// <summary>
        /// Reels are stopped in a chain: each landing asks the next reel to stop with no delay.
        /// m_nBonusTriggerSoundsPlayed counts the reels that have landed symbol 10 so far.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);
            HydraReelSet pSet = GetReelSet(reelSetID);
            PhantomSprite[] pSprites_Landing = pSprites_BonusLandFront;

            // A landing effect is only tried while reelID minus the count is at most 1. For
            // example, if neither reel 0 nor reel 1 lands a 10, then at reel 2 the difference is 2
            // and later reels get no effect. The animation check runs only after this test passes.
            if(reelID-m_nBonusTriggerSoundsPlayed <= 1 && HandleLandingAnimation(pSprites_Landing, 10, pSet, reelID))
            {
                // The count picks which trigger sample plays, so the first, second and third
                // landings each use the next sample in turn.
                HandleLandingSound(assetMap_Dinosaurs.pSamples_BonusTrigs, m_nBonusTriggerSoundsPlayed);
                m_nBonusTriggerSoundsPlayed++;
            }
            if(reelID < 4)
            {
                pSet.StopReel(reelID + 1, 0.0f);
            }
            // Any running anticipation is cleared on every landing, including the one started on
            // reel 3 once reel 3 itself lands.
            StopAllAnticipations();
            // When reels 0 to 2 have landed exactly two 10s, reel 3 gets an anticipation with a
            // 1500 ms stop.
            if(reelID == 2 && m_nBonusTriggerSoundsPlayed == 2)
            {
                DoReelAnticipation(3);
            }
        }

        /// <summary>
        /// Shows the effect at the first row that holds the symbol: it fades in over 1 ms, starts
        /// animating 400 ms later, and fades out from +1000 ms. It returns false under insta-spins
        /// or when the reel has no such symbol, and then no sound plays either.
        /// </summary>
        bool HandleLandingAnimation(PhantomSprite[] pSprite_Landing, int iSym, HydraReelSet pSet, int iReel)
        {
            if(!bInstaSpinsEnabled && pSet.GetNumberOfSymbolsOnReel(iReel, iSym) > 0)
            {
                pSprite_Landing[iReel].QueueFade(fTime, 0f, 1f, 1f);
                pSprite_Landing[iReel].SetMidPosition(pSet.GetSymbolMidPosition(iReel, pSet.GetSymbolRowOnReel(iReel, iSym)));
                pSprite_Landing[iReel].QueueStartAnimation(fTime + 400f);
                pSprite_Landing[iReel].QueueFade(fTime + 1000f, 1f, 0f, 1f);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Plays the sample at the given index.
        /// </summary>
        void HandleLandingSound(PhantomSample[] pSamples_Land, int iIndex)
        {
            pSamples_Land[iIndex].Play();
        }

        #endregion

        #region DoSkillStop
        /// <summary>
        /// A skill stop also cancels the anticipation sprite and its sound.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();
            StopAllAnticipations();
        }
        #endregion

        #region ReelAnticipation
        /// <summary>
        /// Skips insta-spins, skill stops and reel IDs above 4. Otherwise it sets the shared
        /// anticipation flag, places the effect on the reel's clip centre, and delays that reel's
        /// stop by 1500 ms on whichever set is active.
        /// </summary>
        void DoReelAnticipation(int iReel)
        {
            if (bInstaSpinsEnabled || m_bDoingSkillStop || iReel > 4)
            {
                return;
            }
            m_bDoingAnticipation = true;
            pSprite_FullReelAnticipation.SetFadeLevel(1f);
            pSprite_FullReelAnticipation.SetMidPosition(GetMainReelSet().GetClipRectForReel(iReel).Center());
            pSprite_FullReelAnticipation.QueueStartAnimation(fTime);
            if (!m_bDoingFreeSpins)
            {
                GetMainReelSet().StopReel(iReel, 1500f);
            }
            else
            {
                GetFreeReelSet().StopReel(iReel, 1500f);
            }
            PlayAnticipationSound();
        }

        /// <summary>
        /// Clears the queued actions before stopping, so a pending start cannot bring the effect
        /// back after it has been hidden.
        /// </summary>
        protected void StopAllAnticipations()
        {
            //This will stop any Anticipation sprite animations and also stop all Anticipation sounds
            pSprite_FullReelAnticipation.ClearActionsQueue();
            pSprite_FullReelAnticipation.QueueStopAnimation(fTime);
            pSprite_FullReelAnticipation.SetFadeLevel(0f);
            StopAllAnticipationSounds();
        }

        protected void StopAllAnticipationSounds()
        {
            assetMap_Dinosaurs.pSample_DAnticipation.Stop();
        }

        protected void PlayAnticipationSound()
        {
            assetMap_Dinosaurs.pSample_DAnticipation.Play();
        }

        /// <summary>
        /// The anticipation state is cleared only when it was set, so the flag is false again for
        /// the next spin.
        /// </summary>
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            if (m_bDoingAnticipation)
            {
                StopAllAnticipations();
                m_bDoingAnticipation = false;
            }
        }
        
        #endregion
        /// <summary>
        /// Starts the landed sprite for one reel at the current frame time.
        /// </summary>
        void HandleSymbolLanded(PhantomSprite[] pSprites_Landed, int iReelID)
        {
            pSprites_Landed[iReelID].QueueStartAnimation(fTime);
        }
        #region Paychart


        /// <summary>
        /// Each paychart navigation handler adds a click sound after the base handling.
        /// </summary>
        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        #endregion

        /// <summary>
        /// Plays the bonus pay effect on reels 1 to 3 of the active set. Each reel uses the row of
        /// symbol 10 if the reel has one, and otherwise the row of symbol 11.
        /// </summary>
        void AnimateBonusSymbolPays()
        {
            int i, iSymChoose;
            HydraReelSet pSetCheck = m_bDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
            for(i=1;i<4;i++)
            {
                iSymChoose = pSetCheck.GetNumberOfSymbolsOnReel(i, 10) > 0 ? 10 : 11;
                if(!m_bDoingFreeSpins)
                {
                    // Layer 1 of the bonus pay composition is enabled in the base game and
                    // disabled in free spins. The mystery overlays apply the same rule.
                    pSprites_BonusPay[i].GetAEComp().SetLayerDisabled(1, false);
                }
                else
                {
                    pSprites_BonusPay[i].GetAEComp().SetLayerDisabled(1, true);
                }
                if (!bInstaSpinsEnabled)
                {
                    pSprites_BonusPay[i].SetMidPosition(pSetCheck.GetSymbolMidPosition(i, pSetCheck.GetSymbolRowOnReel(i, iSymChoose)));
                    pSprites_BonusPay[i].QueueKillParticles(fTime);
                    pSprites_BonusPay[i].QueueStartAnimation(fTime);
                    pSprites_BonusPay[i].SetFadeLevel(1f);
                }
            }
        }

        /// <summary>
        /// Moves the reel's sprite to the given cell, clears old particles, restarts the animation
        /// and shows it. Under insta-spins it does nothing.
        /// </summary>
        void PlayPayAnimation(float fTimePassed, PhantomSprite[] pSprites_ToPlay, int iReel, int iRow, HydraReelSet pSet)
        {
            if (!bInstaSpinsEnabled)
            {
                pSprites_ToPlay[iReel].SetMidPosition(pSet.GetSymbolMidPosition(iReel, iRow));
                pSprites_ToPlay[iReel].QueueKillParticles(fTimePassed);
                pSprites_ToPlay[iReel].QueueStartAnimation(fTimePassed);
                pSprites_ToPlay[iReel].SetFadeLevel(1f);
            }
        }
        /// <summary>
        /// Hides all seven reel-based effect arrays. It is called on spin reset, at the end of
        /// payline cycling, before each win line is shown, and at both transitions.
        /// </summary>
        void ResetAllPayAnimations()
        {
            ResetPayArray(pSprites_BonusLandFront);
            ResetPayArray(pSprites_BonusPay);
            ResetPayArray(pSprites_BGAPay);
            ResetPayArray(pSprites_FGAPay);
            ResetPayArray(pSprites_BGWildPay);
            ResetPayArray(pSprites_FGWildPay);
            ResetPayArray(pSprites_BonusWildPay);
        }

        /// <summary>
        /// For each sprite it clears particles, stops the animation and sets fade 0, all at the
        /// current frame time.
        /// </summary>
        void ResetPayArray(PhantomSprite[] pSprites)
        {
            int i = 0;
            for (i = 0; i < pSprites.Length; i++)
            {
                pSprites[i].QueueKillParticles(fTime);
                pSprites[i].QueueStopAnimation(fTime);
                pSprites[i].SetFadeLevel(0f);
            }
        }

        #region BonusHandling
        /// <summary>
        /// Only bonus 0, the free-spin entry, gets trigger handling here. The win offset is set and
        /// the dashboard disabled even under insta-spins, while the music change, sound and symbol
        /// animation are skipped.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            int iBonus = GetCurrentBonusID();
            if (iBonus == 0)
            {
                SetFreeSpinWinOffset();
                pDashboard.SetEnableDashboard(false);
                if (!bInstaSpinsEnabled)
                {
                    StopAmbientAndStoryboardMusic(250f);
                    assetMap_Dinosaurs.pSample_DBonus.Play();
                    AnimateBonusSymbolPays();
                }
            }
        }

        /// <summary>
        /// Calls the init delegate for the current bonus ID after the base init. IDs without a
        /// delegate only get the base behaviour.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            //Call bonus init functions from array
            if (myBonusInitFunctions[GetCurrentBonusID()] != null)
            {
                myBonusInitFunctions[GetCurrentBonusID()]();
            }
        }

        /// <summary>
        /// The dummy sprite is updated every bonus frame, so the ActionsComplete checks inside the
        /// bonus update delegates can advance.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            pSprite_Dummy.Update();
            UpdateGameLayers();
            UpdateGameObjects();

            //Call bonus update functions from array
            if (myBonusUpdateFunctions[GetCurrentBonusID()] != null)
            {
                myBonusUpdateFunctions[GetCurrentBonusID()]();
            }
        }

        /// <summary>
        /// Used for ID 3. It goes straight on to the payout check and shows nothing itself.
        /// </summary>
        void InitFreeSpinsDelay()
        {
            CheckPayoutStatus();
        }

        /// <summary>
        /// Step counter for the entry transition: 1 while the boulder intro plays, 2 while the
        /// pop-up waits for a click, and 0 once the transition is done.
        /// </summary>
        int iBonusState;
        /// <summary>
        /// Switches to the free set first, then takes snapshots of the old base symbols and the new
        /// free symbols for rows 1 to 4, so the sweep can show both layouts side by side.
        /// </summary>
        void InitFreeSpinsTransIn()
        {
            ResetAllPayAnimations();
            CalibrateFreeSpins();
            for (int i = 0; i < 5; i++)
            {
                if (!bInstaSpinsEnabled)
                {
                    pSprites_BGSymbolBonus[i].SetFadeLevel(0);
                    pSprites_BGSymbolWildBonus[i].SetFadeLevel(0f);
                    pSprites_FGSymbolBonus[i].SetFadeLevel(0);
                }
                for (int j = 1; j < 5; j++)
                {
                    // Image indices from both sets select the snapshot tilemaps. A base 10 or 11,
                    // or a free 10, moves that reel's overlay onto the cell and shows it.
                    int iBaseReelID = GetReelSet(0).GetSymbolImageIndex(i, j);
                    int iFreeReelID = GetReelSet(1).GetSymbolImageIndex(i, j);
                    if (!bInstaSpinsEnabled)
                    {
                        pSprites_BGSymbols[i][j] = new PhantomSprite();
                        pSprites_BGSymbols[i][j].CreateFromAnimatingTileMap(assetMap_Dinosaurs.pAnimTilemaps_Main[iBaseReelID]);
                        pSprites_BGSymbols[i][j].SetMidPosition(GetSymbolMidPosition(0, i, j));
                        pSprites_FGSymbols[i][j] = new PhantomSprite();
                        pSprites_FGSymbols[i][j].CreateFromAnimatingTileMap(assetMap_Dinosaurs.pAnimTilemaps_Free[iFreeReelID]);
                        pSprites_FGSymbols[i][j].SetMidPosition(GetSymbolMidPosition(1, i, j));

                        if (iBaseReelID == 10)
                        {
                            pSprites_BGSymbolBonus[i].SetMidPosition(GetSymbolMidPosition(0, i, j));
                            pSprites_BGSymbolBonus[i].SetFadeLevel(1f);
                        }
                        else if(iBaseReelID == 11)
                        {
                            pSprites_BGSymbolWildBonus[i].SetMidPosition(GetSymbolMidPosition(0, i, j));
                            pSprites_BGSymbolWildBonus[i].SetFadeLevel(1f);
                        }
                        if (iFreeReelID == 10)
                        {
                            pSprites_FGSymbolBonus[i].SetMidPosition(GetSymbolMidPosition(0, i, j));
                            pSprites_FGSymbolBonus[i].SetFadeLevel(1f);
                        }
                    }
                }
            }
            if(!bInstaSpinsEnabled)
            {
                assetMap_Dinosaurs.pSample_DBonusIntro.Loop();
                pSprite_TransIn.SetCurrentTile(0);
                pSprite_TransIn.SetFadeLevel(1f);
                pSprite_TransIn.QueueStartAnimation(fTime);
                assetMap_Dinosaurs.pSample_DBonusTransition.Play();
                // The split sweeps from 0 to 1 over 1250 ms, starting 500 ms from now, which
                // uncovers the free-spin visuals from the left.
                pSprite_TransitionController.QueueFade(fTime + 500f, 0f, 1f, 1250f);
            }
            iBonusState = 1;
            // The dummy runs for the length of the intro animation, so step 1 of the update waits
            // for the animation to finish.
            if(!bInstaSpinsEnabled)
            pSprite_Dummy.QueueDummyAction(fTime, pSprite_TransIn.GetAEComp().GetAnimationDuration());
        }

        /// <summary>
        /// Two-step state machine. Step 1 runs once the intro animation is done. Step 2 runs once
        /// the pop-up's dummy is done and the mouse is released, or at once under insta-spins.
        /// </summary>
        void UpdateFreeSpinsTransIn()
        {
            // Reads the live clock instead of fTime, so the scheduling below starts from the
            // current moment.
            float fTimeFromOtherThings = PhantomUtil.PhantomGetTimeMS();
            //Second aesthetic thing
            if (pSprite_Dummy.ActionsComplete() && iBonusState == 1)
            {
                if (!bInstaSpinsEnabled)
                {
                    // One second after the intro ends, the intro fades out and the pop-up starts.
                    // The snapshots and overlays are hidden right away, and the dummy's 1 ms
                    // action is queued at that same moment.
                    fTimeFromOtherThings += 1000f;
                    pSprite_TransIn.QueueFade(fTimeFromOtherThings, 1f, 0f, 0f);
                    pSprite_TransInEnd.SetCurrentTile(0);
                    pSprite_TransInEnd.SetFadeLevel(1f);
                    pSprite_TransInEnd.QueueStartAnimation(fTimeFromOtherThings);

                    for (int j = 0; j < 5; j++)
                    {
                        for (int k = 0; k < 5; k++)
                        {
                            pSprites_BGSymbols[j][k].SetFadeLevel(0f);
                            pSprites_FGSymbols[j][k].SetFadeLevel(0f);
                        }
                        pSprites_BGSymbolBonus[j].SetFadeLevel(0f);
                        pSprites_BGSymbolWildBonus[j].SetFadeLevel(0f);
                        pSprites_FGSymbolBonus[j].SetFadeLevel(0f);
                    }

                    pSprite_Dummy.QueueDummyAction(fTimeFromOtherThings, 1f);
                }
                // Under insta-spins no dummy is queued in step 1, so step 2 depends only on the
                // dummy already being complete.
                iBonusState = 2;
            }
            else if ((PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) && pSprite_Dummy.ActionsComplete() && iBonusState == 2)
            {
                // Step 2 hides the pop-up, starts the free-spin music and stops the intro loop.
                if (!bInstaSpinsEnabled)
                {
                    pSprite_TransInEnd.QueueFade(fTimeFromOtherThings, 1f, 0f, 0f);
                    assetMap_OIPBase.pSample_ClickToStart.Play();
                    pSlotCelebrationManager.StartFreeSpinMusic();
                    assetMap_Dinosaurs.pSample_DBonusIntro.Stop();
                }
                iBonusState = 0;
                //End of intro
				CheckPayoutStatus();
                if (!bInstaSpinsEnabled)
                {
                    // Each meteor's first wait is drawn from 10000 to 24999 ms, because the
                    // integer Random.Range excludes its upper bound. UpdateReelPlateLayer fires
                    // the meteor when its wait ends.
                    for (int i = 0; i < 6; i++)
                    {
                        pSprites_FSAmbientMeteorTimers[i].QueueDummyAction(fTimeFromOtherThings, Random.Range(10000, 25000));
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the free-set snapshot from the final free reels and shows it together with the
        /// base snapshot kept from the entry transition, so the exit sweep can move between the
        /// two.
        /// </summary>
        void InitFreeSpinsTransOut()
        {
            int iBaseOrFree = 0;
            ClearWinningLines();
            EndPaylineCycling();
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j < 5; j++)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        iBaseOrFree = GetReelSet(1).GetSymbolImageIndex(i, j);
                        pSprites_FGSymbols[i][j] = new PhantomSprite();
                        pSprites_FGSymbols[i][j].CreateFromAnimatingTileMap(assetMap_Dinosaurs.pAnimTilemaps_Free[iBaseOrFree]);
                        pSprites_FGSymbols[i][j].SetMidPosition(GetSymbolMidPosition(1, i, j));
                        pSprites_FGSymbols[i][j].SetFadeLevel(1f);
                        pSprites_BGSymbols[i][j].SetFadeLevel(1f);
                    }
                }
            }
            if(!bInstaSpinsEnabled)
            { 
                pSlotCelebrationManager.StopFreeSpinMusic(250f);
                pSprite_TransOut.SetCurrentTile(0);
                pSprite_TransOut.SetFadeLevel(1f);
                pSprite_TransOut.QueueStartAnimation(fTime);
                // The tally shows the free-spin win plus iFreeSpinWinOffset as a money string.
                // Whether cents are shown depends on m_iBetPerLine being 100 or more.
                pSprite_TransOutFont.SetText(HydraUtil.GetMoneyStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false, 1));
                assetMap_Dinosaurs.pSample_DBonusOutro.Play();

                // The dummy runs for the length of the outro animation, so the update waits for it
                // before accepting a click.
                pSprite_Dummy.QueueDummyAction(fTime, pSprite_TransOut.GetAEComp().GetAnimationDuration());
            }
        }

        /// <summary>
        /// Runs once the outro has played and the mouse is released, or at once under insta-spins.
        /// </summary>
        void UpdateFreeSpinsTransOut()
        {
            if ((PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) && pSprite_Dummy.ActionsComplete())
            {
                if (!bInstaSpinsEnabled)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        for (int k = 0; k < 5; k++)
                        {
                            
                            // The snapshots fade out 2500 ms later, after the boulder has started
                            // and the split has begun sweeping back.
                            pSprites_BGSymbols[j][k].QueueFade(fTime + 2500f, 1f, 0f, 0f);
                            pSprites_FGSymbols[j][k].QueueFade(fTime + 2500f, 1f, 0f, 0f);
                            
                        }
                    }
                    pSprite_TransOutEnd.SetCurrentTile(0);
                    pSprite_TransOutEnd.SetFadeLevel(1f);
                    pSprite_TransOutEnd.QueueStartAnimation(fTime);
                    pSprite_TransOut.QueueFade(fTime, 1f, 0f, 0f);
                    pSprite_TransOutEnd.QueueFade(fTime + pSprite_TransOutEnd.GetAEComp().GetAnimationDuration(), 1f, 0f, 0f);
                    pSprite_TransOutBoulder.SetCurrentTile(0);
                    pSprite_TransOutBoulder.SetFadeLevel(1f);
                    assetMap_Dinosaurs.pSample_DBonusTransition.Play();
                    pSprite_TransOutBoulder.QueueStartAnimation(fTime);
                    // The split sweeps from 1 to 0 over 2250 ms, starting 250 ms from now, which
                    // brings the base visuals back across the full width.
                    pSprite_TransitionController.QueueFade(fTime + 250f, 1f, 0f, 2250);
                    assetMap_Dinosaurs.pSample_DBonusOutro.Stop();
                    assetMap_OIPBase.pSample_ClickToStart.Play();
                }
                ResetAllPayAnimations();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Adds the retrigger spin count to the remaining free spins. Under insta-spins only the
        /// count changes and no animation or dummy timer is queued.
        /// </summary>
        void InitRetrigger()
        {
            AdjustNumberOfFreeSpins(mathModel.GetNumberOfRetriggerFreeSpins(3), true);
            if (!bInstaSpinsEnabled)
            {
                assetMap_Dinosaurs.pSample_DBonus.Play();
                pSprite_Retrigger.SetCurrentTile(0);
                pSprite_Retrigger.SetFadeLevel(1f);
                pSprite_Retrigger.QueueStartAnimation(fTime);
                // The retrigger animation fades out over 50 ms once it ends, and the dummy ends at
                // the same moment, which lets UpdateRetrigger continue.
                pSprite_Retrigger.QueueFade(fTime + pSprite_Retrigger.GetAEComp().GetAnimationDuration(), 1f, 0f, 50f);
                pSprite_Dummy.QueueDummyAction(fTime, pSprite_Retrigger.GetAEComp().GetAnimationDuration());
            }
        }

        void UpdateRetrigger()
        {

            if(pSprite_Dummy.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        #region MysteryFeature
        /// <summary>
        /// While bPreSpin and bDoingMystery are both true, OkayToDoSkillStop blocks skill stops and
        /// the mystery bonus is kept out of the pre-pay queue. SpinActiveReels clears this flag at
        /// the start of every spin.
        /// </summary>
        bool bPreSpin = false;
        /// <summary>
        /// Animates the mystery reveal on the cells chosen by the math model: each cell cracks,
        /// shows its current symbol, and gives way to a wild, or to a bonus wild for symbol 10. The
        /// reel data itself changes later, in UpdateMysteryFeature.
        /// </summary>
        void InitMysteryFeature()
        {
            int i = 0;
            int iSymID = 0;
            int iRandomInt = 0;
            float rDelayControl = 0f;

            HydraReelSet pCheckSet = m_bDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
            // The reveal cells are read from the math model only when bPreSpin is false.
            if (!bPreSpin)
            {
                //Grab the locations for the mystery feature
                sPosForMystery = ((CarnivoreCashMathModel)mathModel).GetMysteryFeature_RevealLocations();
            }
            // Under insta-spins no animation and no dummy timer is queued. UpdateMysteryFeature
            // still converts the symbols once the dummy reports complete.
            if (!bInstaSpinsEnabled)
            {
                assetMap_Dinosaurs.pSample_DMysteryFeature.Play();
                pSprite_MysteryActivation.SetCurrentTile(0);
                pSprite_MysteryActivation.SetFadeLevel(1f);
                pSprite_MysteryActivation.QueueStartAnimation(fTime);
                pSprite_MysteryActivation.QueueFade(fTime + pSprite_MysteryActivation.GetAEComp().GetAnimationDuration(), 1f, 0f, 0f);

                pSprite_FGCavemanSwingParticle.QueueStartAnimation(fTime);
                pSprite_FeatureRockFrameCrumble.QueueStartAnimation(fTime);

                // Each reveal cell gets three layers: the symbol behind it, a crack on top, and
                // the reveal that replaces it.
                for (i = 0; i < sPosForMystery.Length; i++)
                {
                    //All of these ene here for some messing around with the symbols behind them
                    iSymID = pCheckSet.GetSymbolImageIndex(sPosForMystery[i].reel, sPosForMystery[i].row);
                    // The behind-sprite is rebuilt from a clone of the current symbol's tilemap,
                    // from the free or main tilemaps depending on the mode.
                    pSprites_SymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].CreateFromAnimatingTileMap(m_bDoingFreeSpins ? assetMap_Dinosaurs.pAnimTilemaps_Free[iSymID].Clone() : assetMap_Dinosaurs.pAnimTilemaps_Main[iSymID].Clone());
                    pSprites_SymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].SetFadeLevel(1f);
                    // A symbol 10 under the crack uses a fresh sprite built from the bonus pay
                    // composition, with layer 1 set by mode.
                    if(pCheckSet.GetSymbolImageIndex(sPosForMystery[i].reel, sPosForMystery[i].row) == 10)
                    {
                        pSprites_SymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row] = new PhantomSprite();
                        pSprites_SymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].CreateFromAnimatingTileMap(assetMap_Dinosaurs.ae_Bonus_Sym_Pay_AECompData);
                        if (!m_bDoingFreeSpins)
                        {
                            pSprites_SymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].GetAEComp().SetLayerDisabled(1, false);
                        }
                        else
                        {
                            pSprites_SymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].GetAEComp().SetLayerDisabled(1, true);
                        }
                    }
                    //Pick a random crack animation for the crack on top of the symbol
                    //the crack animation has the phantom texture in the first layer replaced as the one from the symbolBehind array
                    iRandomInt = Random.Range(0, 3);
                    // Random.Range(0, 3) picks crack 0, 1 or 2. The crack is centred on the main
                    // set's cell and starts at fade 0.
                    pSprites_CrackSymbols[sPosForMystery[i].reel][sPosForMystery[i].row] = PhantomSpriteFactory.CreateAnimatingAECompSprite((assetMap_Dinosaurs.ae_F1_SymbolCracks[iRandomInt].Clone() as AnimatingAEComposition), GetMainReelSet().GetSymbolMidPosition(sPosForMystery[i].reel, sPosForMystery[i].row), 0f);
                    pSprites_CrackSymbols[sPosForMystery[i].reel][sPosForMystery[i].row].SetCurrentTile(0);
                    // Layer 0 of the crack is replaced with the behind-sprite, so the crack
                    // animation breaks the symbol that is really on the reel.
                    pSprites_CrackSymbols[sPosForMystery[i].reel][sPosForMystery[i].row].GetAEComp().ReplaceLayerWithPhantomSprite(0, pSprites_SymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row]);

                    //Set the next one up
                    pSprites_OtherSymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].CreateFromAnimatingTileMap(assetMap_Dinosaurs.ae_Bonus_Sym_Pay_AECompData);
                    // A revealed 10 uses the bonus-wild pay composition, and any other symbol uses
                    // tilemap 0, the wild, from the current mode.
                    if (pCheckSet.GetSymbolImageIndex(sPosForMystery[i].reel, sPosForMystery[i].row) == 10)
                    {
                        pSprites_OtherSymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].CreateFromAnimatingTileMap(assetMap_Dinosaurs.ae_BonusWild_Sym_Pay_AECompData.Clone());
                        if (!m_bDoingFreeSpins)
                        {
                            pSprites_OtherSymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].GetAEComp().SetLayerDisabled(1, false);
                        }
                        else
                        {
                            pSprites_OtherSymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].GetAEComp().SetLayerDisabled(1, true);
                        }
                    }
                    else
                    {
                        pSprites_OtherSymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].CreateFromAnimatingTileMap(m_bDoingFreeSpins ? assetMap_Dinosaurs.pAnimTilemaps_Free[0].Clone() : assetMap_Dinosaurs.pAnimTilemaps_Main[0].Clone());
                    }
                    // Each cell gets its own reveal time between 1000 and 1500 ms from now. For
                    // example, a roll of 230 gives fTime+1230.
                    rDelayControl = fTime + 1000 + Random.Range(0f, 500f);
                    pSprites_OtherSymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].QueueFade(rDelayControl, 0f, 1f, 0f);//time between 1s & 1.5s
                    // The crack fades in at +1000 ms, starts animating at the cell's reveal time,
                    // and fades out over the last 125 ms of its animation. For example, with a
                    // reveal at +1230 and an 800 ms crack, the fade runs from +1905 to +2030.
                    pSprites_CrackSymbols[sPosForMystery[i].reel][sPosForMystery[i].row].QueueFade(fTime + 1000, 0f, 1f, 0f); //inserted symbol fades in at this time
                    pSprites_CrackSymbols[sPosForMystery[i].reel][sPosForMystery[i].row].QueueStartAnimation(rDelayControl);//ther stuff happens after the anim offset, changeover happens at anim - 125ms
                    pSprites_CrackSymbols[sPosForMystery[i].reel][sPosForMystery[i].row].QueueFade(rDelayControl + assetMap_Dinosaurs.ae_F1_SymbolCracks[iRandomInt].GetAnimationDuration() - 125f, 1f, 0f, 125f);
                    pSprites_OtherSymbolsBehind[sPosForMystery[i].reel][sPosForMystery[i].row].QueueFade(rDelayControl, 0f, 1f, 0f);
                }
                // The dummy ends 2500 ms from now, after the latest possible reveal at +1500, so
                // UpdateMysteryFeature waits for all cells.
                pSprite_Dummy.QueueDummyAction(fTime + 2500f, 1f);
                
                
            }
        }

        /// <summary>
        /// Once the timer ends, writes the revealed symbols into the active set: a 10 becomes 11,
        /// the bonus wild, and any other symbol becomes 0, the wild. The reveal overlay is then
        /// hidden because the reel shows the new symbol.
        /// </summary>
        void UpdateMysteryFeature()
        {
            if(pSprite_Dummy.ActionsComplete())
            {
                //End mystery, look over
                HydraReelSet pCheckSet = m_bDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
                int j = 0;
                for (j = 0; j < sPosForMystery.Length; j++)
                {
                    if (pCheckSet.GetSymbolImageIndex(sPosForMystery[j].reel, sPosForMystery[j].row) != 10)
                    {
                        pCheckSet.SetSymbolType(sPosForMystery[j].reel, sPosForMystery[j].row, 0);
                    }
                    else
                    {
                        pCheckSet.SetSymbolType(sPosForMystery[j].reel, sPosForMystery[j].row, 11);
                    }
                    pSprites_OtherSymbolsBehind[sPosForMystery[j].reel][sPosForMystery[j].row].SetFadeLevel(0f);
                }
                // The payout check runs after the conversion, so wins are counted with the new
                // wilds.
                CheckPayoutStatus();
            }
        }
        #endregion

        /// <summary>
        /// Skill stops are refused while bPreSpin and bDoingMystery are both true.
        /// </summary>
        public override bool OkayToDoSkillStop()
        {
            if(bPreSpin && bDoingMystery)
            { 
                return false;
            }
            return base.OkayToDoSkillStop();
        }

        bool bDoingMystery = false;
        public override void SpinActiveReels()
        {
            // A spin is a mystery spin if the math model triggered the feature or the cheat flag
            // is on.
            bDoingMystery = ((CarnivoreCashMathModel)mathModel).GetMysteryFeature_TriggeredThisSpin() || bAlwaysMystery;
            // With bPreSpin cleared here, the mystery runs as a pre-pay bonus with ID 4, queued by
            // AddPrePayBonusRoundsToQueue.
            bPreSpin = false;
            if (bPreSpin && bDoingMystery)
            {
                sPosForMystery = ((CarnivoreCashMathModel)mathModel).GetMysteryFeature_RevealLocations();
                // The first reel's spin would last 1250 ms plus 250 ms per reveal cell. For
                // example, four cells gives 2250 ms.
                SetFirstReelSpinDuration(1250f + 250f * sPosForMystery.Length);
                InitMysteryFeature();
            }
            base.SpinActiveReels();
        }

        /// <summary>
        /// The mystery entry is queued ahead of the free-spin entries. The free-spin check reads
        /// the reels while the queue is built, before the mystery conversion runs; the conversion
        /// turns 10s into 11s, so the combined count it checks stays the same.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            if(bDoingMystery && !bPreSpin)
            {
                AddMysteryBonus(theQueue);
            }

            //Check for Free Spins
            if (FreeSpinsShouldBeStarted() && !bTestBaseGameOnly)
            {
                //add free spins, trigger free spins
                if (m_bDoingFreeSpins)
                {
                    // A trigger during free spins queues only the retrigger and sets bRetriggered,
                    // which stops this spin from queuing the outro.
                    bRetriggered = true;
                    AddRetriggerBonus(theQueue);
                }
                else
                {
                    // Marks reels 1 to 3 as the reels whose bonus symbols SetWinningLinesForBonus
                    // collects. Reels 0 and 4 are never set here.
                    bReelTriggeredBonus[1] = true;
                    bReelTriggeredBonus[2] = true;
                    bReelTriggeredBonus[3] = true;
                    AddFreeSpinsBonus(theQueue, false);
                }
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            // The outro is queued only when free spins have run out, the game is still in
            // free-spin mode, and this spin did not retrigger.
            if(m_iNumberOfFreeSpins == 0 && m_bDoingFreeSpins && !bRetriggered)
            {
                AddFreeSpinsOutroBonus(theQueue);
            }
        }

        //Checks to see if the base main game has any free spin qualifiers.
        bool FreeSpinsShouldBeStarted()
        { 
            // Adds up symbols 11 and 10 across the active set, and more than 2 means at least
            // three. For example, two 10s and one 11 give 3 and trigger the feature.
            HydraReelSet pCheckSet = m_bDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
            return (pCheckSet.GetTotalNumberOfSymbolsOnReels(11, false) + pCheckSet.GetTotalNumberOfSymbolsOnReels(10, false) > 2);
        }

        protected void AddFreeSpinsBonus(PhantomArrayList<BonusInformation> theQueue, bool bPutOnTop)
        {
            //Free spins -> Sym A Pays -> Outro
            BonusInformation RTransition = new BonusInformation();
            // Entry 0 is the transition. It keeps the trigger on screen for 3000 ms, or 0 under
            // insta-spins, and its bonus-symbol line is built from the base set.
            RTransition.bHideHUDItems = false;
            RTransition.bNeedsToShowPaylineInfo = false;
            RTransition.eTaskType = BonusRoundTasks.BONUS;
            RTransition.iUniqueID = 0;
            RTransition.fTimeToShowTriggered = (bInstaSpinsEnabled ? 0f : 3000f);
            RTransition.fTimeToTransitionOutOf = 0f;
            RTransition.m_bUsePayoutTaskQueue = false;
            RTransition.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // Because bNeedsToShowPaylineInfo is false, this line is stored on the entry but not
            // added to the reel set's winning lines.
            SetWinningLinesForBonus(RTransition, 0);
            AddBonusToQueue(RTransition, theQueue);
			// This ID-3 entry is not queued directly. It goes into the free-spin task's payout
			// sub-queue below.
			BonusInformation SymAPayInfo = new BonusInformation();
            SymAPayInfo.bHideHUDItems = false;
            SymAPayInfo.eTaskType = BonusRoundTasks.BONUS;
            SymAPayInfo.iUniqueID = 3;
            SymAPayInfo.fTimeToShowTriggered = (bInstaSpinsEnabled ? 0f : 500f);
            SymAPayInfo.fTimeToTransitionOutOf = 0f;

            // Entry 2 is the free-spin task itself. Its line is added to the base set's winning
            // lines, and its payouts go through the sub-queue.
            BonusInformation FreeSpinTask = new BonusInformation();
            FreeSpinTask.bHideHUDItems = false;
            FreeSpinTask.bNeedsToShowPaylineInfo = true;
            FreeSpinTask.eTaskType = BonusRoundTasks.FREE_SPINS;
            FreeSpinTask.iUniqueID = 2;
            FreeSpinTask.fTimeToShowTriggered = 0f;
            FreeSpinTask.fTimeToTransitionOutOf = 0f;
            FreeSpinTask.m_bUsePayoutTaskQueue = true;
			FreeSpinTask.m_TaskQueue.Add(SymAPayInfo);
            // The initial spin count is whatever the math model returns for 3.
            FreeSpinTask.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(3);
			FreeSpinTask.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(FreeSpinTask, 0);
			AddBonusToQueue(FreeSpinTask, theQueue);
            // A second ID-3 entry follows the free-spin task and shows for 2000 ms, or 0 under
            // insta-spins.
            BonusInformation ROutro = new BonusInformation();
            ROutro.bHideHUDItems = false;
            ROutro.eTaskType = BonusRoundTasks.BONUS;
            ROutro.iUniqueID = 3;
            ROutro.fTimeToShowTriggered = (bInstaSpinsEnabled ? 0f : 2000f);
            ROutro.fTimeToTransitionOutOf = 0f;
            AddBonusToQueue(ROutro, theQueue);
        }

        protected void AddRetriggerBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            // Entry 5 takes its bonus line from the free set, using the reels already marked in
            // bReelTriggeredBonus.
            BonusInformation Retrigger = new BonusInformation();
            Retrigger.bHideHUDItems = false;
            Retrigger.bNeedsToShowPaylineInfo = false;
            Retrigger.eTaskType = BonusRoundTasks.BONUS;
            Retrigger.iUniqueID = 5;
            Retrigger.fTimeToShowTriggered = 0f;
            Retrigger.fTimeToTransitionOutOf = 0f;
            Retrigger.m_bUsePayoutTaskQueue = false;
            Retrigger.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(Retrigger, 1);
            AddBonusToQueue(Retrigger, theQueue);
        }

        private void AddMysteryBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            // Entry 4 has no trigger display time and runs InitMysteryFeature and
            // UpdateMysteryFeature.
            BonusInformation MinX = new BonusInformation();
            MinX.bHideHUDItems = false;
            MinX.eTaskType = BonusRoundTasks.BONUS;
            MinX.iUniqueID = 4;
            MinX.fTimeToShowTriggered = 0f;
            MinX.fTimeToTransitionOutOf = 0f;
            AddBonusToQueue(MinX, theQueue);
        }

        void AddFreeSpinsOutroBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            // Entry 1 runs the exit transition through InitFreeSpinsTransOut and
            // UpdateFreeSpinsTransOut.
            BonusInformation CTransistion = new BonusInformation();
            CTransistion.bHideHUDItems = false;
            CTransistion.bNeedsToShowPaylineInfo = false;
            CTransistion.eTaskType = BonusRoundTasks.BONUS;
            CTransistion.iUniqueID = 1;
            CTransistion.fTimeToShowTriggered = 0f;
            CTransistion.fTimeToTransitionOutOf = 0f;
            CTransistion.m_bUsePayoutTaskQueue = false;
            CTransistion.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(CTransistion, theQueue);
        }

        #region cooler way to handle updating triggered state

        /// <summary>
        /// Waits until the time since m_fStateUpdateTimer passes the last stacked bonus's trigger
        /// display time, then switches to free spins. For example, with the transition's 3000 ms,
        /// the switch happens about three seconds after the timer was set.
        /// </summary>
        public override void UpdateFreeSpinsTriggeredState()
        {
            // The switch clears the lines, sets the free-spin flag, broadcasts the start together
            // with the win offset, and restarts the state timer for the next step.
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered)
            {
                m_eGameState = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;
                ClearWinningLines();
                m_bDoingFreeSpins = true;
                SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted( iFreeSpinWinOffset));
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }
        #endregion

        /// <summary>
        /// Plays per-cell effects for the line currently shown. It clears every reel effect first,
        /// so only one line's effects are visible at a time.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            HydraReelSet pSet = m_bDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
            // The current line is read from the active set, so base and free lines each use their
            // own data.
            WinningLineInfo pWinningLine = pSet.GetCurrentWinningLines().At(pSet.GetCurrentWinningLineIndex());
            ResetAllPayAnimations();
            //Custom win line drawing
            //Drawing the first thing that needs to be drawn
            if (pWinningLine.winningLineType != WinningLineTypes.SPECIFIC_SYMBOLS)
            {
                // iLoc[i] is the row the payline crosses on reel i. Only the first
                // winningSymbolCount reels are animated; for example, a count of 3 covers reels 0
                // to 2.
                int[] iLoc = pSet.GetPaylineShape(pWinningLine.paylineIndex);
                for(int i=0;i<pWinningLine.winningSymbolCount;i++)
                {
                    // Symbol 11 uses the bonus-wild effect, 0 the mode's wild effect, and 1 the
                    // mode's A effect. Other symbols get none.
                    switch(pSet.GetSymbolImageIndex(i, iLoc[i]))
                    {
                        case 11:
                            PlayPayAnimation(fTime, pSprites_BonusWildPay, i, iLoc[i], pSet);
                            break;
                        case 0:
                            if(m_bDoingFreeSpins)
                            {
                                PlayPayAnimation(fTime, pSprites_FGWildPay, i, iLoc[i], pSet);
                            }
                            else
                            {
                                PlayPayAnimation(fTime, pSprites_BGWildPay, i, iLoc[i], pSet);
                            }
                            break;
                        case 1:
                            if (m_bDoingFreeSpins)
                            {
                                PlayPayAnimation(fTime, pSprites_FGAPay, i, iLoc[i], pSet);
                            }
                            else
                            {
                                PlayPayAnimation(fTime, pSprites_BGAPay, i, iLoc[i], pSet);
                            }
                            break;
                    }
                }
            }
            else
            {
                AnimateBonusSymbolPays();
            }
        }

        /// <summary>
        /// Builds a bonus line from the bonus symbols on the reels marked in bReelTriggeredBonus,
        /// reading the given set.
        /// </summary>
        protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            HydraReelSet pSet = GetReelSet(iSetIDToQuery);
            PhantomArrayList<HydraSymbol> symbolsToColor = new PhantomArrayList<HydraSymbol>();
            HydraSymbol currentSymbol = null;
            int i;
            int j;

            WinningLineInfo winningLine = new WinningLineInfo();


            winningLine.winningLineType = pBonusInfo.line.winningLineType;
            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                if (bReelTriggeredBonus[i])
                {
                    // Rows run from 1 up to the number of visible rows, matching the row range
                    // used by the sprite grids.
                    for (j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
                    {
                        currentSymbol = pSet.GetHydraSymbolImage(i, j);
                        if (currentSymbol.IsBonusSymbol() == true)
                        {
                            winningLine.AddSymbolOfInterest(i, j);
                            // The winning symbol is overwritten with each match, so it ends up as
                            // the last bonus symbol found.
                            winningLine.SetWinningHydraSymbol(currentSymbol);
                            symbolsToColor.Add(currentSymbol);
                        }
                    }
                }
            }
            // The count is the number of bonus symbols collected. For example, one bonus symbol on
            // each of reels 1 to 3 gives 3.
            winningLine.winningSymbolCount = symbolsToColor.Size();

            // set symbols in this winning line
            winningLine.SetSymbolsInPayline(symbolsToColor);
            winningLine.payboxColor = GetColorForBonusPaybox();
            // The line is added to the set only for entries that show payline info. The entry
            // always receives the line.
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pSet.AddWinningLine(winningLine);
            }
            pBonusInfo.line = winningLine;
        }

        /// <summary>
        /// A fixed colour: red at half intensity, fully opaque.
        /// </summary>
        protected PhantomColor GetColorForBonusPaybox()
        {
            return new PhantomColor(0.5f, 0.0f, 0.0f, 1f);
        }


        #endregion

        #region HandleInput
        public override void HandleInput()
        {
            base.HandleInput();
        }
        #endregion

        #region Util

        /// <summary>
        /// Fades from the current level to 0 over 250 ms, then hides the sprite and sets its fade
        /// back to 1 while it is hidden, so the next time it is made visible it shows at full
        /// opacity.
        /// </summary>
        void FadeOutSprite(float fTimePassed, PhantomSprite pSprite_ToFade)
        {
            pSprite_ToFade.QueueFadeFromCurrent(fTimePassed, 0f, 250f);
            pSprite_ToFade.QueueVisible(fTimePassed + 250f, false);
            pSprite_ToFade.QueueFade(fTimePassed + 250f, 0f, 1f, 0f);
        }
        HydraReelSet GetMainReelSet()
        {
            return GetReelSet(0);
        }

        HydraReelSet GetFreeReelSet()
        {
            return GetReelSet(1);
        }

        /// <summary>
        /// Adds the reel's current y offset to the cell centre, so a sprite placed here follows the
        /// reel as it moves.
        /// </summary>
        PhantomPoint GetRealPositionForSymbolOnReel(int reel, int iSym, HydraReelSet pSet)
        {
            return pSet.GetSymbolMidPosition(reel, pSet.GetSymbolRowOnReel(reel, iSym)).Add(new PhantomPoint(0f, pSet.GetReel(reel).fCurrentYOffset));
        }

        /// <summary>
        /// Sprites with pending actions are moved to follow the symbol only for landing effects.
        /// Pay effects keep the position that PlayPayAnimation set.
        /// </summary>
        void RenderReelSpecificSprite(PhantomSprite[] pSprites_ReelSpecificSprite, int iSym, HydraReelSet pSet, bool bLandingSym)
        {
            for (int i = 0; i < 5; i++)
            {
                if (!pSprites_ReelSpecificSprite[i].ActionsComplete() && bLandingSym)
                {
                    pSprites_ReelSpecificSprite[i].SetMidPosition(GetRealPositionForSymbolOnReel(i, iSym, pSet));
                }
                pSprites_ReelSpecificSprite[i].Draw();
            }
        }

        /// <summary>
        /// Updates all five sprites. The render methods expect each array to hold five entries.
        /// </summary>
        void UpdateReelSpecificSprite(PhantomSprite[] pSprites_ReelSpecificSprite)
        {
            for (int i = 0; i < 5; i++)
            {
                pSprites_ReelSpecificSprite[i].Update();
            }
        }
        #endregion

        #region RenderStates
        /// <summary>
        /// Only the current mode's ambience is updated. The side dinosaurs loop by restarting once
        /// their actions finish, and the base dinosaur does not restart while the intro is running.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            
            if (!m_bDoingFreeSpins)
            {
                pSprite_BaseAmbientSky.Update();
                pSprite_BaseAmbientClouds.Update();
                pSprite_BaseAmbientBirds.Update();
                pSprite_BaseAmbientSideDino.Update();
                if (pSprite_BaseAmbientSideDino.ActionsComplete() && !bDoingIntroMovie)
                {
                    pSprite_BaseAmbientSideDino.StartAnimation();
                }
            }
            else
            {
                pSprite_FSAmbientTimer.Update();
                pSprite_FreeAmbientSideDino.Update();
                if (pSprite_FreeAmbientSideDino.ActionsComplete())
                {
                    pSprite_FreeAmbientSideDino.StartAnimation();
                }
                pSprite_FSAmbientAshes.Update();
                for(int iDinoMeteors = 0;iDinoMeteors < 6;iDinoMeteors++)
                {
                    pSprites_FSAmbientMeteors[iDinoMeteors].Update();
                    pSprites_FSAmbientMeteorTimers[iDinoMeteors].Update();
                    // When a meteor's timer runs out, the meteor plays and a new wait of 4000 to
                    // 14999 ms starts.
                    if(pSprites_FSAmbientMeteorTimers[iDinoMeteors].ActionsComplete())
                    {
                        //Play meteor anim, set new timer
                        pSprites_FSAmbientMeteors[iDinoMeteors].StartAnimation();
                        pSprites_FSAmbientMeteorTimers[iDinoMeteors].QueueDummyAction(fTime, Random.Range(4000, 15000));
                    }
                }
            }

            // The controller is updated in both modes, so its queued sweeps keep running during
            // either transition.
            pSprite_TransitionController.Update();

        }

        /// <summary>
        /// Draws both modes' plates and ambience every frame, each clipped to its side of the
        /// split. At fade 0 the free-spin side has zero width and nothing on it shows.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            
            // The strip from x=f to x=1 holds the base sky, clouds, birds, plate and side
            // dinosaur.
            DrawUtils.SetClipRect(new PhantomRect(pSprite_TransitionController.GetFadeLevel(), 0f, 1f - pSprite_TransitionController.GetFadeLevel(), 1f));
            
            pSprite_BaseAmbientSky.Draw();

            pSprite_BaseAmbientClouds.Draw();
            pSprite_BaseAmbientBirds.Draw();
            
            pSprite_BasePlate.Draw();

            pSprite_BaseAmbientSideDino.Draw();
            DrawUtils.UnSetClipRect();
            
            // The strip from x=0 to x=f holds the free plate, ashes, meteors and free side
            // dinosaur. The frames are drawn last, on top of both.
            DrawUtils.SetClipRect(new PhantomRect(0f, 0f, pSprite_TransitionController.GetFadeLevel(), 1f));

            pSprite_FreePlate.Draw();

            pSprite_FSAmbientAshes.Draw();
            for(int iDinoMeteors = 0;iDinoMeteors < 6;iDinoMeteors++)
            {
                pSprites_FSAmbientMeteors[iDinoMeteors].Draw();
            }
            pSprite_FreeAmbientSideDino.Draw();

            DrawUtils.UnSetClipRect();
            //Render reel frames on top
            RenderBaseReelFrame();
        }

        /// <summary>
        /// The transition compositions are drawn above the celebrations. When not playing, their
        /// fade level keeps them hidden.
        /// </summary>
        public override void RenderCelebrationsOverlayLayer()
        {
            base.RenderCelebrationsOverlayLayer();
            pSprite_TransIn.Draw();
            pSprite_TransInEnd.Draw();
            pSprite_TransOut.Draw();
            pSprite_TransOutEnd.Draw();
            pSprite_TransOutBoulder.Draw();
        }

        public override void UpdateCelebrationsOverlayLayer()
        {
            base.UpdateCelebrationsOverlayLayer();
            pSprite_TransIn.Update();
            pSprite_TransInEnd.Update();
            pSprite_TransOut.Update();
            pSprite_TransOutEnd.Update();
            pSprite_TransOutBoulder.Update();
        }

        /// <summary>
        /// Skipped while paycharts are showing. Draws the reel effects first, then the mystery
        /// layers, then the clipped snapshots, with the divider and feature particles on top.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            int i = 0, j = 0;
            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                HydraReelSet pSetToUse = GetMainReelSet();
                if (m_bDoingFreeSpins)
                {
                    pSetToUse = GetFreeReelSet();
                }
                //Sym10 Land
                RenderReelSpecificSprite(pSprites_BonusLandFront, 10, pSetToUse, true);
                //
                RenderReelSpecificSprite(pSprites_BonusPay, 10, pSetToUse, false);
                // Base and free copies are both drawn, and only the copy that was started is
                // visible, since the others stay at fade 0.
                RenderReelSpecificSprite(pSprites_BGAPay, 1, pSetToUse, false);
                RenderReelSpecificSprite(pSprites_FGAPay, 1, pSetToUse, false);
                RenderReelSpecificSprite(pSprites_BGWildPay, 0, pSetToUse, false);
                RenderReelSpecificSprite(pSprites_FGWildPay, 0, pSetToUse, false);
                RenderReelSpecificSprite(pSprites_BonusWildPay, 11, pSetToUse, false);
                for (i = 0; i < 5; i++)
                {
                    for (j = 1; j < 5; j++)
                    {
                        // While a sprite's scale is below 1, its position is reset to the cell
                        // centre of the active set.
                        if(pSprites_OtherSymbolsBehind[i][j].GetScale() < 1f)
                        {
                            pSprites_OtherSymbolsBehind[i][j].SetMidPosition(pSetToUse.GetSymbolMidPosition(i, j));
                        }
                        pSprites_OtherSymbolsBehind[i][j].Draw();
                    }
                }
                // Cracks are drawn after the reveal overlays, so a crack covers the wild
                // underneath until it fades out.
                for (i = 0; i < 5; i++)
                {
                    for (j = 1; j < 5; j++)
                    {
                        if (pSprites_CrackSymbols[i][j].GetScale() < 1f)
                        {
                            pSprites_CrackSymbols[i][j].SetMidPosition(pSetToUse.GetSymbolMidPosition(i, j));
                        }
                        pSprites_CrackSymbols[i][j].Draw();

                    }
                }

                // The base snapshots are clipped to the base strip of the split and also to the
                // main set's clip rect, so they never draw outside the reel window.
                DrawUtils.SetClipRect(new PhantomRect(pSprite_TransitionController.GetFadeLevel(), 0f, 1f - pSprite_TransitionController.GetFadeLevel(), 1f));
                DrawUtils.AddClipRect(GetMainReelSet().GetClipRect());
                for (i = 0; i < 5; i++)
                {
                    for (j = 1; j < 5; j++)
                    {
                        // The snapshot sprites are updated here, inside the render pass, rather
                        // than in UpdateSymbolOverlayLayer.
                        pSprites_BGSymbols[i][j].Update();
                        pSprites_BGSymbols[i][j].Draw();
                    }
                    pSprites_BGSymbolBonus[i].Update();
                    pSprites_BGSymbolBonus[i].Draw();
                    pSprites_BGSymbolWildBonus[i].Update();
                    pSprites_BGSymbolWildBonus[i].Draw();
                }
                DrawUtils.UnSetClipRect();
                // The free snapshots use the strip from x=0 to x=f, at the height of the main
                // set's clip rect.
                DrawUtils.SetClipRect(new PhantomRect(0f, GetMainReelSet().GetClipRect().y, pSprite_TransitionController.GetFadeLevel(), GetMainReelSet().GetClipRect().h));
                DrawUtils.AddClipRect(GetMainReelSet().GetClipRect());
                for (i = 0; i < 5; i++)
                {
                    for (j = 1; j < 5; j++)
                    {
                        pSprites_FGSymbols[i][j].Update();
                        pSprites_FGSymbols[i][j].Draw();
                    }
                    pSprites_FGSymbolBonus[i].Update();
                    pSprites_FGSymbolBonus[i].Draw();
                }
                DrawUtils.UnSetClipRect();
                

                // The divider and the feature particles are drawn last, above all the symbol
                // layers.
                pSprite_ReelDivider.Draw();
                pSprite_FeatureRockFrameCrumble.Draw();
                pSprite_FGCavemanSwingParticle.Draw();
                pSprite_FullReelAnticipation.Draw();
                pSprite_MysteryActivation.Draw();
            }
        }

        /// <summary>
        /// Updates everything RenderSymbolOverlayLayer draws except the snapshots, which that
        /// method updates itself.
        /// </summary>
        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            int i = 0, j = 0;
            UpdateReelSpecificSprite(pSprites_BonusLandFront);
            UpdateReelSpecificSprite(pSprites_BonusPay);
            UpdateReelSpecificSprite(pSprites_BGAPay);
            UpdateReelSpecificSprite(pSprites_FGAPay);
            UpdateReelSpecificSprite(pSprites_BGWildPay);
            UpdateReelSpecificSprite(pSprites_FGWildPay);
            UpdateReelSpecificSprite(pSprites_BonusWildPay);
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j < 5; j++)
                {
                    pSprites_CrackSymbols[i][j].Update();
                    pSprites_OtherSymbolsBehind[i][j].Update();
                }
            }
            pSprite_ReelDivider.Update();
            pSprite_FullReelAnticipation.Update();
            pSprite_MysteryActivation.Update();
            pSprite_FeatureRockFrameCrumble.Update();
            pSprite_FGCavemanSwingParticle.Update();
        }

        /// <summary>
        /// Ends the intro once the movie's actions are complete or the mouse is pressed. After that
        /// the sprite is null, so the update is guarded.
        /// </summary>
        void UpdateIntroAnimations()
        {
            if(bDoingIntroMovie)
            {
                if( pSprite_IntroMovie.ActionsComplete() || PhantomUtil.IsMouseButtonDown())
                {
                    KillGameIntro();
                }
            }
            if(pSprite_IntroMovie != null)
                pSprite_IntroMovie.Update();
        }

        /// <summary>
        /// The intro movie and the retrigger banner are drawn above the game overlay.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            if (pSprite_IntroMovie != null)
            {
                pSprite_IntroMovie.Draw();
            }
            pSprite_Retrigger.Draw();
        }

        /// <summary>
        /// fTime is refreshed after the base update, so work done inside base.UpdateGame sees the
        /// previous frame's time.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();
            fTime = PhantomUtil.PhantomGetTimeMS();
        }

        /// <summary>
        /// The intro check runs here each frame, and it is what eventually calls KillGameIntro.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            UpdateIntroAnimations();
            pSprite_Retrigger.Update();
        }
        #endregion

        #region Cheats
        /// <summary>
        /// Cheat input is ignored during bonus IDs 0 and 1, the entry and exit transitions, so
        /// their state machines cannot be disturbed partway through.
        /// </summary>
        public override void HandleCheatInput()
        {
            if (GetCurrentBonusID() == 0 || GetCurrentBonusID() == 1)
            {
                //Can't quit or toggle things
                return;
            }
            base.HandleCheatInput();
        }
        #endregion
    }
}
