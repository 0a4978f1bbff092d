/*
 * Lists every file the MajesticStagHD game needs in one asset bundle, then pulls the loaded assets
 * into public fields that the rest of the game reads. InitAssetConfigs registers AE compositions,
 * sounds, particles, fonts, JSON atlases and the math and coordinate text documents.
 * InitializeAssets builds the math and coordinate loaders and runs the Setup methods. Those
 * methods look assets up by fixed positions in the private filename arrays, and these positions
 * match the AE_* and SND_* constants in MajesticStagHDSlotEnums. Each name fetched later must also
 * appear in the registration lists.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
    public class MajesticStagHDAssetMap : AssetMap
    {
        /// <summary>
        /// Names the text document that is registered for loading in InitAssetConfigs and read
        /// through GetMathLoader in InitializeAssets.
        /// </summary>
        private const string _DOC_MATH = "MajesticStag96";
        
        /// <summary>
        /// Names the coordinate text document that is registered alongside the math document and
        /// read through GetCoordLoader.
        /// </summary>
        private const string _DOC_COORDS = "MajesticStagHDCoords";
        
        public AnimatingAEComposition ae_BG_Bkg;
  
        public AnimatingAEComposition ae_FG_Bkg;

        public AnimatingAEComposition ae_Bkg;

        public AnimatingAEComposition ae_Sym_Wild;

        /// <summary>
        /// Filled in SetupAEComps with five compositions taken from filename positions 10 to 14.
        /// </summary>
        public AnimatingAEComposition[] ae_HelpScreens;

        public AnimatingAEComposition ae_HelpScreenBackground;

        public AnimatingAEComposition ae_BG_Sym_Scatter_Anticipation;

        public AnimatingAEComposition ae_BG_Sym_Scatter_Hit;

        public AnimatingAEComposition ae_FG_Sym_Scatter_Anticipation;

        public AnimatingAEComposition ae_FG_Sym_Scatter_Hit;

        public AnimatingAEComposition ae_FiveOfAKind;

        public AnimatingAEComposition ae_PressToSpin;

        public AnimatingAEComposition ae_TallyFreeGames;

        public AnimatingAEComposition ae_TallyCredits;

        public AnimatingAEComposition ae_TallyMoreFreeGames;

        public AnimatingAEComposition ae_FG_Sym_1x;
            
        public AnimatingAEComposition ae_FG_Sym_2x;
  
        public AnimatingAEComposition ae_FG_Sym_5x;

        /// <summary>
        /// Holds 15 entries indexed by symbol id; an entry is null where that id has no tile map
        /// name.
        /// </summary>
        public AnimatingTileMap[] pAnims_MainSymbols;

        /// <summary>
        /// Free-game counterpart of pAnims_MainSymbols, with the same indexing and the same null
        /// entries.
        /// </summary>
        public AnimatingTileMap[] pAnims_FreeSymbols;

        public PhantomTexture pTexture_Info_02_Logo;

        public PhantomTexture pTexture_Info_03_BonsReelsInPlay;

        public NewPhantomParticleSystem pParticle_Transition;

        public PhantomSample pSample_ReelStop1_4;

        public PhantomSample pSample_ReelStop5;

        public PhantomSample pSample_BonusTrig;

        public PhantomSample pSample_FiveOfAKind;

        public PhantomSample pSample_FS_Bangup;

        public PhantomSample pSample_FS_Stinger;

        public PhantomSample pSample_FS_Intro;

        public PhantomSample pSample_FS_Loop;

        public PhantomSample pSample_FS_Outro;

        public PhantomSample pSample_FS_Orb_Whoosh;

        public PhantomSample pSample_GameIntro;

        /// <summary>
        /// Sized for nine samples, one per Rack file; SetupSounds fills it from nine indices, so
        /// the two lengths must stay equal or the loop runs past the end.
        /// </summary>
        public PhantomSample[] pSamples_Bangup = new PhantomSample[9];

        public PhantomFont pTallyFont;

        public CoordLoader coordLoader;

        public MathLoader mathLoader;

        /// <summary>
        /// Order matters: SetupAEComps reads this array by literal index and the AE_* constants
        /// mirror these positions, so inserting a name shifts every later index in both places.
        /// </summary>
        private string[] sAECompFilenames = new string[] {
            "BG_Bkg_AECompData",
            "BG_Sym_Scatter_Anticipation_AECompData",
            "BG_Sym_Scatter_Hit_AECompData",
            "Bkg_AECompData",
            "FG_Bkg_AECompData",
            "FG_Sym_Bonus_1x_AECompData",
            "FG_Sym_Bonus_2x_AECompData",
            "FG_Sym_Bonus_5x_AECompData",
            "FG_Sym_Scatter_Anticipation_AECompData",
            "FG_Sym_Scatter_Hit_AECompData",
            "Help_01_AECompData",
            "Help_02_AECompData",
            "Help_03_AECompData",
            "Help_04_AECompData",
            "Help_05_AECompData",
            "Help_Bkg_AECompData",
            "Overlay_5OfAKind_AECompData",
            "Overlay_PressToSpin_AECompData",
            "Sym_Wild_AECompData",
            "Tally_Credits_AECompData",
            "Tally_FreeGames_AECompData",
            "Tally_MoreFreeGames_AECompData"};
        
        /// <summary>
        /// Read by literal index in SetupSounds, with positions mirrored by the SND_* constants;
        /// for example, position 18, "WoHo", becomes the five-of-a-kind sample.
        /// </summary>
        private string[] sSampleFilenames = new string[] {
            "MS_BG_Ant_1_01",
            "MS_CreditRackStop_Key_of_D_01",
            "MS_FG_Credit_Sync_01",
            "MS_FG_Intro_Transition_02",
            "MS_FG_Loop_01",
            "MS_FG_ORB_Whoosh_01",
            "MS_FG_Outro_Transition_01",
            "Rack_1",
            "Rack_2",
            "Rack_3",
            "Rack_4",
            "Rack_5",
            "Rack_6",
            "Rack_7",
            "Rack_8",
            "Rack_9",
            "ST_BG_ReelStop1-4",
            "ST_BG_ReelStop5",
            "WoHo",
            "MS_GameIntro"};

        /// <summary>
        /// A single entry, read at index 0, which matches PARTICLE_TRANSITION.
        /// </summary>
        private string[] sParticleFilenames = new string[] {
            "MajesticStag_BG_FG_Transition"};
        
        /// <summary>
        /// Passes the atlas to the base class as its ILoader.
        /// </summary>
        public MajesticStagHDAssetMap(Atlas atlas) : base((ILoader)atlas)
        {
        }

        protected override void InitAssetConfigs()
        {
            // The base registration runs first, and this game's bundle config is appended after
            // it.
            base.InitAssetConfigs();

            // All of this game's files go into one config tied to this bundle name.
            AssetConfig assetConfig = new AssetConfig("MajesticStagHD.unity3d");
            AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Alpha", 1);
            AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "NonAlpha", 2);
            
            assetConfig.AddFileToLoad(new JsonAssetData("Fonts"));
            // Compositions are registered with the inherited view width and height.
            assetConfig.AddAECompositionToAssetConfig(sAECompFilenames, viewWidth, viewHeight);
            assetConfig.AddSoundsToAssetConfig(sSampleFilenames);
            assetConfig.AddParticlesToAssetConfig(sParticleFilenames);
            // The math and coordinate documents load as plain text and are parsed only later, in
            // InitializeAssets.
            assetConfig.AddFileToLoad(new AssetData(_DOC_MATH, AssetType.Text));
            assetConfig.AddFileToLoad(new AssetData(_DOC_COORDS, AssetType.Text));
            
            assetConfigs.Add(assetConfig);
        }
        
        protected override void InitializeAssets()
        {
            // The base initialization runs before any lookup here.
            base.InitializeAssets();

            // The loaders are created before the Setup calls, so they are in place once asset
            // setup starts.
            mathLoader = GetMathLoader(_DOC_MATH, false, false);
            coordLoader = GetCoordLoader(_DOC_COORDS);

            SetupAEComps();
            SetupTextures();
            SetupSymbols();
            SetupSounds();
            SetupParticles();
            SetupFonts();
        }
        
        private void SetupAEComps()
        {
            ae_BG_Bkg = GetAeComposition(sAECompFilenames[0]);
            ae_FG_Bkg = GetAeComposition(sAECompFilenames[4]);
            ae_Bkg = GetAeComposition(sAECompFilenames[3]);
            ae_Sym_Wild = GetAeComposition(sAECompFilenames[18]);
            ae_BG_Sym_Scatter_Anticipation = GetAeComposition(sAECompFilenames[1]);
            ae_BG_Sym_Scatter_Hit = GetAeComposition(sAECompFilenames[2]);
            ae_FG_Sym_Scatter_Anticipation = GetAeComposition(sAECompFilenames[8]);
            ae_FG_Sym_Scatter_Hit = GetAeComposition(sAECompFilenames[9]);
            ae_FiveOfAKind = GetAeComposition(sAECompFilenames[16]);
            // The press-to-spin overlay is set to loop so it keeps repeating while shown.
            ae_PressToSpin = GetAeComposition(sAECompFilenames[17]); ae_PressToSpin.SetLoopFlag(true);
            ae_TallyFreeGames = GetAeComposition(sAECompFilenames[20]);
            ae_TallyCredits = GetAeComposition(sAECompFilenames[19]);
            ae_TallyMoreFreeGames = GetAeComposition(sAECompFilenames[21]);
            ae_FG_Sym_1x = GetAeComposition(sAECompFilenames[5]);
            ae_FG_Sym_2x = GetAeComposition(sAECompFilenames[6]);
            ae_FG_Sym_5x = GetAeComposition(sAECompFilenames[7]);

            // These are the positions of Help_01 to Help_05; the help background at position 15 is
            // kept in its own field rather than in this list.
            int[] helpScreenIndices = new int[] {
                10,
                11,
                12,
                13,
                14};
            ae_HelpScreenBackground = GetAeComposition(sAECompFilenames[15]);
            ae_HelpScreens = new AnimatingAEComposition[helpScreenIndices.Length];
            // Maps each slot to its filename position: i = 0 gives compIndex 10,
            // "Help_01_AECompData", and i = 4 gives 14, "Help_05_AECompData".
            for (int i = 0; i < helpScreenIndices.Length; i++)
            {
                int compIndex = helpScreenIndices[i];
                ae_HelpScreens[i] = GetAeComposition(sAECompFilenames[compIndex]);
            }
        }
        
        private void SetupTextures()
        {
            // Both info textures are looked up by name through GetPhantomTextureFromJSON.
            pTexture_Info_02_Logo = GetPhantomTextureFromJSON("Info_02");
            pTexture_Info_03_BonsReelsInPlay = GetPhantomTextureFromJSON("Info_03");
        }
        
        private void SetupSymbols()
        {
            // Entry i pairs with symbol id i from MajesticStagHDSlotEnums. Ids 0 (wild) and 12 to
            // 14 (bonus, reel 2 wild and reel 4 wild) have no tile map name, and the wild's art
            // comes from ae_Sym_Wild instead.
            string[] BaseSymbolNames = new string[] {
                string.Empty,
                "Sym_A",
                "Sym_B",
                "Sym_C",
                "Sym_D",
                "Sym_E",
                "BG_Sym_F",
                "BG_Sym_G",
                "BG_Sym_H",
                "BG_Sym_I",
                "BG_Sym_J",
                "BG_Sym_K",
                string.Empty,
                string.Empty,
                string.Empty
            };
            
            // Shares the A to E names with the base set, while F to K use the FG_ variants.
            string[] FreeSymbolNames = new string[] {
                string.Empty,
                "Sym_A",
                "Sym_B",
                "Sym_C",
                "Sym_D",
                "Sym_E",
                "FG_Sym_F",
                "FG_Sym_G",
                "FG_Sym_H",
                "FG_Sym_I",
                "FG_Sym_J",
                "FG_Sym_K",
                string.Empty,
                string.Empty,
                string.Empty 
            };

            // Both arrays hold 15 entries, one per symbol id, matching SYMBOL_COUNT.
            pAnims_MainSymbols = new AnimatingTileMap[15];
            pAnims_FreeSymbols = new AnimatingTileMap[15];
            
            for (int i = 0; i < 15; i++)
            {
                PhantomTileMap pTileMap;
                string[] tileMapNames;
                // Ids marked by an empty name are stored as null, so readers of these arrays must
                // expect null entries.
                if (BaseSymbolNames[i] == string.Empty) {
                    pAnims_MainSymbols[i] = null;
                } else {
                    // A fresh one-name array is passed each time because GetPhantomTileMap takes
                    // an array of names.
                    tileMapNames = new string[] { BaseSymbolNames[i] };
                    pTileMap = GetPhantomTileMap(tileMapNames);
                    pAnims_MainSymbols[i] = new AnimatingTileMap(pTileMap, null, 0, 0, 0, 0f, false, 0f, 0, 0);
                }

                if (FreeSymbolNames[i] == string.Empty) {
                    pAnims_FreeSymbols[i] = null;
                } else {
                    tileMapNames = new string[] { FreeSymbolNames[i] };
                    pTileMap = GetPhantomTileMap(tileMapNames);
                    pAnims_FreeSymbols[i] = new AnimatingTileMap(pTileMap, null, 0, 0, 0, 0f, false, 0f, 0, 0);
                }
            }
        }
        
        private void SetupSounds()
        {
            // The reel-stop samples come from positions 16 and 17; the bonus trigger uses position
            // 0, "MS_BG_Ant_1_01", and five-of-a-kind uses 18.
            pSample_ReelStop1_4 = GetPhantomSample(sSampleFilenames[16]);
            pSample_ReelStop5 = GetPhantomSample(sSampleFilenames[17]);
            pSample_BonusTrig = GetPhantomSample(sSampleFilenames[0]);
            pSample_FiveOfAKind = GetPhantomSample(sSampleFilenames[18]);

            int i;
            int[] bangUpIndices = new int[] {
                7,
                8,
                9,
                10,
                11,
                12,
                13,
                14,
                15        
            };
            // Copies Rack_1 to Rack_9 in order: i = 0 reads position 7, "Rack_1", into
            // pSamples_Bangup[0], and i = 8 reads 15, "Rack_9", into slot 8.
            for (i = 0; i < bangUpIndices.Length; i++ )
            {
                pSamples_Bangup[i] = GetPhantomSample(sSampleFilenames[bangUpIndices[i]]);
            }
            
            // The free-spin samples take positions 1 to 6, and the game intro sample takes 19.
            pSample_FS_Bangup = GetPhantomSample(sSampleFilenames[2]);
            pSample_FS_Stinger = GetPhantomSample(sSampleFilenames[1]);
            pSample_FS_Intro = GetPhantomSample(sSampleFilenames[3]);
            pSample_FS_Loop = GetPhantomSample(sSampleFilenames[4]);
            pSample_FS_Outro = GetPhantomSample(sSampleFilenames[6]);
            pSample_FS_Orb_Whoosh = GetPhantomSample(sSampleFilenames[5]);
            pSample_GameIntro = GetPhantomSample(sSampleFilenames[19]);
        }
        
        private void SetupParticles() {
            // Built from the single particle file registered in InitAssetConfigs.
            pParticle_Transition = GetNewParticleSystem(sParticleFilenames[0]);
            pParticle_Transition.ActivateFullOffset();
        }

        private void SetupFonts() {
            // Reads glyphs with the given prefix from the "Fonts" JSON that InitAssetConfigs
            // registers.
            pTallyFont = GetPhantomFont("Fonts", "Tally_Font_");
        }
        
        /// <summary>
        /// Because this override is virtual, every sample SetupSounds fetches passes through here
        /// and leaves with bUseNewSoundFunctionality set to true.
        /// </summary>
        public override PhantomSample GetPhantomSample(string sSoundName)
        {
            PhantomSample pPhantomSample = base.GetPhantomSample(sSoundName);
            pPhantomSample.bUseNewSoundFunctionality = true;
            return pPhantomSample; 
        }
    }
}
