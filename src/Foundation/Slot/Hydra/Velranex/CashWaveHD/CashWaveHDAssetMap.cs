/*
 * Declares and loads every asset this slot game uses: textures, symbol tilemaps and their
 * per-symbol animations, After Effects composition animations, a tally font, sound samples, and
 * the math and coordinate text documents. Loading happens in two phases. InitAssetConfigs
 * registers names in a single bundle config, and InitializeAssets later fetches each name and
 * stores the result in the public fields. Names must match across the phases: each SND_ key added
 * in AddSoundsToConfig is fetched by the same key in SetupSounds. InitAssetConfigs must run first,
 * because SetupAeCompAnimations reads the composition name list that LoadAeCompTextFiles fills
 * during config.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWaveHD
{
    public class CashWaveHDAssetMap : AssetMap
    {		
//Doc Ids
        const string _DOC_MATH = "CashWave96";
        /// <summary>
        /// Key of the coordinate text document, shared the same way between registration and
        /// SetupLoaders.
        /// </summary>
        const string _DOC_COORDS = "CashWaveHD_Coords";

        // Visual - Image Assets
        public PhantomTexture pTexture_MainPlate;
        public PhantomTexture pTexture_FreePlate;
        public PhantomTexture pTexture_MainReelFrame;
        public PhantomTexture pTexture_Title;

        /// The Border around the whole game elements.
        public PhantomTexture pTexture_Frame_BG_Top;
        public PhantomTexture pTexture_Frame_BG_Bottom;
        public PhantomTexture pTexture_Frame_BG_Left;
        public PhantomTexture pTexture_Frame_BG_Right;
        public PhantomTexture pTexture_Frame_BG_TL;
        public PhantomTexture pTexture_Frame_BG_TR;
        public PhantomTexture pTexture_Frame_BG_BL;
        public PhantomTexture pTexture_Frame_BG_BR;
        public PhantomTexture pTexture_BG_Frame_SH_1382;

        /// The Border around the reels.
        public PhantomTexture pTexture_Frame_B1_Top;
        public PhantomTexture pTexture_Frame_B1_Bottom;
        public PhantomTexture pTexture_Frame_B1_Left;
        public PhantomTexture pTexture_Frame_B1_Right;
        public PhantomTexture pTexture_Frame_B1_TL;
        public PhantomTexture pTexture_Frame_B1_TR;
        public PhantomTexture pTexture_Frame_B1_BL;
        public PhantomTexture pTexture_Frame_B1_BR;
        public PhantomTexture pTexture_B1_Frame_SH_1382;

        //Free Games Intro
        public PhantomTexture pTexture_TRN_B1_In_Over_L4_FreeGameIntro_Top;
        public PhantomTexture pTexture_TRN_B1_In_Over_L4_FreeGameIntro_Bottom;

        //Free Games Outro
        public PhantomTexture pTexture_TRN_B1_Over_L3_Congrats;

        public PhantomTexture pTexture_TRN_B1_Tally_L4_RewardFrame;
        public PhantomTexture pTexture_TRN_B1_Tally_L5_RewardText;

        public PhantomTexture pTexture_TRN_XX_Over_L1_EdgeSurfer;           //edge surfer (autoplay) light that surrounds edges of screen

        public PhantomTexture pTexture_SYM_B1_Back;
        public PhantomTexture pTexture_SYM_BG_Back;

        // Animating Tilemaps
        public AnimatingTileMap pAnim_WaveAnim;

        public AnimatingTileMap pAnim_ExpandingWildOverlay;

        public AnimatingTileMap pAnim_MainBonusSymbolHitAnim;

        //Symbol Arrays
        public AnimatingTileMap[] pAnims_MainSymbols;
        public AnimatingTileMap[] pAnims_FreeSymbols;

        //AE Compositions
        string[] aeComptTextFileNames;
        /// <summary>
        /// Indexed by the AECOMP_ constants and sized to AECOMP_COUNT, for example
        /// aeCompAnims[CashWaveHDSlotEnums.AECOMP_WILD_TALL].
        /// </summary>
        public AnimatingAEComposition[] aeCompAnims;

        // Tilemaps
        public PhantomTileMap pTileMap_MainWildSymbolAnim;
        public PhantomTileMap pTileMap_MainGirlSymbolAnim;
        public PhantomTileMap pTileMap_MainBonusSymbolAnim;
        public PhantomTileMap pTileMap_FreeWildSymbolAnim;
        public PhantomTileMap pTileMap_FreeGirlSymbolAnim;
        public PhantomTileMap pTileMap_MainSymbolSet;
        public PhantomTileMap pTileMap_FreeSymbolSet;

        // Music
        public PhantomSample pSample_FSCreditStop;
        public PhantomSample pSample_FSCreditSync;
        public PhantomSample pSample_FSMusic;
        public PhantomSample pSample_CW_Outro;
        public PhantomSample pSample_CW_SlotIntro;
        public PhantomSample pSample_CW_Wait;
        public PhantomSample pSample_CW_Wave;
        public PhantomSample pSample_MERC_Ant_01;
        public PhantomSample pSample_MERC_Ant_02;
        public PhantomSample pSample_MERC_Ant_03;
        public PhantomSample pSample_MERC_Ant_SKILL;
        public PhantomSample pSample_CoinBurst;
        public PhantomSample pSample_reelspinStart;
        public PhantomSample pSample_reelstop;
        public PhantomSample pSample_WinAlarm_2SecLoop;
        public PhantomSample pSample_WoHo;
        /// <summary>
        /// Nine samples filled in SetupSounds; index 0 to 8 hold Rack_1 to Rack_9, one below the
        /// number in the name.
        /// </summary>
        public PhantomSample[] pSamples_CelebrationMusic;
        /// <summary>
        /// Ten samples filled in SetupSounds; index 0 to 9 hold S_ReelSpin_01 to S_ReelSpin_10.
        /// </summary>
        public PhantomSample[] pSamples_StoryboardMusic;

        /// <summary>
        /// Passed as the rate to every main and free symbol animation built in SetupSymbols.
        /// </summary>
        private const float _STANDARD_FRAMERATE = 16.0f;
        public const int FRAMECOUNT_WAVE = 32;
        public const int FRAMECOUNT_MAIN_BONUS_HIT = 8;



        // Major functions

        public CoordLoader coordLoader;
        public MathLoader mathLoader;

        public CashWaveHDAssetMap(Atlas atlas) : base(atlas)
        {

        }

        /// <summary>
        /// Runs the base configs first, then builds one config for the game bundle, fills it with
        /// image sets, the two text documents, the composition files and the sounds, and appends it
        /// to assetConfigs.
        /// </summary>
        protected override void InitAssetConfigs()
        {
            base.InitAssetConfigs();

            //Game-specific assets
            AssetConfig bundledAssetConfig = new AssetConfig("CashWaveHD.unity3d");
            AssetMapHelper.AddJsonFilesToAssetConfig(bundledAssetConfig, "Alpha", 2);
            AssetMapHelper.AddJsonFilesToAssetConfig(bundledAssetConfig, "NonAlpha", 3);
            AssetMapHelper.AddJsonFilesToAssetConfig(bundledAssetConfig, "Help", 2); // Help Tilemaps
            AssetMapHelper.AddJsonFilesToAssetConfig(bundledAssetConfig, "Fonts", 1); // Font Tilemaps
            
            bundledAssetConfig.AddFileToLoad(new AssetData(_DOC_MATH, AssetType.Text));
            bundledAssetConfig.AddFileToLoad(new AssetData(_DOC_COORDS, AssetType.Text));
            // Besides registering the composition files, this call also sets aeComptTextFileNames,
            // which InitializeAssets depends on.
            LoadAeCompTextFiles(bundledAssetConfig);

            AddSoundsToConfig(bundledAssetConfig);

            // The config is added only after every file has been registered on it.
            assetConfigs.Add(bundledAssetConfig);
        }

        /// <summary>
        /// The order matters: SetupTileMaps must come before SetupSymbols, because the symbol
        /// animations are built from pTileMap_MainSymbolSet and pTileMap_FreeSymbolSet, and if the
        /// order were swapped they would be built from the still-unset fields.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            SetupLoaders();
            SetupTextures();
            SetupTileMaps();
            SetupSymbols();
            SetupFonts();
            SetupSounds();
            SetupAeCompAnimations();
        }

        /// <summary>
        /// Reads the two text documents registered in InitAssetConfigs by the same key constants.
        /// </summary>
        void SetupLoaders()
        {
            mathLoader = GetMathLoader(_DOC_MATH);
            
            coordLoader = GetCoordLoader(_DOC_COORDS);
            
  
        }

        /// <summary>
        /// Each string is an image name looked up in the loaded bundle data; a name here must match
        /// an image that the config phase loaded.
        /// </summary>
        void SetupTextures()
        {
            pTexture_MainPlate = GetPhantomTextureFromJSON("PLT_XX_Back_L0_BackgroundDay");
            pTexture_FreePlate = GetPhantomTextureFromJSON("PLT_B1_Back_L1_BackgroundNight");
            pTexture_MainReelFrame = GetPhantomTextureFromJSON("PLT_XX_Reel");
            pTexture_Title = GetPhantomTextureFromJSON("FRM_XX_Back_MainTitle");

            pTexture_BG_Frame_SH_1382 = GetPhantomTextureFromJSON("PLT_BG_Back_SH1382");
            pTexture_Frame_BG_Top = GetPhantomTextureFromJSON("FRM_BG_Brdr_T");
            pTexture_Frame_BG_Bottom = GetPhantomTextureFromJSON("FRM_BG_Brdr_B");
            pTexture_Frame_BG_Left = GetPhantomTextureFromJSON("FRM_BG_Brdr_L");
            pTexture_Frame_BG_Right = GetPhantomTextureFromJSON("FRM_BG_Brdr_R");
            pTexture_Frame_BG_TL = GetPhantomTextureFromJSON("FRM_BG_Brdr_TL");
            pTexture_Frame_BG_TR = GetPhantomTextureFromJSON("FRM_BG_Brdr_TR");
            pTexture_Frame_BG_BL = GetPhantomTextureFromJSON("FRM_BG_Brdr_BL");
            pTexture_Frame_BG_BR = GetPhantomTextureFromJSON("FRM_BG_Brdr_BR");

            pTexture_B1_Frame_SH_1382 = GetPhantomTextureFromJSON("PLT_B1_Back_SH1382");
            pTexture_Frame_B1_Top = GetPhantomTextureFromJSON("FRM_B1_Brdr_T");
            pTexture_Frame_B1_Bottom = GetPhantomTextureFromJSON("FRM_B1_Brdr_B");
            pTexture_Frame_B1_Left = GetPhantomTextureFromJSON("FRM_B1_Brdr_L");
            pTexture_Frame_B1_Right = GetPhantomTextureFromJSON("FRM_B1_Brdr_R");
            pTexture_Frame_B1_TL = GetPhantomTextureFromJSON("FRM_B1_Brdr_TL");
            pTexture_Frame_B1_TR = GetPhantomTextureFromJSON("FRM_B1_Brdr_TR");
            pTexture_Frame_B1_BL = GetPhantomTextureFromJSON("FRM_B1_Brdr_BL");
            pTexture_Frame_B1_BR = GetPhantomTextureFromJSON("FRM_B1_Brdr_BR");

            //Free Games Intro
            pTexture_TRN_B1_Over_L3_Congrats = GetPhantomTextureFromJSON("TRN_B1_Over_L3_Congrats");
            pTexture_TRN_B1_In_Over_L4_FreeGameIntro_Top = GetPhantomTextureFromJSON("TRN_B1_In_Over_L4_FreeGameIntro_Top");
            pTexture_TRN_B1_In_Over_L4_FreeGameIntro_Bottom = GetPhantomTextureFromJSON("TRN_B1_In_Over_L4_FreeGameIntro_Bottom");

            //Tally Texts
            pTexture_TRN_B1_Tally_L4_RewardFrame = GetPhantomTextureFromJSON("TRN_B1_Tally_L4_RewardFrame");
            pTexture_TRN_B1_Tally_L5_RewardText = GetPhantomTextureFromJSON("TRN_B1_Tally_L5_RewardText");
            
            pTexture_TRN_XX_Over_L1_EdgeSurfer = GetPhantomTextureFromJSON("TRN_XX_Over_L1_EdgeSurfer");

            pTexture_SYM_B1_Back = GetPhantomTextureFromJSON("SYM_B1_Back");
            pTexture_SYM_BG_Back = GetPhantomTextureFromJSON("SYM_BG_Back");
        }

        /// <summary>
        /// SetupSymbols later picks tiles from these two maps by index 0 to 11, the same range as
        /// the twelve names in each array.
        /// </summary>
        void SetupTileMaps()
        {
            // Regular Tilemaps 
            // these are the symbol tilemaps for the two reel sets
            pTileMap_MainSymbolSet = GetPhantomTileMap(GetMainSymbolString());
            pTileMap_FreeSymbolSet = GetPhantomTileMap(GetFreeSymbolString());
        }

        void SetupAeCompAnimations()
        {
            // The array is sized by AECOMP_COUNT (15), and the loop reads that many names, so the
            // name list in LoadAeCompTextFiles must hold at least 15 entries; it holds exactly 15.
            aeCompAnims = new AnimatingAEComposition[CashWaveHDSlotEnums.AECOMP_COUNT];
            for(int i = 0; i < CashWaveHDSlotEnums.AECOMP_COUNT; i++)
            {
                aeCompAnims[i] = GetAeComposition(aeComptTextFileNames[i]);
            }

            // Only these two compositions are set to loop, and every other composition keeps its
            // default loop setting.
            aeCompAnims[CashWaveHDSlotEnums.AECOMP_SPIN_TO_START].SetLoopFlag(true);
            aeCompAnims[CashWaveHDSlotEnums.AECOMP_WILD_TALL].SetLoopFlag(true);
        }

        void SetupSymbols()
        {
            // Twelve matches SYMBOL_COUNT and the twelve names in each symbol name array; if the
            // symbol count changes, this literal, the loop bound and both name arrays must change
            // with it.
            pAnims_MainSymbols = new AnimatingTileMap[12];
            pAnims_FreeSymbols = new AnimatingTileMap[12];
            for( int i = 0; i < 12; ++i )
            {
                // Each animation uses tile index i from its set for all three index arguments, so
                // symbol 3 (towel) animates only tile 3 at the standard rate.
                pAnims_MainSymbols[ i ] = new AnimatingTileMap(pTileMap_MainSymbolSet, 
                                                               pTileMap_MainSymbolSet,
                                                               i, i, i, _STANDARD_FRAMERATE);
                pAnims_FreeSymbols[ i ] = new AnimatingTileMap(pTileMap_FreeSymbolSet,
                                                               pTileMap_FreeSymbolSet,
                                                               i, i, i, _STANDARD_FRAMERATE);
            }
        }

        /// <summary>
        /// Every key fetched here is registered in AddSoundsToConfig; a sound added to one method
        /// must also be added to the other.
        /// </summary>
        void SetupSounds()
        {
            pSample_CoinBurst = GetPhantomSample("SND_CoinBurst");
            pSample_FSCreditStop = GetPhantomSample("SND_CW_FGCreditStop");
            pSample_FSCreditSync = GetPhantomSample("SND_CW_FGCreditSync");
            // The field name and the key differ here; what has to match the config entry is the
            // key.
            pSample_FSMusic = GetPhantomSample("SND_CW_JerkLoop");
            pSample_CW_Outro = GetPhantomSample("SND_CW_Outro");
            pSample_CW_SlotIntro = GetPhantomSample("SND_CW_SLOT_INTRO");
            pSample_CW_Wait = GetPhantomSample("SND_CW_Wait");
            pSample_CW_Wave = GetPhantomSample("SND_CW_Wave");
            pSample_MERC_Ant_01 = GetPhantomSample("SND_MERC_Ant_01");
            pSample_MERC_Ant_02 = GetPhantomSample("SND_MERC_Ant_02");
            pSample_MERC_Ant_03 = GetPhantomSample("SND_MERC_Ant_03");
            pSample_MERC_Ant_SKILL = GetPhantomSample("SND_MERC_Ant_SKILL");
            pSample_reelspinStart = GetPhantomSample("SND_reelspinStart");
            pSample_reelstop = GetPhantomSample("SND_reelstop");
            pSample_WinAlarm_2SecLoop = GetPhantomSample("SND_WinAlarm_2SecLoop");
            pSample_WoHo = GetPhantomSample("SND_WoHo");

            pSamples_StoryboardMusic = new PhantomSample[10];
            pSamples_StoryboardMusic[0] = GetPhantomSample("SND_S_ReelSpin_01");
            pSamples_StoryboardMusic[1] = GetPhantomSample("SND_S_ReelSpin_02");
            pSamples_StoryboardMusic[2] = GetPhantomSample("SND_S_ReelSpin_03");
            pSamples_StoryboardMusic[3] = GetPhantomSample("SND_S_ReelSpin_04");
            pSamples_StoryboardMusic[4] = GetPhantomSample("SND_S_ReelSpin_05");
            pSamples_StoryboardMusic[5] = GetPhantomSample("SND_S_ReelSpin_06");
            pSamples_StoryboardMusic[6] = GetPhantomSample("SND_S_ReelSpin_07");
            pSamples_StoryboardMusic[7] = GetPhantomSample("SND_S_ReelSpin_08");
            pSamples_StoryboardMusic[8] = GetPhantomSample("SND_S_ReelSpin_09");
            pSamples_StoryboardMusic[9] = GetPhantomSample("SND_S_ReelSpin_10");

            pSamples_CelebrationMusic = new PhantomSample[9];
            pSamples_CelebrationMusic[0] = GetPhantomSample("SND_Rack_1");
            pSamples_CelebrationMusic[1] = GetPhantomSample("SND_Rack_2");
            pSamples_CelebrationMusic[2] = GetPhantomSample("SND_Rack_3");
            pSamples_CelebrationMusic[3] = GetPhantomSample("SND_Rack_4");
            pSamples_CelebrationMusic[4] = GetPhantomSample("SND_Rack_5");
            pSamples_CelebrationMusic[5] = GetPhantomSample("SND_Rack_6");
            pSamples_CelebrationMusic[6] = GetPhantomSample("SND_Rack_7");
            pSamples_CelebrationMusic[7] = GetPhantomSample("SND_Rack_8");
            pSamples_CelebrationMusic[8] = GetPhantomSample("SND_Rack_9");
        }

        /// <summary>
        /// Set by SetupFonts from the font sets registered during config.
        /// </summary>
        public PhantomFont pFont_Tally;

        void SetupFonts()
        {
            pFont_Tally = GetPhantomFont("Fonts1", "TallyFont_");
        }

        /// <summary>
        /// The first argument of each entry is the key that SetupSounds later passes to
        /// GetPhantomSample, so those keys must stay identical across both methods.
        /// </summary>
        void AddSoundsToConfig(AssetConfig assetConfigFromBundle)
        {
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CoinBurst", "CoinBurst", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CW_FGCreditStop", "CW_FGCreditStop", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CW_FGCreditSync", "CW_FGCreditSync", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CW_JerkLoop", "CW_JerkLoop", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CW_Outro", "CW_Outro", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CW_SLOT_INTRO", "CW_SLOT_INTRO", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CW_Wait", "CW_Wait", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CW_Wave", "CW_Wave", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_MERC_Ant_01", "MERC_Ant_01", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_MERC_Ant_02", "MERC_Ant_02", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_MERC_Ant_03", "MERC_Ant_03", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_MERC_Ant_SKILL", "MERC_Ant_SKILL", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Rack_1", "Rack_1", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Rack_2", "Rack_2", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Rack_3", "Rack_3", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Rack_4", "Rack_4", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Rack_5", "Rack_5", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Rack_6", "Rack_6", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Rack_7", "Rack_7", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Rack_8", "Rack_8", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Rack_9", "Rack_9", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_reelspinStart", "reelspinStart", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_reelstop", "reelstop", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_01", "S_ReelSpin_01", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_02", "S_ReelSpin_02", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_03", "S_ReelSpin_03", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_04", "S_ReelSpin_04", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_05", "S_ReelSpin_05", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_06", "S_ReelSpin_06", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_07", "S_ReelSpin_07", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_08", "S_ReelSpin_08", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_09", "S_ReelSpin_09", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_S_ReelSpin_10", "S_ReelSpin_10", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_WinAlarm_2SecLoop", "WinAlarm_2SecLoop", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_WoHo", "WoHo", AssetType.Audio));
        }

        /// <summary>
        /// Builds a name array from assetName plus an underscore and size, turns it into one
        /// tilemap, and animates frames 0 through size minus 1; for example, size 8 gives frames 0
        /// to 7.
        /// </summary>
        AnimatingTileMap SetupAnimatingTileMap(string assetName, int size, float animSpeed)
        {
            string[] assetString = AssetMapHelper.CreateStringArrayForAsset(assetName + "_", size);
            PhantomTileMap theTileMap = GetPhantomTileMap(assetString);

            return new AnimatingTileMap(theTileMap, 0, size - 1, animSpeed);
        }

        /// <summary>
        /// Same name building as SetupAnimatingTileMap, but returns the tilemap without wrapping it
        /// in an animation.
        /// </summary>
        PhantomTileMap SetupPhantomTileMap(string assetName, int size)
        {
            string[] assetString = AssetMapHelper.CreateStringArrayForAsset(assetName + "_", size);
            PhantomTileMap theTileMap = GetPhantomTileMap(assetString);

            return theTileMap;
        }
        
        /// <summary>
        /// Order must follow the SYMBOL_ constants: index 0 "SYM_BG_Wild" is SYMBOL_WILD, and index
        /// 11 "SYM_BG_FreeGames" is SYMBOL_BONUS.
        /// </summary>
        string[] GetMainSymbolString()
        {
            return new string[] {
                "SYM_BG_Wild",
                "SYM_BG_Blonde",
                "SYM_BG_Van",
                "SYM_BG_Towel",
                "SYM_BG_Sandals",
                "SYM_BG_A",
                "SYM_BG_K",
                "SYM_BG_Q",
                "SYM_BG_J",
                "SYM_BG_Ten",
                "SYM_BG_Nine",
                "SYM_BG_FreeGames"
            };
        }

        /// <summary>
        /// Same order as the main set; only the wild (index 0) and the bonus (index 11) reuse the
        /// main set's SYM_BG images, and the other ten names use SYM_B1 images.
        /// </summary>
        string[] GetFreeSymbolString()
        {
            return new string[] { 
            /*WILD*/  "SYM_BG_Wild",
            /*GIRL*/      "SYM_B1_Blonde",
            /*BUS*/       "SYM_B1_Van",
            /*TOWEL*/       "SYM_B1_Towel",
            /*SANDALS*/       "SYM_B1_Sandals",
            /*A*/       "SYM_B1_A",
            /*K*/       "SYM_B1_K",
            /*Q*/       "SYM_B1_Q",
            /*J*/       "SYM_B1_J",
            /*T*/       "SYM_B1_Ten",
            /*9*/       "SYM_B1_Nine",
            /*BONUS*/       "SYM_BG_FreeGames"
            };
        }

        /// <summary>
        /// Sets aeComptTextFileNames as well as registering the files; the position of each name is
        /// its AECOMP_ index, so index 2, "SpinToStartAECompData", is AECOMP_SPIN_TO_START, which
        /// SetupAeCompAnimations sets to loop.
        /// </summary>
        public void LoadAeCompTextFiles(AssetConfig assetConfigFromBundle)
        {
            aeComptTextFileNames = new string[] {
                "CashWave-5ofaKindAECompData",
                "CashWave-WildTallAECompData",
                "SpinToStartAECompData",
                "Transitions-Wave2RightAECompData",
                "Transitions-Wave2LeftAECompData",
                "CashWave-SYM-FreeGames-AECompData",
                "CashWave-SYM-FreeGames-Hit-AECompData",
                "CashWave-WildYellowAECompData",
                "SYM_BG_BlondeYellowAECompData",
                "SYM_B1_BlondePurpleAECompData",
                "HelpAE_Help_01_AECompData",
                "HelpAE_Help_02_AECompData",
                "HelpAE_Help_03_AECompData",
                "HelpAE_Help_04_AECompData",
                "HelpAE_Help_05_AECompData"
            };

            foreach( string textName in aeComptTextFileNames)
            {
                // Each composition is registered with the view width and height in effect when the
                // config is built.
                assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(textName, typeof(AnimatingAEComposition), viewWidth, viewHeight)); //this is just the text file of the AE Comp
            }
        }
    }
}
