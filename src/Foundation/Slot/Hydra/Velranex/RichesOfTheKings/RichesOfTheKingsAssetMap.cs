/*
 * Loads and wires up every visual and audio asset for the Riches Of The Kings slot game, then
 * builds ready-to-use sprites from them. InitAssetConfigs registers each bundle file by name in
 * one AssetConfig, and InitializeAssets later fetches those same names into the public and private
 * fields, so a name must match in both places. The sprite builders afterwards read those fields,
 * usually cloning a stored composition or particle system as a template, which means
 * InitializeAssets must have run first. Every sample fetched here, including those in
 * InitializeAssets, passes through the GetPhantomSample override.
 */
using System.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings
{
    /// <summary>
    /// Asset registry and sprite factory for this game; the base AssetMap drives the two Init
    /// steps, and game code then reads the fields and calls the Create and Get methods.
    /// </summary>
    public class RichesOfTheKingsAssetMap : AssetMap
    {
        /// <summary>
        /// The name marks this as a frames-per-second rate; 16 is passed as the last argument to
        /// every AnimatingTileMap built in this class, including the blank entries and the two wild
        /// builders.
        /// </summary>
        private const float fStandard_Anim_FPS = 16;

        // Animating TileMap Arrays
        public AnimatingTileMap[]       pAnimTileMap_MainStaticSymbols;
        /// <summary>
        /// Both symbol arrays are created with 12 slots in InitializeAssets and filled by casting
        /// VelranexAssetIndex values, so the enum's values must fall within 0 to 11.
        /// </summary>
        public AnimatingTileMap[]       pAnimTileMap_FreeStaticSymbols;

        // Texture

        public PhantomTexture           pTexture_PickBonusSymTxt;
        /// <summary>
        /// Texture fields are looked up from the loaded JSON atlases by frame name in
        /// InitializeAssets; pTexture_ScatterSym is read from the frame named "BSSymScatter".
        /// </summary>
        public PhantomTexture           pTexture_PickScatterSymTxt;
        public PhantomTexture           pTexture_FSSymBns;
        public PhantomTexture           pTexture_BSSymBns;
        public PhantomTexture           pTexture_ScatterSym;

        // Samples

        public PhantomSample            pSample_fspin_loop1;
        /// <summary>
        /// Each named sample is fetched in InitializeAssets under the same name with an "SND_"
        /// prefix, matching its AssetData key in InitAssetConfigs.
        /// </summary>
        public PhantomSample            pSample_large_credit_5_sec;
        public PhantomSample            pSample_medium_credit_2_sec;
        public PhantomSample            pSample_MICKBELL5SEC;
        public PhantomSample            pSample_reelStop_velranex2010;
        public PhantomSample            pSample_retrigger1;
        public PhantomSample            pSample_ROTK_GameIntro;
        public PhantomSample            pSample_scatter_reveal;
        public PhantomSample            pSample_small_credit_1_sec;
        public PhantomSample            pSample_top_credit_10_sec;
        public PhantomSample            pSample_total_box;
        public PhantomSample            pSample_transition1;
        public PhantomSample            pSample_wild_down;
        public PhantomSample            pSample_wild_up;
        public PhantomSample            pSample_wind_up2;
        public PhantomSample            pSample_wintune_with_fireworks;

        /// <summary>
        /// Four win-count sounds ordered small, medium, large, top, so index 0 is the shortest and
        /// index 3 the longest by name.
        /// </summary>
        public PhantomSample[]          pSample_Bangups;

        /// <summary>
        /// Stingers follow the same small, medium, large, top order as pSample_Bangups, so one
        /// index selects a matching pair.
        /// </summary>
        public PhantomSample[]          pSample_Stinger;

        // Animating AE Compositions

        public AnimatingAEComposition   pAEComp_Pick_SymGlow_AECompData;
        /// <summary>
        /// Each composition is fetched by the key it was registered under in InitAssetConfigs; most
        /// are used as templates and cloned before being turned into sprites.
        /// </summary>
        public AnimatingAEComposition   pAEComp_Backgrounds_FSReelPlate_AECompData;
        public AnimatingAEComposition   pAEComp_BigWin_BigWinIntro_AECompData;
        public AnimatingAEComposition   pAEComp_BigWin_BigWinLoop_AECompData;

        public AnimatingAEComposition   pAEComp_Help_Help01_AECompData;
        public AnimatingAEComposition   pAEComp_Help_Help02_AECompData;
        public AnimatingAEComposition   pAEComp_Help_Help03_AECompData;
        public AnimatingAEComposition   pAEComp_Help_Help04_AECompData;

        public AnimatingAEComposition   pAEComp_Pick_BonusPicked_AECompData;
        public AnimatingAEComposition   pAEComp_Pick_PickEmLoop_AECompData;
        public AnimatingAEComposition   pAEComp_Pick_ScatterPicked_AECompData;
        public AnimatingAEComposition   pAEComp_SymWildAnim_BSSymWild_AECompData;
        public AnimatingAEComposition   pAEComp_SymWildAnim_FSSymWild_AECompData;
        public AnimatingAEComposition   pAEComp_Tally_Retrigger_AECompData;
        public AnimatingAEComposition   pAEComp_Tally_Tally_AECompData;
        public AnimatingAEComposition   pAEComp_BSReelPlate_AECompData;
        public AnimatingAEComposition   pAEComp_Pick_Bkg_AECompData;
        public AnimatingAEComposition   pAEComp_Tally_TransitionFlash_AECompData;

        /// <summary>
        /// The four help pages in order, Help01 at index 0 through Help04 at index 3.
        /// </summary>
        public AnimatingAEComposition[] pAEComp_HelpPages;

        /// <summary>
        /// Five payline particle sprites, one per reel, created once in InitializeAssets and handed
        /// out by GetPaylineSprite.
        /// </summary>
        private PhantomSprite[]         pSprite_Payline;

        /// <summary>
        /// Stays null until CreateBigWinLoopSprite assigns it, and each call to that method
        /// replaces it with a new font sprite.
        /// </summary>
        private PhantomSprite           pSprite_BigWinFont;

        /// <summary>
        /// Built once at the end of InitializeAssets and shared through GetTallySprite and
        /// SetTallySpriteTile.
        /// </summary>
        private PhantomSprite           pSprite_TransitionTallySprite;

        // Particle Systems

        public NewPhantomParticleSystem pParticleSystem_BigWinFirework;
        /// <summary>
        /// Particle templates: callers that need an independent copy call Clone() on them, as the
        /// payline and big-win builders do.
        /// </summary>
        public NewPhantomParticleSystem pParticleSystem_BigWin;
        public NewPhantomParticleSystem pParticleSystem_BigWinLoop;
        public NewPhantomParticleSystem pParticleSystem_BonusPick;
        public NewPhantomParticleSystem pParticleSystem_Payline;
        public NewPhantomParticleSystem pParticleSystem_PickScatter;
        public NewPhantomParticleSystem pParticleSystem_TallyIN;
        public NewPhantomParticleSystem pParticleSystem_TallyOUT;
        
        // Font

        public PhantomFont              pFont_PaylineFont;
        public PhantomFont              pFont_PaylineGreyFont;
        public PhantomFont              pFont_TallyFont;

        // Coords

        public CoordLoader              pCoordLoader_RichesOfTheKings;

        // Math

        public MathLoader               pMathLoader_RichesOfTheKings;

        // Indexed Samples

        public PhantomSample[]          pSample_coin    = new PhantomSample[6];
        /// <summary>
        /// Only slots 1 to 5 are filled (logo1 to logo5); slot 0 stays null. pSample_coin above has
        /// only slots 2 to 4 filled, with coin1 to coin3.
        /// </summary>
        public PhantomSample[]          pSample_logo    = new PhantomSample[6];
        /// <summary>
        /// Slots 1 to 7 are filled, with rs10a at slot 3 and rs14a at slot 7, so the order does not
        /// follow the file numbers; slot 0 stays null.
        /// </summary>
        public PhantomSample[]          pSample_rs      = new PhantomSample[8];
        /// <summary>
        /// Slots 1 to 3 hold thump1 to thump3; slot 0 stays null.
        /// </summary>
        public PhantomSample[]          pSample_thump   = new PhantomSample[4];

        /// <summary>
        /// Passes the atlas straight to AssetMap; all loading happens later in the overridden Init
        /// methods.
        /// </summary>
        public RichesOfTheKingsAssetMap(Atlas atlas) : base(atlas) { }

        /// <summary>
        /// Describes what to load, not the loaded objects: each entry names a file in the
        /// "RichesOfTheKings.unity3d" bundle and, for most, the type it must be wrapped as.
        /// </summary>
        protected override void InitAssetConfigs()
        {
            // The base call runs first, so any configs the base class adds precede this game's
            // bundle in assetConfigs.
            base.InitAssetConfigs();

            // A single config collects every file for this game; it is only registered at the end
            // of the method.
            AssetConfig config = new AssetConfig("RichesOfTheKings.unity3d");

            // The helper adds the "Alpha" and "NonAlpha" JSON files to the config, with the counts
            // 1 and 3 passed as given; the textures and tile maps read in InitializeAssets are
            // looked up from these.
            AssetMapHelper.AddJsonFilesToAssetConfig(config, "Alpha", 1);
            AssetMapHelper.AddJsonFilesToAssetConfig(config, "NonAlpha", 3);

            // "Font1" is registered as JSON; InitializeAssets reads three fonts from it by prefix.
            config.AddFileToLoad(new JsonAssetData("Font1"));

            // Compositions are wrapped as AnimatingAEComposition at the current viewWidth and
            // viewHeight, so they are sized for the view at the time this config is built.
            config.AddFileToLoad(new WrappedAssetData("Backgrounds_FSReelPlate_AECompData",       typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("BigWin_BigWinIntro_AECompData",            typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("BigWin_BigWinLoop_AECompData",             typeof(AnimatingAEComposition), viewWidth, viewHeight));
          
            config.AddFileToLoad(new WrappedAssetData("Help_Help01_AECompData",                   typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Help_Help02_AECompData",                   typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Help_Help03_AECompData",                   typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Help_Help04_AECompData",                   typeof(AnimatingAEComposition), viewWidth, viewHeight));
                                                                                                  
            config.AddFileToLoad(new WrappedAssetData("Pick_BonusPicked_AECompData",              typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Pick_PickEmLoop_AECompData",              typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Pick_ScatterPicked_AECompData",            typeof(AnimatingAEComposition), viewWidth, viewHeight));

            config.AddFileToLoad(new WrappedAssetData("SymWildAnim_BSSymWild_AECompData",         typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("SymWildAnim_FSSymWild_AECompData",         typeof(AnimatingAEComposition), viewWidth, viewHeight));
                                                                                                  
            config.AddFileToLoad(new WrappedAssetData("Tally_Retrigger_AECompData",               typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Tally_Tally_AECompData",                   typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Backgrounds_BSReelPlate_AECompData",       typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Pick_Bkg_AECompData",                      typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Pick_SymGlow_AECompData",                  typeof(AnimatingAEComposition), viewWidth, viewHeight));
            config.AddFileToLoad(new WrappedAssetData("Tally_TransitionFlash_AECompData",         typeof(AnimatingAEComposition), viewWidth, viewHeight));

            // Particle systems are wrapped without view dimensions; their keys match the
            // GetNewParticleSystem calls in InitializeAssets.
            config.AddFileToLoad(new WrappedAssetData("BigWin",                          typeof(NewPhantomParticleSystem)));
            config.AddFileToLoad(new WrappedAssetData("BigWinFirework",                  typeof(NewPhantomParticleSystem)));
            config.AddFileToLoad(new WrappedAssetData("BigWinLoop",                      typeof(NewPhantomParticleSystem)));   
            config.AddFileToLoad(new WrappedAssetData("BonusPick",                       typeof(NewPhantomParticleSystem)));
            config.AddFileToLoad(new WrappedAssetData("Payline",                         typeof(NewPhantomParticleSystem)));
            config.AddFileToLoad(new WrappedAssetData("PickScatter",                     typeof(NewPhantomParticleSystem)));
            config.AddFileToLoad(new WrappedAssetData("TallyIN",                         typeof(NewPhantomParticleSystem)));
            config.AddFileToLoad(new WrappedAssetData("TallyOUT",                        typeof(NewPhantomParticleSystem)));

            // Audio entries pair a lookup key ("SND_" plus name) with the file name;
            // GetPhantomSample later uses the key.
            config.AddFileToLoad(new AssetData("SND_coin1",                              "coin1",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_coin2",                              "coin2",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_coin3",                              "coin3",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_fspin_loop1",                        "fspin_loop1",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_large_credit_5_sec",                 "large_credit_5_sec",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_logo1",                              "logo1",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_logo2",                              "logo2",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_logo3",                              "logo3",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_logo4",                              "logo4",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_logo5",                              "logo5",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_medium_credit_2_sec",                "medium_credit_2_sec",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_MICKBELL5SEC",                       "MICKBELL5SEC",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_reelStop_velranex2010",                 "reelStop_velranex2010",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_retrigger1",                         "retrigger1",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_ROTK_GameIntro",                     "ROTK_GameIntro",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_rs10a",                              "rs10a",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_rs14a",                              "rs14a",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_rs1a",                               "rs1a",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_rs2a",                               "rs2a",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_rs4a",                               "rs4a",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_rs5a",                               "rs5a",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_rs6a",                               "rs6a",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_scatter_reveal",                     "scatter_reveal",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_small_credit_1_sec",                 "small_credit_1_sec",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_thump1",                             "thump1",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_thump2",                             "thump2",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_thump3",                             "thump3",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_top_credit_10_sec",                  "top_credit_10_sec",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_total_box",                          "total_box",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_transition1",                        "transition1",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_wind_up2",                           "wind_up2",    AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_wintune_with_fireworks",             "wintune_with_fireworks",    AssetType.Audio));
            // The four stinger keys are read only in the array built for pSample_Stinger.
            config.AddFileToLoad(new AssetData("SND_large_credit_Stinger",               "large_credit_Stinger", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_medium_credit_Stinger",              "medium_credit_Stinger", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_small_credit_Stinger",               "small_credit_Stinger", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_top_credit_Stinger",                 "top_credit_Stinger", AssetType.Audio));

            // Text assets: the coordinate file and the "RichesOfTheKings96" math file are read
            // back by GetCoordLoader and GetMathLoader.
            config.AddFileToLoad(new AssetData("PaylineConfiguration_50_Lines_Velranex_5x3",        AssetType.Text));
            config.AddFileToLoad(new AssetData("RichesOfTheKingsUNITYCoords",                    AssetType.Text));
            config.AddFileToLoad(new AssetData("RichesOfTheKings96",                             AssetType.Text));

            // The config takes effect only once it is in assetConfigs; anything added to config
            // after this line would still be on the same object, but nothing here does so.
            assetConfigs.Add(config);
        }
        
        /// <summary>
        /// Pulls every loaded asset into the fields and builds the shared sprites. The calls are
        /// ordered so that each reads only fields already set: compositions, particles and the
        /// coordinate loader come before CreateTallySprite at the end.
        /// </summary>
        protected override void InitializeAssets()
        {
            // The base initialisation runs before any lookup here, so the base class's own assets
            // are ready before this game's fields are filled.
            base.InitializeAssets();

            // Created before the loop further down fills it; five matches the loop bound and the
            // payline index range of 0 to 4.
            pSprite_Payline                 = new PhantomSprite[5];

            // INIT: Managed Textures

            pTexture_PickBonusSymTxt        = GetPhantomTextureFromJSON("PickBonusSymTxt");
            // These textures come from the atlas frames registered through the JSON files; a name
            // missing there affects only the field it is assigned to.
            pTexture_PickScatterSymTxt      = GetPhantomTextureFromJSON("PickScatterSymTxt");
            pTexture_FSSymBns               = GetPhantomTextureFromJSON("FSSymBns");
            pTexture_BSSymBns               = GetPhantomTextureFromJSON("BSSymBns");
            pTexture_ScatterSym             = GetPhantomTextureFromJSON("BSSymScatter");

            // INIT: Managed Animating Tile Maps: Animating Symbols - Base Game

            pAnimTileMap_MainStaticSymbols  = new AnimatingTileMap[12];

            // The free-spin set mirrors the base set with the same 12-slot layout, indexed by the
            // Free_ enum values.
            pAnimTileMap_FreeStaticSymbols  = new AnimatingTileMap[12];

            // Blank, not used.

            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_Blank] = new AnimatingTileMap(null, null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym A

            string[] pMainSymA =                new string[]
            {
                                                "BSSymA"
            };
            // Each symbol tile map is built from a one-name array, so it holds a single frame; the
            // three zeros and null are passed the same way for every symbol, including the blank
            // entry built with a null tile map.
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymA] = new AnimatingTileMap(GetPhantomTileMap(pMainSymA), null, 0, 0, 0, fStandard_Anim_FPS);


            // Sym B

            string[] pMainSymB =                new string[]
            {
                                                "BSSymB"
            };
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymB] = new AnimatingTileMap(GetPhantomTileMap(pMainSymB), null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym C

            string[] pMainSymC =                new string[]
            {
                                                "BSSymC"
            };
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymC] = new AnimatingTileMap(GetPhantomTileMap(pMainSymC), null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym D

            string[] pMainSymD =                new string[]
            {
                                                "BSSymD"
            };
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymD] = new AnimatingTileMap(GetPhantomTileMap(pMainSymD), null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym E

            string[] pMainSymE =                new string[]
            {
                                                "BSSymE"
            };
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymE] = new AnimatingTileMap(GetPhantomTileMap(pMainSymE), null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym F

            string[] pMainSymF =                new string[]
            {
                                                "BSSymF"
            };
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymF] = new AnimatingTileMap(GetPhantomTileMap(pMainSymF), null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym G

            string[] pMainSymG =                new string[]
            {
                                                "BSSymG"
            };
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymG] = new AnimatingTileMap(GetPhantomTileMap(pMainSymG), null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym H

            string[] pMainSymH =                new string[]
            {
                                                "BSSymH"
            };
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymH] = new AnimatingTileMap(GetPhantomTileMap(pMainSymH), null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym I

            string[] pMainSymI =                new string[]
            {
                                                "BSSymI"
            };
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymI] = new AnimatingTileMap(GetPhantomTileMap(pMainSymI), null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym Bonus

            string[] pMainSymBns =     new string[]
                                                {
                                                "BSSymBns"
            };
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymBns] = new AnimatingTileMap(GetPhantomTileMap(pMainSymBns), null, 0, 0, 0, fStandard_Anim_FPS);

            // Sym FSBonus

            string[] pMainSymScatter =  new string[]
                                                {
                                                "BSSymScatter"
            };
            // The scatter slot uses the atlas frame "BSSymScatter", the same frame name loaded
            // into pTexture_ScatterSym above.
            pAnimTileMap_MainStaticSymbols[(int)VelranexAssetIndex.Main_SymScatter] = new AnimatingTileMap(GetPhantomTileMap(pMainSymScatter), null, 0, 0, 0, fStandard_Anim_FPS);

            // INIT: Managed Animating Tile Maps: Animating Symbols - Free Spins

            // Blank, not used.

            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_Blank] = new AnimatingTileMap(null, null, 0, 0, 0, fStandard_Anim_FPS);

            // Free A

            string[] pFreeSymA =                new string[]
            {
                                                "FSSymA"
            };
            // Free-spin symbols use the "FSSym" frame names in place of "BSSym", with otherwise
            // identical construction.
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymA] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymA), null, 0, 0, 0, fStandard_Anim_FPS);


            // Free B

            string[] pFreeSymB =                new string[]
            {                                   "FSSymB"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymB] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymB), null, 0, 0, 0, fStandard_Anim_FPS);

            // Free C

            string[] pFreeSymC =                new string[]
            {
                                                "FSSymC"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymC] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymC), null, 0, 0, 0, fStandard_Anim_FPS);

            // Free D

            string[] pFreeSymD =                new string[]
            {
                                                "FSSymD"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymD] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymD), null, 0, 0, 0, fStandard_Anim_FPS);

            // Free E

            string[] pFreeSymE =                new string[]
            {
                                                "FSSymE"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymE] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymE), null, 0, 0, 0, fStandard_Anim_FPS);

            // Free F

            string[] pFreeSymF =                new string[]
            {
                                                "FSSymF"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymF] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymF), null, 0, 0, 0, fStandard_Anim_FPS);

            // Free G

            string[] pFreeSymG =                new string[]
            {
                                                "FSSymG"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymG] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymG), null, 0, 0, 0, fStandard_Anim_FPS);

            // Free H

            string[] pFreeSymH =                new string[]
            {
                                                "FSSymH"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymH] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymH), null, 0, 0, 0, fStandard_Anim_FPS);

            // Free I

            string[] pFreeSymI =                new string[]
            {
                                                "FSSymI"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymI] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymI), null, 0, 0, 0, fStandard_Anim_FPS);

            // Free Sym Bonus

            string[] pFreeSymBns =      new string[]
                                                {
                                                "FSSymBns"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymBns] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymBns), null, 0, 0, 0, fStandard_Anim_FPS);

            // Free Sym FSBonus

            string[] pFreeSymScatter =  new string[]
                                                {
                                                "FSSymScatter"
            };
            pAnimTileMap_FreeStaticSymbols[(int)VelranexAssetIndex.Free_SymScatter] = new AnimatingTileMap(GetPhantomTileMap(pFreeSymScatter), null, 0, 0, 0, fStandard_Anim_FPS);

            // AE Comps

            pAEComp_Pick_SymGlow_AECompData                 = GetAeComposition("Pick_SymGlow_AECompData");
            // Each key here must match a WrappedAssetData name from InitAssetConfigs; the
            // base-game reel plate field reads "Backgrounds_BSReelPlate_AECompData".
            pAEComp_Backgrounds_FSReelPlate_AECompData      = GetAeComposition("Backgrounds_FSReelPlate_AECompData");
            pAEComp_BigWin_BigWinIntro_AECompData           = GetAeComposition("BigWin_BigWinIntro_AECompData");
            pAEComp_BigWin_BigWinLoop_AECompData            = GetAeComposition("BigWin_BigWinLoop_AECompData");
            // Help pages are stored in reading order so an index from 0 to 3 selects a page.
            pAEComp_HelpPages                               = new AnimatingAEComposition[] {    GetAeComposition("Help_Help01_AECompData"),
                                                                                                GetAeComposition("Help_Help02_AECompData"),
                                                                                                GetAeComposition("Help_Help03_AECompData"),
                                                                                                GetAeComposition("Help_Help04_AECompData"),
                                                                                            };
            pAEComp_Pick_BonusPicked_AECompData             = GetAeComposition("Pick_BonusPicked_AECompData");
            pAEComp_Pick_PickEmLoop_AECompData              = GetAeComposition("Pick_PickEmLoop_AECompData");
            pAEComp_Pick_ScatterPicked_AECompData           = GetAeComposition("Pick_ScatterPicked_AECompData");
            pAEComp_SymWildAnim_BSSymWild_AECompData        = GetAeComposition("SymWildAnim_BSSymWild_AECompData");
            pAEComp_SymWildAnim_FSSymWild_AECompData        = GetAeComposition("SymWildAnim_FSSymWild_AECompData");
            pAEComp_Tally_Retrigger_AECompData              = GetAeComposition("Tally_Retrigger_AECompData");
            pAEComp_Tally_Tally_AECompData                  = GetAeComposition("Tally_Tally_AECompData");
            pAEComp_BSReelPlate_AECompData                  = GetAeComposition("Backgrounds_BSReelPlate_AECompData");
            pAEComp_Pick_Bkg_AECompData                     = GetAeComposition("Pick_Bkg_AECompData");
            pAEComp_Tally_TransitionFlash_AECompData        = GetAeComposition("Tally_TransitionFlash_AECompData");

            // Particle Systems

            pParticleSystem_BigWin          = GetNewParticleSystem("BigWin");
            // Particle systems are stored once; sprite builders clone them when they need separate
            // instances.
            pParticleSystem_BigWinFirework  = GetNewParticleSystem("BigWinFirework");
            pParticleSystem_BigWinLoop      = GetNewParticleSystem("BigWinLoop");
            // The loop flag is set on the stored template before CreateBigWinLoopSprite takes its
            // clone from it.
            pParticleSystem_BigWinLoop.SetLoopFlag(true);
            pParticleSystem_BonusPick       = GetNewParticleSystem("BonusPick");
            pParticleSystem_Payline         = GetNewParticleSystem("Payline");
            pParticleSystem_PickScatter     = GetNewParticleSystem("PickScatter");
            pParticleSystem_TallyIN         = GetNewParticleSystem("TallyIN");
            pParticleSystem_TallyOUT        = GetNewParticleSystem("TallyOUT");

            // One payline sprite per reel, reels 0 to 4, matching the five-slot array.
            for (int iPaylineReelIndex = 0; iPaylineReelIndex < 5; iPaylineReelIndex++)
            {
                // Each reel gets its own clone of the payline particle system, so the five sprites
                // can run independently.
                pSprite_Payline[iPaylineReelIndex] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_Payline.Clone(), new PhantomPoint(), 1, true);
            }

            // Fonts

            pFont_PaylineFont       = GetPhantomFont("Font1", "PaylineFont_");
            // All three fonts come from "Font1" and differ only by glyph prefix; the tally font
            // feeds CreateTallyTextSprite and the payline font the big-win number.
            pFont_PaylineGreyFont   = GetPhantomFont("Font1", "PaylineGrey_");
            pFont_TallyFont         = GetPhantomFont("Font1", "Tally_");

            // Base Samples

            pSample_coin[2]                 = GetPhantomSample("SND_coin1");
            // Every call here goes through the overridden GetPhantomSample, so each sample stored
            // by this method gets the flag that override sets.
            pSample_coin[3]                 = GetPhantomSample("SND_coin2");
            pSample_coin[4]                 = GetPhantomSample("SND_coin3");
            pSample_fspin_loop1             = GetPhantomSample("SND_fspin_loop1");
            pSample_large_credit_5_sec      = GetPhantomSample("SND_large_credit_5_sec");
            pSample_logo[1]                 = GetPhantomSample("SND_logo1");
            pSample_logo[2]                 = GetPhantomSample("SND_logo2");
            pSample_logo[3]                 = GetPhantomSample("SND_logo3");
            pSample_logo[4]                 = GetPhantomSample("SND_logo4");
            pSample_logo[5]                 = GetPhantomSample("SND_logo5");
            pSample_medium_credit_2_sec     = GetPhantomSample("SND_medium_credit_2_sec");
            pSample_MICKBELL5SEC            = GetPhantomSample("SND_MICKBELL5SEC");
            // The field and key keep the reel-stop sample's name as registered, including its year
            // suffix.
            pSample_reelStop_velranex2010      = GetPhantomSample("SND_reelStop_velranex2010");
            pSample_retrigger1              = GetPhantomSample("SND_retrigger1");
            pSample_ROTK_GameIntro          = GetPhantomSample("SND_ROTK_GameIntro");
            // Reel-spin slots 1 to 7 are filled in the order rs1a, rs2a, rs10a, rs4a, rs5a, rs6a,
            // rs14a; GetBaseReelSpinSound reads from this array.
            pSample_rs[1]                   = GetPhantomSample("SND_rs1a");
            pSample_rs[2]                   = GetPhantomSample("SND_rs2a");
            pSample_rs[3]                   = GetPhantomSample("SND_rs10a");
            pSample_rs[4]                   = GetPhantomSample("SND_rs4a");
            pSample_rs[5]                   = GetPhantomSample("SND_rs5a");
            pSample_rs[6]                   = GetPhantomSample("SND_rs6a");
            pSample_rs[7]                   = GetPhantomSample("SND_rs14a");
            pSample_scatter_reveal          = GetPhantomSample("SND_scatter_reveal");
            pSample_small_credit_1_sec      = GetPhantomSample("SND_small_credit_1_sec");
            pSample_thump[1]                = GetPhantomSample("SND_thump1");
            pSample_thump[2]                = GetPhantomSample("SND_thump2");
            pSample_thump[3]                = GetPhantomSample("SND_thump3");
            pSample_top_credit_10_sec       = GetPhantomSample("SND_top_credit_10_sec");
            pSample_total_box               = GetPhantomSample("SND_total_box");
            pSample_transition1             = GetPhantomSample("SND_transition1");
            pSample_wind_up2                = GetPhantomSample("SND_wind_up2");
            pSample_wintune_with_fireworks  = GetPhantomSample("SND_wintune_with_fireworks");

            // Built after the four credit samples above are fetched, so it holds the loaded
            // instances rather than nulls.
            pSample_Bangups = new PhantomSample[]{  pSample_small_credit_1_sec,
                                                    pSample_medium_credit_2_sec,
                                                    pSample_large_credit_5_sec,
                                                    pSample_top_credit_10_sec
                                                };

            // Stingers are fetched inline and kept only in this array, in the same order as
            // pSample_Bangups.
            pSample_Stinger = new PhantomSample[]{  GetPhantomSample("SND_small_credit_Stinger"), 
                                                    GetPhantomSample("SND_medium_credit_Stinger"), 
                                                    GetPhantomSample("SND_large_credit_Stinger"), 
                                                    GetPhantomSample("SND_top_credit_Stinger")
                                                };

            // Coords

            pCoordLoader_RichesOfTheKings = GetCoordLoader("RichesOfTheKingsUNITYCoords");

            // Math

            pMathLoader_RichesOfTheKings = GetMathLoader("RichesOfTheKings96", false, false);

            // Transition Flash Tally

            pSprite_TransitionTallySprite = CreateTallySprite();  
        }

        // Consolidated from classes

        #region RichesOfTheKingsSoundController

        public override PhantomSample GetPhantomSample( string sSoundName )
        {
            // The base lookup produces the sample; this override only changes its flag before
            // handing it back.
            PhantomSample pSample = base.GetPhantomSample( sSoundName );

            // Because InitializeAssets and the sprite code call this override, every sample in
            // this map is returned with the flag set.
            pSample.bUseNewSoundFunctionality = true; // No delay

            // The same object returned by the base is given back, so the flag stays on it for
            // later callers.
            return pSample;
        }

        #endregion

        #region RichesOfTheKingsSpriteController

        #region Alpha Pick Unique Sprites

        /// <summary>
        /// Builds a new big-win intro from a clone of the intro composition, replacing layer 7 with
        /// a coin particle sprite and layers 0 to 4 with five firework particle sprites. Each
        /// particle system is cloned, so repeated calls give independent sprites. The result is
        /// centred on coordinate 0's midpoint at fade level 0.
        /// </summary>
        public PhantomSprite CreateBigWinIntroSprite()
        {
            // The outer sprite that wraps the cloned composition and is returned.
            PhantomSprite pAEComp_CoinsSprite       = new PhantomSprite();

            // A separate clone of the BigWin system is made for layer 7, so it does not share
            // state with other coin sprites.
            PhantomSprite pCoinsParticleSprite      = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BigWin.Clone(), new PhantomPoint(), 1, true);

            // Cloning the stored intro keeps the template unchanged for CreateBigWinOutroSprite
            // and later intro calls.
            pAEComp_CoinsSprite.CreateFromAnimatingTileMap(pAEComp_BigWin_BigWinIntro_AECompData.Clone());
            pAEComp_CoinsSprite.SetMidPosition(pCoordLoader_RichesOfTheKings.GetMidPoint(0));
            pAEComp_CoinsSprite.SetFadeLevel(0);

            // Layer replacement is done through GetAEComp(), on the clone held by this sprite,
            // after the sprite has been created from it.
            pAEComp_CoinsSprite.GetAEComp().ReplaceLayerWithPhantomSprite(7, pCoinsParticleSprite);

            // Layers 0 to 4 each receive their own firework clone, so five firework sprites play
            // at once rather than one shared system.
            pAEComp_CoinsSprite.GetAEComp().ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BigWinFirework.Clone()));
            pAEComp_CoinsSprite.GetAEComp().ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BigWinFirework.Clone()));
            pAEComp_CoinsSprite.GetAEComp().ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BigWinFirework.Clone()));
            pAEComp_CoinsSprite.GetAEComp().ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BigWinFirework.Clone()));
            pAEComp_CoinsSprite.GetAEComp().ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BigWinFirework.Clone()));

            // Makes the attached layers animate together with the composition instead of each on
            // its own.
            pAEComp_CoinsSprite.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            return pAEComp_CoinsSprite;
        }

        /// <summary>
        /// Reel index 0 to 4 selects one of the five per-reel payline sprites; any other index
        /// falls outside the array.
        /// </summary>
        public PhantomSprite GetPaylineSprite(int iReelID)
        {
            return pSprite_Payline[iReelID];
        }

        /// <summary>
        /// Reels 1 to 3 map to thump1 to thump3; index 0 holds no sample.
        /// </summary>
        public PhantomSample GetBonusSound(int iReelID)
        {
            return pSample_thump[iReelID];
        }

        /// <summary>
        /// The reel index is shifted by one: reel 1 gives slot 2 (coin1), reel 2 slot 3 (coin2),
        /// reel 3 slot 4 (coin3); reel 0 reaches slot 1, which holds no sample.
        /// </summary>
        public PhantomSample GetCoinSound(int iReelID)
        {
            return pSample_coin[iReelID + 1];
        }

        /// <summary>
        /// Shifted by one: reels 0 to 4 give logo1 to logo5 from slots 1 to 5.
        /// </summary>
        public PhantomSample GetWildSound(int iReelID)
        {
            return pSample_logo[iReelID + 1];
        }

        /// <summary>
        /// Picks a random base-game reel-spin sample on every call.
        /// </summary>
        public PhantomSample GetBaseReelSpinSound()
        {
            // UnityEngine.Random.Range with int arguments excludes the upper bound, so this
            // returns slots 1 to 6 (rs1a, rs2a, rs10a, rs4a, rs5a, rs6a); slot 7 is not among the
            // picks.
            return pSample_rs[UnityEngine.Random.Range(1, 7)];
        }

        /// <summary>
        /// Builds the big-win loop sprite and, as a side effect, a new big-win font sprite stored
        /// in pSprite_BigWinFont, which GetTallyFontSprite returns. Unlike the intro, it works on
        /// the stored loop composition itself, so layer 2 of that shared composition is replaced
        /// again on each call.
        /// </summary>
        public PhantomSprite CreateBigWinLoopSprite()
        {
            PhantomSprite pAEComp_CoinsSprite       = new PhantomSprite();
            PhantomSprite pCoinsSprite              = new PhantomSprite();

            // Starts with empty text; the caller sets the number later through the sprite returned
            // by GetTallyFontSprite.
            pSprite_BigWinFont                      = PhantomSpriteFactory.CreateFontSprite(pFont_PaylineFont, new PhantomPoint(), 1, "");

            // Text is kept within twice the width of the BigWin_Boxes rectangle from the
            // coordinate loader.
            pSprite_BigWinFont.SetDrawWithinWidth(  pCoordLoader_RichesOfTheKings.GetRect((int)VelranexUNITYCoordIndex.BigWin_Boxes).w * 2);
            // Placed at the fixed point (0.5, 0.61) rather than at a loader coordinate.
            pSprite_BigWinFont.SetMidPosition(      new PhantomPoint(0.5f, 0.61f));

            // The coin layer uses its own clone of the loop particle system, whose template had
            // its loop flag set in InitializeAssets.
            pCoinsSprite.CreateFromParticleSystem(pParticleSystem_BigWinLoop.Clone());

            // Layer 2 of the shared loop composition now holds this call's coin sprite; it
            // replaces whatever an earlier call attached.
            pAEComp_BigWin_BigWinLoop_AECompData.ReplaceLayerWithPhantomSprite(2, pCoinsSprite);

            pAEComp_BigWin_BigWinLoop_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            // The sprite wraps the stored composition, not a clone, so every loop sprite from this
            // method shares one composition.
            pAEComp_CoinsSprite.CreateFromAnimatingTileMap(pAEComp_BigWin_BigWinLoop_AECompData);
            pAEComp_CoinsSprite.SetMidPosition(pCoordLoader_RichesOfTheKings.GetMidPoint(0));
            pAEComp_CoinsSprite.SetFadeLevel(0);

            // Scale and fade are set last; the font starts at scale 1.7 and fade level 0.
            pSprite_BigWinFont.SetScale(1.7f);
            pSprite_BigWinFont.SetFadeLevel(0);

            return pAEComp_CoinsSprite;   
        }

        /// <summary>
        /// Builds the big-win outro by cloning the intro composition and flipping its playback, so
        /// no separate outro asset is needed; unlike the intro, no particle layers are attached.
        /// </summary>
        public PhantomSprite CreateBigWinOutroSprite()
        {
            PhantomSprite pAEComp_CoinsSprite       = new PhantomSprite();

            // Cloning first keeps the flip off the stored intro template used by
            // CreateBigWinIntroSprite.
            pAEComp_CoinsSprite.CreateFromAnimatingTileMap(pAEComp_BigWin_BigWinIntro_AECompData.Clone());
            pAEComp_CoinsSprite.GetAEComp().FlipPlayback();
            pAEComp_CoinsSprite.SetMidPosition(pCoordLoader_RichesOfTheKings.GetMidPoint(0));
            pAEComp_CoinsSprite.SetFadeLevel(0);

            return pAEComp_CoinsSprite; 
        }

        /// <summary>
        /// Returns the font sprite from the last CreateBigWinLoopSprite call, or null if that
        /// method has not run yet.
        /// </summary>
        public PhantomSprite GetTallyFontSprite()
        {
            return pSprite_BigWinFont;
        }

        /// <summary>
        /// Builds a looping pick-em banner from a clone of the pick-em loop composition, with layer
        /// 1 showing the scatter or bonus text texture depending on the flag.
        /// </summary>
        public PhantomSprite CreatePickemTextSprite( bool bIsScatterPickem )
        {
            PhantomSprite xPickEmAECompSprite = new PhantomSprite();
            PhantomSprite xSymTxtSprite = new PhantomSprite();
            PhantomSprite xSymFSBonusTexSprite = new PhantomSprite();

            // The clone keeps the stored pick-em template unchanged across calls.
            AnimatingAEComposition pAEComp_AnimAECompData = (AnimatingAEComposition)pAEComp_Pick_PickEmLoop_AECompData.Clone();

            // True selects the scatter pick text texture; false selects the bonus pick text
            // texture.
            xSymTxtSprite.CreateFromPhantomTexture(bIsScatterPickem ? pTexture_PickScatterSymTxt : pTexture_PickBonusSymTxt);
            xSymFSBonusTexSprite.CreateFromPhantomTexture(pTexture_FSSymBns);
            // Layer 1 receives the text; the rest of the composition plays as authored.
            pAEComp_AnimAECompData.ReplaceLayerWithPhantomSprite(1, xSymTxtSprite);
            // The loop flag is set on the clone only, so the shared template's flag is not changed
            // here.
            pAEComp_AnimAECompData.SetLoopFlag(true);
            xPickEmAECompSprite.CreateFromAnimatingTileMap(pAEComp_AnimAECompData);
            xPickEmAECompSprite.SetFadeLevel(0);
            xPickEmAECompSprite.SetMidPosition(pCoordLoader_RichesOfTheKings.GetMidPoint(0));

            return xPickEmAECompSprite;
        }

        /// <summary>
        /// Builds a looping glow sprite from a fresh clone of the symbol-glow composition, starting
        /// at fade level 0 and left at its default position.
        /// </summary>
        public PhantomSprite CreateSymbolGlowAnimSprite()
        {
            PhantomSprite xAECompSprite = new PhantomSprite();

            // Cloned per call so each glow loops independently.
            AnimatingAEComposition pAEComp_AnimAECompData = (AnimatingAEComposition)pAEComp_Pick_SymGlow_AECompData.Clone();
            pAEComp_AnimAECompData.SetLoopFlag(true);

            xAECompSprite.CreateFromAnimatingTileMap(pAEComp_AnimAECompData);
            xAECompSprite.SetFadeLevel(0);

            return xAECompSprite;
        }

        /// <summary>
        /// Builds a single-frame tile map from the "FSSymAWild" frame, in the same way as the
        /// symbol tile maps in InitializeAssets; each call creates a new one.
        /// </summary>
        public AnimatingTileMap CreateWildA()
        {
            string[] pSymWildMainAsset =
            {
                "FSSymAWild"
            };

            // Construction arguments match the static symbols: no second map, zero offsets and the
            // standard rate.
            return new AnimatingTileMap(GetPhantomTileMap(pSymWildMainAsset), null, 0, 0, 0, fStandard_Anim_FPS);
        }

        /// <summary>
        /// Same as CreateWildA but from the "FSSymBWild" frame.
        /// </summary>
        public AnimatingTileMap CreateWildB()
        {
            string[] pSymWildMainAsset =
            {
                "FSSymBWild"
            };

            return new AnimatingTileMap(GetPhantomTileMap(pSymWildMainAsset), null, 0, 0, 0, fStandard_Anim_FPS);
        }

        #endregion Alpha Pick Unique Sprites

        #region Scatter - Wild - Bonus

        /// <summary>
        /// Builds the picked-scatter reveal: a clone of the scatter-picked composition with layer 2
        /// replaced by the pick-scatter particle sprite and layer 1 by the A or B wild texture.
        /// </summary>
        public PhantomSprite CreateScatterRevealSymbolSprite(bool bIsSymbolA)
        {
            PhantomSprite pSpriteFSWild                         = new PhantomSprite();
            PhantomSprite pSpriteFSScatterParticle              = null;

            // The stored particle system is passed as is, without Clone().
            pSpriteFSScatterParticle = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_PickScatter, new PhantomPoint(), 1, true);
            AnimatingAEComposition pPickScatterPickedAECompData = (AnimatingAEComposition)pAEComp_Pick_ScatterPicked_AECompData.Clone();

            pPickScatterPickedAECompData.ReplaceLayerWithPhantomSprite( 2,  pSpriteFSScatterParticle);
            // True shows the "FSSymAWild" texture, false "FSSymBWild", both read from the atlas on
            // each call.
            pPickScatterPickedAECompData.ReplaceLayerWithPhantomSprite( 1,  PhantomSpriteFactory.CreateTextureSprite( (bIsSymbolA) ? GetPhantomTextureFromJSON("FSSymAWild") : GetPhantomTextureFromJSON("FSSymBWild"),    new PhantomPoint(), 1));

            // Attached particle and texture layers animate together with the composition.
            pPickScatterPickedAECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pSpriteFSWild.CreateFromAnimatingTileMap(pPickScatterPickedAECompData);

            return pSpriteFSWild;
        }

        /// <summary>
        /// Returns a static sprite of the greyed A or B wild texture at fade level 1, with no
        /// composition or particles.
        /// </summary>
        public PhantomSprite CreateScatterRevealGreySymbolSprite(bool bIsSymbolA)
        {
            PhantomSprite pSpriteFSWild = new PhantomSprite();

            // True selects "SymAWildGrey", false "SymBWildGrey".
            pSpriteFSWild.CreateFromPhantomTexture((bIsSymbolA) ? GetPhantomTextureFromJSON("SymAWildGrey") : GetPhantomTextureFromJSON("SymBWildGrey"));
            pSpriteFSWild.SetFadeLevel(1);

            return pSpriteFSWild;
        }

        /// <summary>
        /// Builds the picked-bonus reveal from a clone of the bonus-picked composition. The
        /// free-spin flag picks the FS or BS texture pair, and bIsWinAll picks the win variant
        /// within it; for example, free spins with bIsWinAll false shows "FSSymBns", base game with
        /// true shows "BSSymBnsWin".
        /// </summary>
        public PhantomSprite CreateBonusRevealSymbolSprite(bool bIsWinAll, bool m_bDoingFreeSpins)
        {
            PhantomSprite pSpriteFSBonus                = new PhantomSprite();
            PhantomSprite pSpriteBonusParticle          = null;
            PhantomSprite pSpriteTexture                = new PhantomSprite();

            // Both textures of the chosen pair are fetched, though only one is drawn.
            PhantomTexture normalTex;
            PhantomTexture frameTex;

            //Bonus Pick
            if (m_bDoingFreeSpins == true)
            {
                // Free-spin pair: win texture and plain frame.
                normalTex = GetPhantomTextureFromJSON("FSSymBnsWin");
                frameTex = GetPhantomTextureFromJSON("FSSymBns");
            }
            else 
            {
                // Base-game pair, with the same split between win texture and plain frame.
                normalTex = GetPhantomTextureFromJSON("BSSymBnsWin");
                frameTex = GetPhantomTextureFromJSON("BSSymBns");
            }
            // Cloned so the layer replacements below do not change the stored template.
            AnimatingAEComposition pBonusPickedAECompData = (AnimatingAEComposition)pAEComp_Pick_BonusPicked_AECompData.Clone();

            // bIsWinAll true draws the win texture; false draws the plain frame.
            pSpriteTexture.CreateFromPhantomTexture((bIsWinAll) ? normalTex : frameTex);

            pBonusPickedAECompData.ReplaceLayerWithPhantomSprite(0, pSpriteTexture);

            // The stored bonus-pick particle system is attached to layer 2 without cloning.
            pSpriteBonusParticle = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BonusPick, new PhantomPoint(), 1, true);
            
            pBonusPickedAECompData.ReplaceLayerWithPhantomSprite(2, pSpriteBonusParticle);
            pBonusPickedAECompData.SetAttachedLayersToAnimateSimultaneously(true);

            pSpriteFSBonus.CreateFromAnimatingTileMap(pBonusPickedAECompData);

            return pSpriteFSBonus;
        }

        /// <summary>
        /// Returns a static greyed bonus sprite at fade level 1: false gives "SymBnsGrey", true
        /// gives "SymBnsWinGrey", the reverse order of the ternary in
        /// CreateBonusRevealSymbolSprite.
        /// </summary>
        public PhantomSprite CreateBonusGreySymbolSprite(bool bIsWinAll)
        {
            PhantomSprite pSpriteFSBonus = new PhantomSprite();

            pSpriteFSBonus.CreateFromPhantomTexture((!bIsWinAll) ? GetPhantomTextureFromJSON("SymBnsGrey") : GetPhantomTextureFromJSON("SymBnsWinGrey"));
            pSpriteFSBonus.SetFadeLevel(1);

            return pSpriteFSBonus;
        }

        #endregion

        #region Tally

        /// <summary>
        /// Picks the tile shown by the shared tally sprite. In the base game, symbol A gives tile 1
        /// and symbol B tile 0; in free spins tile 2 is used whatever the symbol. The sprite must
        /// already exist, which InitializeAssets ensures.
        /// </summary>
        public void SetTallySpriteTile(bool bIsSymbolA, bool bIsFreeSpins)
        {
            // The free-spin check comes first, so bIsSymbolA matters only outside free spins.
            if (!bIsFreeSpins)
            {
                pSprite_TransitionTallySprite.SetCurrentTile((bIsSymbolA) ? 1 : 0);
            }
            else
            {
                pSprite_TransitionTallySprite.SetCurrentTile(2);
            }
        }
        
        /// <summary>
        /// Creates the shared tally sprite from a clone of the tally composition; called only at
        /// the end of InitializeAssets, after the compositions and coordinate loader it reads are
        /// set.
        /// </summary>
        private PhantomSprite CreateTallySprite()
        {
            PhantomSprite pAEComp_TallySprite = new PhantomSprite();

            // This sets the loop flag on the stored retrigger composition, which
            // CreateTallyRetriggerAECOMP later clones; the tally sprite itself is built from the
            // tally composition on the next line.
            pAEComp_Tally_Retrigger_AECompData.SetLoopFlag(true);
            // Cloning leaves the stored tally composition free for other uses.
            pAEComp_TallySprite.CreateFromAnimatingTileMap(pAEComp_Tally_Tally_AECompData.Clone());
            pAEComp_TallySprite.SetMidPosition(pCoordLoader_RichesOfTheKings.GetMidPoint(0));
            pAEComp_TallySprite.SetFadeLevel(0);

            return pAEComp_TallySprite;
        }

        /// <summary>
        /// Returns the single tally sprite built during initialisation; every caller gets the same
        /// instance.
        /// </summary>
        public PhantomSprite GetTallySprite()
        {
            return pSprite_TransitionTallySprite;
        } 

        #endregion

        #region TransitionFlash

        /// <summary>
        /// Builds a new transition-flash sprite from a clone of its composition, centred on
        /// coordinate 0 at fade level 0; passing true flips playback so one asset serves both
        /// directions.
        /// </summary>
        public PhantomSprite CreateTransitionFlashAnim(bool bFlipPlayback)
        {
            PhantomSprite pAEComp_Sprite = new PhantomSprite();

            pAEComp_Sprite.CreateFromAnimatingTileMap(pAEComp_Tally_TransitionFlash_AECompData.Clone());
            pAEComp_Sprite.SetMidPosition(pCoordLoader_RichesOfTheKings.GetMidPoint(0));
            pAEComp_Sprite.SetFadeLevel(0);

            // The flip is applied after setup, on the new sprite only.
            if (bFlipPlayback)
            {
                pAEComp_Sprite.FlipAnimationPlayback();
            }

            return pAEComp_Sprite;
        }

        /// <summary>
        /// Builds a new retrigger sprite from a clone of the retrigger composition, centred on
        /// coordinate 0 at fade level 0; the stored composition had its loop flag set in
        /// CreateTallySprite.
        /// </summary>
        public PhantomSprite CreateTallyRetriggerAECOMP()
        {
            PhantomSprite pAEComp_Sprite = new PhantomSprite();

            pAEComp_Sprite.CreateFromAnimatingTileMap(pAEComp_Tally_Retrigger_AECompData.Clone());
            pAEComp_Sprite.SetMidPosition(pCoordLoader_RichesOfTheKings.GetMidPoint(0));
            pAEComp_Sprite.SetFadeLevel(0);

            return pAEComp_Sprite;
        }

        /// <summary>
        /// Builds an empty tally message text sprite in the tally font, placed at the Tally_Msg
        /// midpoint and kept within that rectangle's width, starting at fade level 0.
        /// </summary>
        public PhantomSprite CreateTallyTextSprite()
        {
            PhantomSprite pTallyMessageFontSprite = new PhantomSprite();

            // Starts with no text; the caller fills in the message.
            pTallyMessageFontSprite.CreateFromText(string.Empty, pFont_TallyFont);
            pTallyMessageFontSprite.SetMidPosition(pCoordLoader_RichesOfTheKings.GetMidPoint((int)VelranexUNITYCoordIndex.Tally_Msg));
            // The width limit uses the same Tally_Msg rectangle as the position, so text stays
            // inside that box.
            pTallyMessageFontSprite.SetDrawWithinWidth(pCoordLoader_RichesOfTheKings.GetRect((int)VelranexUNITYCoordIndex.Tally_Msg).w);
            pTallyMessageFontSprite.SetFadeLevel(0);

            return pTallyMessageFontSprite;
        }

        #endregion TransitionFlash

        #endregion RichesOfTheKingsSpriteController
    }
}
