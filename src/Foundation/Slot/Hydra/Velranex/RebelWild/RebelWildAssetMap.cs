using UnityEngine;
#if !SHIPZZU
using fastJSON;
#endif

using Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild
{
    public class RebelWildAssetMap : AssetMap
    {
        #region Public Data

        public PhantomSprite pSprite_MiddleReelWildParticleLeft;
        public PhantomSprite pSprite_MiddleReelWildParticleRight;
        public PhantomSprite pSprite_HugeWinParticleOne;
        public PhantomSprite pSprite_HugeWinParticleTwo;
        public PhantomSprite pSprite_TransitionRightSmokeOne;
        public PhantomSprite pSprite_TransitionRightSmokeTwo;
        public PhantomSprite pSprite_SmokeTrailOne;
        public PhantomSprite pSprite_SmokeTrailTwo;
        public PhantomSprite pSprite_DustOne;
        public PhantomSprite pSprite_DustTwo;
        public PhantomSprite pSprite_DustThree;
        public PhantomSprite pSprite_IntroSparkle;
        public PhantomSprite pSprite_IdleSparkle;
        public PhantomSprite pSprite_ButtonHit;
        PhantomSprite pSprite_Font;
        public PhantomSprite pSprite_MainInfo;
        public PhantomSprite pSprite_FreeInfo;
        public PhantomSprite pSprite_ShifterCelebration;

        public PhantomTexture pTexture_ReelFrame;

        public AnimatingAEComposition[] pAECompArray_PayCharts;

        public PhantomSample[] pSample_BangUpArray;
        public PhantomSprite[] pArray_ShifterSprites;
        public AnimatingAEComposition[] pArray_ShifterAEComps;
        #endregion

        #region Animating Tilemap Data
        public AnimatingTileMap[] pAnimTileMap_MainStaticSymbols;
        public AnimatingTileMap[] pAnimTileMap_FreeStaticSymbols;
        #endregion


        #region Public AECompositions

        public AnimatingAEComposition pAEComp_BackgroundReelPlate_BGBackgroundReelPlate_AECompData;
        public AnimatingAEComposition pAEComp_BackgroundReelPlate_FGBackgroundReelPlate_AECompData;
        public AnimatingAEComposition pAEComp_CongratsFreeGames_CongratsFreeGamesIdle_AECompData;
        public AnimatingAEComposition pAEComp_CongratsFreeGames_CongratsFreeGamesOutro_AECompData;
        public AnimatingAEComposition pAEComp_CongratsFreeGames_CongratsFreeGames_AECompData;
        public AnimatingAEComposition pAEComp_HelpPages_HelpPage01_AECompData;
        public AnimatingAEComposition pAEComp_HelpPages_HelpPage02_AECompData;
        public AnimatingAEComposition pAEComp_HelpPages_HelpPage03_AECompData;
        public AnimatingAEComposition pAEComp_HelpPages_HelpPage04_AECompData;
        public AnimatingAEComposition pAEComp_HelpPages_HelpPage05_AECompData;
        public AnimatingAEComposition pAEComp_HelpPages_HelpPage06_AECompData;
        public AnimatingAEComposition pAEComp_MoreFreeGames_MoreFreeGames_AECompData;
        public AnimatingAEComposition pAEComp_OverSizedSymbolOne_OverSizedSymbolOne_AECompData;
        public AnimatingAEComposition pAEComp_OverSizedSymbolOne_OverSizedSymbolTwo_AECompData;
        public AnimatingAEComposition pAEComp_RoyalHits_SymbolE_AECompData;
        public AnimatingAEComposition pAEComp_RoyalHits_SymbolF_AECompData;
        public AnimatingAEComposition pAEComp_RoyalHits_SymbolG_AECompData;
        public AnimatingAEComposition pAEComp_RoyalHits_SymbolH_AECompData;
        public AnimatingAEComposition pAEComp_RoyalHits_SymbolI_AECompData;
        public AnimatingAEComposition pAEComp_SymbolHits_SymbolAHit_AECompData;
        public AnimatingAEComposition pAEComp_SymbolHits_SymbolBHit_AECompData;
        public AnimatingAEComposition pAEComp_SymbolHits_SymbolCHit_AECompData;
        public AnimatingAEComposition pAEComp_SymbolHits_SymbolDHit_AECompData;
        public AnimatingAEComposition pAEComp_SymbolHits_SymbolWildHit_AECompData;
        public AnimatingAEComposition pAEComp_SymbolScatterAnim_TransmissionShiftDownOuttro_AECompData;
        public AnimatingAEComposition pAEComp_SymbolScatterAnim_TransmissionShiftDown_AECompData;
        public AnimatingAEComposition pAEComp_SymbolScatterAnim_TransmissionShiftLeftOuttro_AECompData;
        public AnimatingAEComposition pAEComp_SymbolScatterAnim_TransmissionShiftLeft_AECompData;
        public AnimatingAEComposition pAEComp_SymbolScatterAnim_TransmissionShiftRightOuttro_AECompData;
        public AnimatingAEComposition pAEComp_SymbolScatterAnim_TransmissionShiftRight_AECompData;
        public AnimatingAEComposition pAEComp_SymbolScatterAnim_TransmissionShiftUp_AECompData;
        public AnimatingAEComposition pAEComp_TallyScreen_TallyScreen_AECompData;
        public AnimatingAEComposition pAEComp_Transitions_TransLeft_AECompData;
        public AnimatingAEComposition pAEComp_Transitions_TransRight_AECompData;
        public AnimatingAEComposition pAEComp_WinCelebrate_BigWin_AECompData;
        public AnimatingAEComposition pAEComp_WinCelebrate_HugeWin_AECompData;
        #endregion

        #region Public Particle Systems

        public NewPhantomParticleSystem pParticle_BonusHit;
        public NewPhantomParticleSystem pParticle_SmokeTwo;
        public NewPhantomParticleSystem pParticle_SmokeTwoOfTwo;
        public NewPhantomParticleSystem pParticle_SmokeOneOfOne;
        public NewPhantomParticleSystem pParticle_SmokeOne;
        public NewPhantomParticleSystem pParticle_Weld;
        public NewPhantomParticleSystem pParticle_WeldTwo;
        public NewPhantomParticleSystem pParticle_TallyDust;
        public NewPhantomParticleSystem pParticle_Sparkle;
        public NewPhantomParticleSystem pParticle_SmokeTrailOne;
        public NewPhantomParticleSystem pParticle_SmokeTrailTwo;
        #endregion

        #region Public Fonts

        public PhantomFont pFont_TallyFont;

        #endregion

        #region Public Audio

        public PhantomSample pSample_RW_BG_Ant1;
        public PhantomSample pSample_RW_BG_Ant2;
        public PhantomSample pSample_RW_BG_Ant3;
        public PhantomSample pSample_RW_BG_BlockOut;
        public PhantomSample pSample_RW_BG_HugeWin;
        public PhantomSample pSample_RW_BG_PreCog;
        public PhantomSample pSample_RW_BG_SnapRack;
        public PhantomSample pSample_RW_BG_WildCar1;
        public PhantomSample pSample_RW_BG_WildCar2;
        public PhantomSample pSample_RW_FG_CreditStop;
        public PhantomSample pSample_RW_FG_CreditSync;
        public PhantomSample pSample_RW_FG_Loop;
        public PhantomSample pSample_RW_FG_ReTrigger;
        public PhantomSample pSample_RW_FG_TouchToStart;
        public PhantomSample pSample_RW_FG_TransOut;
        public PhantomSample pSample_RW_FG_TransToWait;
        public PhantomSample pSample_RW_FG_WaitLoop;
        public PhantomSample pSample_Set3_AlarmBell;
        public PhantomSample pSample_Set3_BG_ReelStop;

        public PhantomSample pSample_SPM_CR_1;
        public PhantomSample pSample_SPM_CR_2;
        public PhantomSample pSample_SPM_CR_3;
        public PhantomSample pSample_SPM_CR_4;
        public PhantomSample pSample_SPM_CR_5;
        public PhantomSample pSample_RW_GameIntro;
        public PhantomSample pSample_RW_SpecialBangup;
        #endregion

        #region Public Loaders
        public CoordLoader pCoordLoader_RebelWild;
        public MathLoader pMathLoader_RebelWild;
        #endregion
        #region Constructors

        public RebelWildAssetMap(Atlas atlas)
            : base(atlas)
        {
        }

        #endregion

        protected override void InitAssetConfigs()
        {
            base.InitAssetConfigs();

            AssetConfig assetConfig = new AssetConfig("RebelWild.unity3d");

            AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Alpha", 1);
            AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "NonAlpha", 3);

            assetConfig.AddFileToLoad(new JsonAssetData("Font1"));

            assetConfig.AddFileToLoad(new WrappedAssetData("ButtonHit",
               typeof(NewPhantomParticleSystem)));

            assetConfig.AddFileToLoad(new WrappedAssetData("SmokeTwo",
               typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("SmokeOne",
               typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("Weld",
               typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("WeldTwo",
               typeof(NewPhantomParticleSystem)));

            assetConfig.AddFileToLoad(new WrappedAssetData("TallyDust",
                typeof(NewPhantomParticleSystem)));


            assetConfig.AddFileToLoad(new WrappedAssetData("BillboardSparkles",
                typeof(NewPhantomParticleSystem)));


            assetConfig.AddFileToLoad(new WrappedAssetData("SmokeLeftCar",
                typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("SmokeRightCar",
                typeof(NewPhantomParticleSystem)));


            #region Animating AE Compositions

            assetConfig.AddFileToLoad(new WrappedAssetData("BackgroundReelPlate_BGBackgroundReelPlate_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("BackgroundReelPlate_FGBackgroundReelPlate_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("CongratsFreeGames_CongratsFreeGamesIdle_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("CongratsFreeGames_CongratsFreeGamesOutro_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("CongratsFreeGames_CongratsFreeGames_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));

            assetConfig.AddFileToLoad(new WrappedAssetData("HelpPages_HelpPage01_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));

            assetConfig.AddFileToLoad(new WrappedAssetData("HelpPages_HelpPage02_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));

            assetConfig.AddFileToLoad(new WrappedAssetData("HelpPages_HelpPage03_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));

            assetConfig.AddFileToLoad(new WrappedAssetData("HelpPages_HelpPage04_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));

            assetConfig.AddFileToLoad(new WrappedAssetData("HelpPages_HelpPage05_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));

            assetConfig.AddFileToLoad(new WrappedAssetData("HelpPages_HelpPage06_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));

            assetConfig.AddFileToLoad(new WrappedAssetData("MoreFreeGames_MoreFreeGames_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("OverSizedSymbolOne_OverSizedSymbolOne_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("OverSizedSymbolOne_OverSizedSymbolTwo_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("RoyalHits_SymbolE_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("RoyalHits_SymbolF_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("RoyalHits_SymbolG_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("RoyalHits_SymbolH_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("RoyalHits_SymbolI_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolHits_SymbolAHit_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolHits_SymbolBHit_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolHits_SymbolCHit_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolHits_SymbolDHit_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolHits_SymbolWildHit_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolScatterAnim_TransmissionShiftDownOuttro_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolScatterAnim_TransmissionShiftDown_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolScatterAnim_TransmissionShiftLeftOuttro_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolScatterAnim_TransmissionShiftLeft_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolScatterAnim_TransmissionShiftRightOuttro_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolScatterAnim_TransmissionShiftRight_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("SymbolScatterAnim_TransmissionShiftUp_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("TallyScreen_TallyScreen_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Transitions_TransLeft_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Transitions_TransRight_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("WinCelebrate_BigWin_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("WinCelebrate_HugeWin_AECompData",
                typeof(AnimatingAEComposition), viewWidth, viewHeight));
            #endregion


            #region Audio
            assetConfig.AddFileToLoad(new AssetData("SND_RW_BG_Ant1", "RW_BG_Ant1", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_BG_Ant2", "RW_BG_Ant2", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_BG_Ant3", "RW_BG_Ant3", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_BG_BlockOut", "RW_BG_BlockOut", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_BG_HugeWin", "RW_BG_HugeWin", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_BG_PreCog", "RW_BG_PreCog", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_BG_SnapRack", "RW_BG_SnapRack", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_BG_WildCar1", "RW_BG_WildCar1", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_BG_WildCar2", "RW_BG_WildCar2", AssetType.Audio));

            assetConfig.AddFileToLoad(new AssetData("SND_RW_FG_CreditStop", "RW_FG_CreditStop", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_FG_CreditSync", "RW_FG_CreditSync", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_FG_Loop", "RW_FG_Loop", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_FG_ReTrigger", "RW_FG_ReTrigger", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_FG_TouchToStart", "RW_FG_TouchToStart", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_FG_TransOut", "RW_FG_TransOut", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_FG_TransToWait", "RW_FG_TransToWait", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_FG_WaitLoop", "RW_FG_WaitLoop", AssetType.Audio));

            assetConfig.AddFileToLoad(new AssetData("SND_Set3_AlarmBell", "Set3_AlarmBell", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_Set3_BG_ReelStop1-4", "Set3_BG_ReelStop1-4", AssetType.Audio));

            assetConfig.AddFileToLoad(new AssetData("SND_SPM_CR_1", "SPM_CR_1", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_SPM_CR_2", "SPM_CR_2", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_SPM_CR_3", "SPM_CR_3", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_SPM_CR_4", "SPM_CR_4", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_SPM_CR_5", "SPM_CR_5", AssetType.Audio));
            
            assetConfig.AddFileToLoad(new AssetData("SND_RW_GameIntro", "RW_GameIntro", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_RW_HighWinRack", "RW_HighWinRack", AssetType.Audio));
            #endregion

            assetConfig.AddFileToLoad(new AssetData("RebelWildScreenCoords", AssetType.Text));
            assetConfig.AddFileToLoad(new AssetData("RebelWild96", AssetType.Text));
            assetConfig.AddFileToLoad(new AssetData("RebelWildPaylineData", AssetType.Text));
            
            assetConfigs.Add(assetConfig);
        }



        #region Loading and Initializing Assets

        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            string[] pSymbolABits = new string[] {"SymbolA"};
            string[] pSymbolBBits = new string[] {"SymbolB"};
            string[] pSymbolCBits = new string[] {"SymbolC"};
            string[] pSymbolDBits = new string[] { "SymbolD" };
            string[] pSymbolEBits = new string[] { "SymbolE" };
            string[] pSymbolFBits = new string[] { "SymbolF" };
            string[] pSymbolGBits = new string[] { "SymbolG" };
            string[] pSymbolHBits = new string[] { "SymbolH" };
            string[] pSymbolIBits = new string[] { "SymbolI" };
            string[] pSymbolWildBits = new string[] { "SymbolWild" };

            // Make AnimatingTileMap's here and store them in the array instead of the 
            // helper function call in the InitializeReels function.

            pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[11];
            pAnimTileMap_FreeStaticSymbols = new AnimatingTileMap[11];


            pAnimTileMap_MainStaticSymbols[0] = new AnimatingTileMap(GetPhantomTileMap(pSymbolWildBits),null, 0, 0, 0, 16.0f); 
            pAnimTileMap_MainStaticSymbols[1] = new AnimatingTileMap(GetPhantomTileMap(pSymbolABits), null, 0, 0, 0, 16.0f);
            pAnimTileMap_MainStaticSymbols[2] = new AnimatingTileMap(GetPhantomTileMap(pSymbolBBits), null, 0, 0, 0, 16.0f);
            pAnimTileMap_MainStaticSymbols[3] = new AnimatingTileMap(GetPhantomTileMap(pSymbolCBits), null, 0, 0, 0, 16.0f);
            pAnimTileMap_MainStaticSymbols[4] = new AnimatingTileMap(GetPhantomTileMap(pSymbolDBits), null, 0, 0, 0, 16.0f);
            pAnimTileMap_MainStaticSymbols[5] = new AnimatingTileMap(GetPhantomTileMap(pSymbolEBits), null, 0, 0, 0, 16.0f);
            pAnimTileMap_MainStaticSymbols[6] = new AnimatingTileMap(GetPhantomTileMap(pSymbolFBits), null, 0, 0, 0, 16.0f);
            pAnimTileMap_MainStaticSymbols[7] = new AnimatingTileMap(GetPhantomTileMap(pSymbolGBits), null, 0, 0, 0, 16.0f);
            pAnimTileMap_MainStaticSymbols[8] = new AnimatingTileMap(GetPhantomTileMap(pSymbolHBits), null, 0, 0, 0, 16.0f);
            pAnimTileMap_MainStaticSymbols[9] = new AnimatingTileMap(GetPhantomTileMap(pSymbolIBits), null, 0, 0, 0, 16.0f);
            pAnimTileMap_MainStaticSymbols[10] = GetAeComposition("SymbolScatterAnim_TransmissionShiftUp_AECompData");

            pAEComp_BackgroundReelPlate_BGBackgroundReelPlate_AECompData =
                GetAeComposition("BackgroundReelPlate_BGBackgroundReelPlate_AECompData");
            pAEComp_BackgroundReelPlate_FGBackgroundReelPlate_AECompData =
                GetAeComposition("BackgroundReelPlate_FGBackgroundReelPlate_AECompData");
            pAEComp_CongratsFreeGames_CongratsFreeGamesIdle_AECompData =
                GetAeComposition("CongratsFreeGames_CongratsFreeGamesIdle_AECompData");
            pAEComp_CongratsFreeGames_CongratsFreeGamesOutro_AECompData =
                GetAeComposition("CongratsFreeGames_CongratsFreeGamesOutro_AECompData");
            pAEComp_CongratsFreeGames_CongratsFreeGames_AECompData =
                GetAeComposition("CongratsFreeGames_CongratsFreeGames_AECompData");

            pAEComp_HelpPages_HelpPage01_AECompData =
                GetAeComposition("HelpPages_HelpPage01_AECompData");

            pAEComp_HelpPages_HelpPage02_AECompData =
                GetAeComposition("HelpPages_HelpPage02_AECompData");

            pAEComp_HelpPages_HelpPage03_AECompData =
                GetAeComposition("HelpPages_HelpPage03_AECompData");

            pAEComp_HelpPages_HelpPage04_AECompData =
                GetAeComposition("HelpPages_HelpPage04_AECompData");

            pAEComp_HelpPages_HelpPage05_AECompData =
                GetAeComposition("HelpPages_HelpPage05_AECompData");

            pAEComp_HelpPages_HelpPage06_AECompData =
                GetAeComposition("HelpPages_HelpPage06_AECompData");

            pAEComp_MoreFreeGames_MoreFreeGames_AECompData =
                GetAeComposition("MoreFreeGames_MoreFreeGames_AECompData");
            pAEComp_OverSizedSymbolOne_OverSizedSymbolOne_AECompData =
                GetAeComposition("OverSizedSymbolOne_OverSizedSymbolOne_AECompData");
            pAEComp_OverSizedSymbolOne_OverSizedSymbolTwo_AECompData =
                GetAeComposition("OverSizedSymbolOne_OverSizedSymbolTwo_AECompData");
            pAEComp_RoyalHits_SymbolE_AECompData =
                GetAeComposition("RoyalHits_SymbolE_AECompData");
            pAEComp_RoyalHits_SymbolF_AECompData =
                GetAeComposition("RoyalHits_SymbolF_AECompData");
            pAEComp_RoyalHits_SymbolG_AECompData =
                GetAeComposition("RoyalHits_SymbolG_AECompData");
            pAEComp_RoyalHits_SymbolH_AECompData =
                GetAeComposition("RoyalHits_SymbolH_AECompData");
            pAEComp_RoyalHits_SymbolI_AECompData =
                GetAeComposition("RoyalHits_SymbolI_AECompData");
            pAEComp_SymbolHits_SymbolAHit_AECompData =
                GetAeComposition("SymbolHits_SymbolAHit_AECompData");
            pAEComp_SymbolHits_SymbolBHit_AECompData =
                GetAeComposition("SymbolHits_SymbolBHit_AECompData");
            pAEComp_SymbolHits_SymbolCHit_AECompData =
                GetAeComposition("SymbolHits_SymbolCHit_AECompData");
            pAEComp_SymbolHits_SymbolDHit_AECompData =
                GetAeComposition("SymbolHits_SymbolDHit_AECompData");
            pAEComp_SymbolHits_SymbolWildHit_AECompData =
                GetAeComposition("SymbolHits_SymbolWildHit_AECompData");
            pAEComp_SymbolScatterAnim_TransmissionShiftDownOuttro_AECompData =
                GetAeComposition("SymbolScatterAnim_TransmissionShiftDownOuttro_AECompData");
            pAEComp_SymbolScatterAnim_TransmissionShiftDown_AECompData =
                GetAeComposition("SymbolScatterAnim_TransmissionShiftDown_AECompData");
            pAEComp_SymbolScatterAnim_TransmissionShiftLeftOuttro_AECompData =
                GetAeComposition("SymbolScatterAnim_TransmissionShiftLeftOuttro_AECompData");
            pAEComp_SymbolScatterAnim_TransmissionShiftLeft_AECompData =
                GetAeComposition("SymbolScatterAnim_TransmissionShiftLeft_AECompData");
            pAEComp_SymbolScatterAnim_TransmissionShiftRightOuttro_AECompData =
                GetAeComposition("SymbolScatterAnim_TransmissionShiftRightOuttro_AECompData");
            pAEComp_SymbolScatterAnim_TransmissionShiftRight_AECompData =
                GetAeComposition("SymbolScatterAnim_TransmissionShiftRight_AECompData");
            pAEComp_SymbolScatterAnim_TransmissionShiftUp_AECompData =
                GetAeComposition("SymbolScatterAnim_TransmissionShiftUp_AECompData");
            pAEComp_TallyScreen_TallyScreen_AECompData =
                GetAeComposition("TallyScreen_TallyScreen_AECompData");
            pAEComp_Transitions_TransLeft_AECompData =
                GetAeComposition("Transitions_TransLeft_AECompData");
            pAEComp_Transitions_TransRight_AECompData =
                GetAeComposition("Transitions_TransRight_AECompData");
            pAEComp_WinCelebrate_BigWin_AECompData =
                GetAeComposition("WinCelebrate_BigWin_AECompData");
            pAEComp_WinCelebrate_HugeWin_AECompData =
                GetAeComposition("WinCelebrate_HugeWin_AECompData");
            #region PhantomFonts

            pFont_TallyFont = GetPhantomFont("Font1", "TallyFont_");

            #endregion


            #region Audio
            pSample_RW_BG_Ant1 = GetPhantomSample("SND_RW_BG_Ant1");
            pSample_RW_BG_Ant2 = GetPhantomSample("SND_RW_BG_Ant2");
            pSample_RW_BG_Ant3 = GetPhantomSample("SND_RW_BG_Ant3");
            pSample_RW_BG_BlockOut = GetPhantomSample("SND_RW_BG_BlockOut");
            pSample_RW_BG_HugeWin = GetPhantomSample("SND_RW_BG_HugeWin");
            pSample_RW_BG_PreCog = GetPhantomSample("SND_RW_BG_PreCog");
            pSample_RW_BG_SnapRack = GetPhantomSample("SND_RW_BG_SnapRack");
            pSample_RW_BG_WildCar1 = GetPhantomSample("SND_RW_BG_WildCar1");
            pSample_RW_BG_WildCar2 = GetPhantomSample("SND_RW_BG_WildCar2");

            pSample_RW_FG_CreditStop = GetPhantomSample("SND_RW_FG_CreditStop");
            pSample_RW_FG_CreditSync = GetPhantomSample("SND_RW_FG_CreditSync");
            pSample_RW_FG_Loop = GetPhantomSample("SND_RW_FG_Loop");
            pSample_RW_FG_ReTrigger = GetPhantomSample("SND_RW_FG_ReTrigger");
            pSample_RW_FG_TouchToStart = GetPhantomSample("SND_RW_FG_TouchToStart");
            pSample_RW_FG_TransOut = GetPhantomSample("SND_RW_FG_TransOut");
            pSample_RW_FG_TransToWait = GetPhantomSample("SND_RW_FG_TransToWait");
            pSample_RW_FG_WaitLoop = GetPhantomSample("SND_RW_FG_WaitLoop");
            pSample_Set3_AlarmBell = GetPhantomSample("SND_Set3_AlarmBell");
            pSample_Set3_BG_ReelStop = GetPhantomSample("SND_Set3_BG_ReelStop1-4");

            pSample_SPM_CR_1 = GetPhantomSample("SND_SPM_CR_1");
            pSample_SPM_CR_2 = GetPhantomSample("SND_SPM_CR_2");
            pSample_SPM_CR_3 = GetPhantomSample("SND_SPM_CR_3");
            pSample_SPM_CR_4 = GetPhantomSample("SND_SPM_CR_4");
            pSample_SPM_CR_5 = GetPhantomSample("SND_SPM_CR_5");
            pSample_RW_GameIntro = GetPhantomSample("SND_RW_GameIntro");
            pSample_RW_SpecialBangup = GetPhantomSample("SND_RW_HighWinRack");
            #endregion

            pSprite_FreeInfo = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("BonusReelsInfoText"), new PhantomPoint(), 1.0f);
            pSprite_MainInfo = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ThreeTriggersInfoText"), new PhantomPoint(), 1.0f);


            pSample_BangUpArray = new PhantomSample[5];
            pSample_BangUpArray[0] = this.pSample_SPM_CR_1;
            pSample_BangUpArray[1] = this.pSample_SPM_CR_2;
            pSample_BangUpArray[2] = this.pSample_SPM_CR_3;
            pSample_BangUpArray[3] = this.pSample_SPM_CR_4;
            pSample_BangUpArray[4] = this.pSample_SPM_CR_5;

            pCoordLoader_RebelWild = GetCoordLoader("RebelWildScreenCoords");
            pMathLoader_RebelWild = GetMathLoader("RebelWild96", false, false);

            this.pAECompArray_PayCharts = new AnimatingAEComposition[6];

            pAECompArray_PayCharts[0] = this.pAEComp_HelpPages_HelpPage01_AECompData;
            pAECompArray_PayCharts[1] = this.pAEComp_HelpPages_HelpPage02_AECompData;
            pAECompArray_PayCharts[2] = this.pAEComp_HelpPages_HelpPage03_AECompData;
            pAECompArray_PayCharts[3] = this.pAEComp_HelpPages_HelpPage04_AECompData;
            pAECompArray_PayCharts[4] = this.pAEComp_HelpPages_HelpPage05_AECompData;
            pAECompArray_PayCharts[5] = this.pAEComp_HelpPages_HelpPage06_AECompData;



            #region Replacing Layers of AECompositions with our Particle Systems

            pParticle_BonusHit = GetNewParticleSystem("ButtonHit");
            pParticle_SmokeOne = GetNewParticleSystem("SmokeOne");
            pParticle_Weld = GetNewParticleSystem("Weld");
            pParticle_WeldTwo = GetNewParticleSystem("WeldTwo");
            pParticle_SmokeTwo = GetNewParticleSystem("SmokeTwo");
            pParticle_TallyDust = GetNewParticleSystem("TallyDust");
            pParticle_Sparkle = GetNewParticleSystem("BillboardSparkles");
            pParticle_SmokeTrailOne = GetNewParticleSystem("SmokeLeftCar");
            pParticle_SmokeTrailTwo = GetNewParticleSystem("SmokeRightCar");

            pSprite_ShifterCelebration = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_BonusHit.Clone(), new PhantomPoint(), 1.0f, true, true);
            pSprite_TransitionRightSmokeOne = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_SmokeTwo.Clone(), new PhantomPoint(), 1.0f, false, false);
            pSprite_TransitionRightSmokeTwo = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_SmokeTwo.Clone(), new PhantomPoint(), 1.0f, false, false);
            pSprite_HugeWinParticleOne = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_Weld.Clone(), new PhantomPoint(), 1.0f, true, true);
            pSprite_HugeWinParticleTwo = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_WeldTwo.Clone(), new PhantomPoint(), 1.0f, true, true);
            pSprite_MiddleReelWildParticleLeft = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_SmokeOne.Clone(), new PhantomPoint(), 1.0f, false, false);
            pSprite_MiddleReelWildParticleRight = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_SmokeOne.Clone(), new PhantomPoint(), 1.0f, false, false);
            pSprite_DustOne = PhantomSpriteFactory.CreateParticleSprite(pParticle_TallyDust.Clone(), new PhantomPoint(), 1.0f, false, false);
            pSprite_DustTwo = PhantomSpriteFactory.CreateParticleSprite(pParticle_TallyDust.Clone(), new PhantomPoint(), 1.0f, false, false);

            
            pParticle_Sparkle.SetLoopFlag(true);
            pSprite_IntroSparkle = PhantomSpriteFactory.CreateParticleSprite(pParticle_Sparkle.Clone(), new PhantomPoint(), 1.0f, true, true);
            pSprite_IdleSparkle = PhantomSpriteFactory.CreateParticleSprite(pParticle_Sparkle.Clone(), new PhantomPoint(), 1.0f, true, true);
            pSprite_ButtonHit = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_BonusHit.Clone(), new PhantomPoint(), 1.0f, true, true);
            pSprite_SmokeTrailOne = PhantomSpriteFactory.CreateParticleSprite(pParticle_SmokeTrailOne.Clone(), new PhantomPoint(), 1.0f, false, false);
            pSprite_SmokeTrailTwo = PhantomSpriteFactory.CreateParticleSprite(pParticle_SmokeTrailTwo.Clone(), new PhantomPoint(), 1.0f, false, false);

            this.pAEComp_SymbolScatterAnim_TransmissionShiftUp_AECompData.ReplaceLayerWithPhantomSprite(5, pSprite_ShifterCelebration);
            this.pAEComp_OverSizedSymbolOne_OverSizedSymbolTwo_AECompData.ReplaceLayerWithPhantomSprite(11, pSprite_MiddleReelWildParticleLeft);
            this.pAEComp_OverSizedSymbolOne_OverSizedSymbolTwo_AECompData.ReplaceLayerWithPhantomSprite(10, pSprite_MiddleReelWildParticleRight);
            this.pAEComp_WinCelebrate_HugeWin_AECompData.ReplaceLayerWithPhantomSprite(26, pSprite_HugeWinParticleOne);
            this.pAEComp_WinCelebrate_HugeWin_AECompData.ReplaceLayerWithPhantomSprite(25, pSprite_HugeWinParticleTwo);
            this.pAEComp_Transitions_TransRight_AECompData.ReplaceLayerWithPhantomSprite(1, pSprite_TransitionRightSmokeOne);
            this.pAEComp_Transitions_TransRight_AECompData.ReplaceLayerWithPhantomSprite(0, pSprite_TransitionRightSmokeTwo);
            this.pAEComp_CongratsFreeGames_CongratsFreeGames_AECompData.ReplaceLayerWithPhantomSprite(22, pSprite_DustOne);
            this.pAEComp_CongratsFreeGames_CongratsFreeGames_AECompData.ReplaceLayerWithPhantomSprite(21, pSprite_DustTwo);

            this.pAEComp_CongratsFreeGames_CongratsFreeGames_AECompData.ReplaceLayerWithPhantomSprite(20, pSprite_IntroSparkle);
            this.pAEComp_CongratsFreeGames_CongratsFreeGamesIdle_AECompData.ReplaceLayerWithPhantomSprite(22, pSprite_IdleSparkle);
            this.pAEComp_CongratsFreeGames_CongratsFreeGamesIdle_AECompData.ReplaceLayerWithPhantomSprite(7, pSprite_ButtonHit);
            this.pAEComp_CongratsFreeGames_CongratsFreeGamesOutro_AECompData.ReplaceLayerWithPhantomSprite(13, pSprite_SmokeTrailOne);
            this.pAEComp_CongratsFreeGames_CongratsFreeGamesOutro_AECompData.ReplaceLayerWithPhantomSprite(12, pSprite_SmokeTrailTwo);
            #endregion


            #region Replace Layers for multiple instances.
            this.pArray_ShifterAEComps = new AnimatingAEComposition[5];
            this.pArray_ShifterSprites = new PhantomSprite[5];
            
            for (int i = 0; i < 5; i++)
            {
                Debug.Log(i);
                this.pArray_ShifterSprites[i] = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_BonusHit.Clone(), new PhantomPoint(), 1.0f, true, true);
                this.pArray_ShifterAEComps[i] = (pAEComp_SymbolScatterAnim_TransmissionShiftUp_AECompData.Clone() as AnimatingAEComposition);
                this.pArray_ShifterAEComps[i].ReplaceLayerWithPhantomSprite(5, this.pArray_ShifterSprites[i]);
            }

            #endregion


            this.pSprite_Font = PhantomSpriteFactory.CreateFontSprite(pFont_TallyFont, new PhantomPoint(), 1.0f, string.Empty, 1.0f);
            this.pSprite_Font.SetFadeLevel(0.0f);
        }

        #endregion

        #region Public Data Retrieval Functions

        public PhantomSprite[] GetReelFrames()
        {
            PhantomSprite[] pReturn = new PhantomSprite[5];

            for(int i = 0; i < pReturn.Length; i++)
            {
                pReturn[i] = PhantomSpriteFactory.CreateTextureSprite(
                    new PhantomTexture(null), 
                    this.pCoordLoader_RebelWild.GetMidPoint(7 + i), 
                    1.0f);
            }
            return pReturn;
        }

        public PhantomSprite GetReelPlateSprite()
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(
                this.pAEComp_BackgroundReelPlate_BGBackgroundReelPlate_AECompData,
                new PhantomPoint(0.5f, 0.5f),
                1.0f);
        }

        public PhantomSprite GetFreeSpinReelPlateSprite()
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(
                this.pAEComp_BackgroundReelPlate_FGBackgroundReelPlate_AECompData,
                new PhantomPoint(0.5f, 0.5f),
                0.0f);
        }

        public PhantomSprite GetPayChartPage(int iPage)
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAECompArray_PayCharts[iPage],
                new PhantomPoint(0.5f, 0.5f),
                1.0f);;
        }

        public PhantomSprite TallyFont()
        {
            return pSprite_Font;
        }
        #endregion
    }
}
