/*
 * Registers one bundle's textures, fonts, sounds, text documents, particle systems and animating
 * compositions for this slot game, then turns the loaded data into public fields that other code
 * reads. InitAssetConfigs adds every file to a single AssetConfig under a string key. After
 * loading, InitializeAssets runs a series of Setup methods that fetch those same keys back into
 * fields. A key used in a Setup method therefore has to be registered, spelled the same way, in
 * InitAssetConfigs or one of its two helpers. Both overrides call their base version before doing
 * their own work.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MayanTreasuresAssetMap : AssetMap
	{
		/// <summary>
		/// Key for the math text document. It is registered as Text in InitAssetConfigs and handed
		/// to GetMathLoader in SetupLoaders, so this one constant keeps both uses in step.
		/// </summary>
		private const string _DOC_MATH = "MayanTreasures96Percent";
		/// <summary>
		/// The coordinate document follows the same pattern and is read back through
		/// GetCoordLoader.
		/// </summary>
		private const string _DOC_COORDS = "MayanTreasuresHDUnityScreenCoords";
		
		/// <summary>
		/// Each composition key below is registered in AddAECompsToConfig with the view size and
		/// fetched back in SetupAEComps, so renaming one here changes both sides at once.
		/// </summary>
		private const string AECOMP_BONUS_SYMBOL_3_BONUS = "BonusSymboBonusAECompData";
		private const string AECOMP_FOK = "FiveOfAKindAECompData";
		private const string AECOMP_BONUS_SYMBOL_1_FREE = "FreeBonusSymbolAECompData";
		private const string AECOMP_BONUS_SYMBOL_2_GAMES = "GamesBonusSymbolAECompData";
		private const string AECOMP_INFO_1 = "Infotext1AnimAECompData";
		private const string AECOMP_INFO_2 = "Infotext2AnimAECompData";
		private const string AECOMP_SCATTER = "ScatterSymbolAECompData";
		private const string AECOMP_WILD = "WildSymbolAnimAECompData";
		private const string AECOMP_FG_WILD = "WildSymbolAnimFGAECompData";
		private const string AECOMP_WILD_2X = "WildAnim2xAECompData";
		private const string AECOMP_WILD_3X = "WildAnim3xAECompData";


		/// <summary>
		/// Frame rate given to every symbol animation built in SetupSymbols.
		/// </summary>
		private const float _STANDARD_FPS = 16.0f;
		private const float _TRANS_FPS = 12.0f;

		/*SYMBOLS MUST APPEAR IN THIS EXACT ORDER*/
		/*Wild Spin: 0*/
		/*Statue: 1*/
		/*Bracelet: 2*/
		/*Necklace: 3*/
		/*Butterfly: 4*/
		/*Frog: 5*/
		/*A: 6*/
		/*K: 7*/
		/*Q: 8*/
		/*J: 9*/
		/*5 Free: 10*/
		/*3 Freeplays: 11*/
		/*Retrigger Free: 12*/
		/*Scatter: 13*/
		/*Free Game Wild: 14*/
		/*3X Wild: 15*/
		/*2X Wild: 16*/
		
		public CoordLoader coordloader_MayanTreasures = null;
		public MathLoader mathLoader_MayanTreasures = null;
		
		public PhantomFont pFont_FSMeterFont;
		public PhantomFont pFont_TallyFont;

		/// <summary>
		/// Holds seventeen entries, indexed in the symbol order listed above; slot i is built from
		/// the i-th name returned by GetString_MainSymbols.
		/// </summary>
		public AnimatingTileMap[] pAnims_Symbols;
		
		public PhantomTexture pTexture_ReelPlate_Main = null;
		public PhantomTexture pTexture_ReelPlate_FS = null;
		public PhantomTexture pTexture_BigWin = null;
		public PhantomTexture pTexture_Plus1FreeGame = null;
		public PhantomTexture pTexture_HelpPageBkg = null;
		public PhantomTexture pTexture_Headline01 = null;
		public PhantomTexture pTexture_Pays01 = null;
		public PhantomTexture pTexture_Pays02 = null;
		public PhantomTexture pTexture_Pays03 = null;
		public PhantomTexture pTexture_Headline02 = null;
		public PhantomTexture pTexture_GamesHelpPart1 = null;
		public PhantomTexture pTexture_Headline03 = null;
		public PhantomTexture pTexture_GamesHelpPart2 = null;
		public PhantomTexture pTexture_Headline04 = null;
		public PhantomTexture pTexture_GameHelp01 = null;
		public PhantomTexture pTexture_ScatterPaysText = null;
		public PhantomTexture pTexture_ScatterDetails = null;
		public PhantomTexture pTexture_GameHelp02 = null;
		public PhantomTexture pTexture_Headline05 = null;
		public PhantomTexture pTexture_Paylines1Thru20 = null;
		public PhantomTexture pTexture_Headline06 = null;
		public PhantomTexture pTexture_Paylines21Thru40 = null;

		
		public AnimatingAEComposition aeComp_BigWinAnim = null;
		public AnimatingAEComposition aeComp_FOK = null;
		public AnimatingAEComposition aeComp_Infotext1 = null;
        public AnimatingAEComposition aeComp_Infotext2 = null;
        public AnimatingAEComposition aeComp_SymbolBonus1 = null;
        public AnimatingAEComposition aeComp_SymbolBonus2 = null;
        public AnimatingAEComposition aeComp_SymbolBonus3 = null;
        public AnimatingAEComposition aeComp_SymbolScatter = null;
        public AnimatingAEComposition aeComp_SymbolWild_X1 = null;
        public AnimatingAEComposition aeComp_SymbolWild_X2 = null;
        public AnimatingAEComposition aeComp_SymbolWild_X3 = null;
        public AnimatingAEComposition aeComp_SymbolWild_PlusFreeGames = null;
		public AnimatingAEComposition aeComp_Payline = null;
		public AnimatingAEComposition aeComp_ReelPayline = null;

		public NewPhantomParticleSystem pSystem_AwardScreenIntro = null;
		public NewPhantomParticleSystem pSystem_AwardScreenOutro = null;
		public NewPhantomParticleSystem pSystem_TouchToStartIntro = null;
		public NewPhantomParticleSystem pSystem_TouchToStartOutro = null;
		public NewPhantomParticleSystem pSystem_FreeGamesBurst = null;
		public NewPhantomParticleSystem pSystem_ReelPaylineAnim = null;
		/// <summary>
		/// Holds five systems, one per key from PaylineAnim0 to PaylineAnim4, built in
		/// SetupParticles.
		/// </summary>
		public NewPhantomParticleSystem[] pSystem_PaylineAnims = null;

		public PhantomSample pSample_BigWin;
		public PhantomSample pSample_CoinBurst;
		public PhantomSample pSample_MT_FG_CreditStop;
		public PhantomSample pSample_MT_FG_CreditSync;
		public PhantomSample pSample_MT_FG_Loop_02;
		public PhantomSample pSample_MT_FG_Intro;
		public PhantomSample pSample_MT_FG_Intro_CreditSync;
		public PhantomSample pSample_MT_FG_Intro_Loop;
		public PhantomSample pSample_MT_FG_Outro_03;
		/// <summary>
		/// Holds two entries, filled from SND_MT_Plus1FG0 and SND_MT_Plus1FG1, which are both
		/// registered from the source name "MT_Plus1FG".
		/// </summary>
		public PhantomSample[] pSamples_MT_Plus1FG;
		public PhantomSample pSample_MT_WaitStinger;
		public PhantomSample pSample_ST_BG_ReelStop1_4;
		public PhantomSample pSample_ST_BG_ReelStop5;
		public PhantomSample pSample_ST1_BG_Ant1;
		public PhantomSample pSample_ST1_BG_Ant2;
		public PhantomSample pSample_ST1_BG_Ant3;
		public PhantomSample pSample_TOE_Pyramid_2;
		public PhantomSample pSample_UWinBell;
		public PhantomSample pSample_INTRO;
		
		/// <summary>
		/// Sized here rather than in SetupSounds. SetupSounds fills index n from key
		/// SND_ST1_BG_CR(n+1), so index 0 holds CR1 and index 8 holds CR9; the length of 9 matches
		/// the nine CR registrations in InitAssetConfigs.
		/// </summary>
		public PhantomSample[] pSample_Celebrations = new PhantomSample[9];
		/// <summary>
		/// Uses the same scheme for reel spins: index 0 holds ReelSpin1 and index 2 holds
		/// ReelSpin3.
		/// </summary>
		public PhantomSample[] pSample_ST1_BG_ReelSpin = new PhantomSample[3];


		/// <summary>
		/// Passes the atlas straight to the base class; all registration and lookup happens later
		/// in the two overrides.
		/// </summary>
		public MayanTreasuresAssetMap(Atlas atlas) : base(atlas)
		{
		}
		
		protected override void InitAssetConfigs()
		{
			// Call base method first because it is initializing the asset configs and adding platform spacific asset configs.
			base.InitAssetConfigs();

			// INIT your List of asset configs eg. assetConfigs.Add() in here.
			
			AssetConfig assetConfigFromBundle = new AssetConfig ("MayanTreasuresHD.unity3d");
			
			// The three calls add the "Alpha", "NonAlpha" and "Fonts" JSON groups with different
			// integer arguments. SetupFonts later asks for a sheet named "Fonts1", so the names
			// built for the "Fonts" group must line up with that.
			AssetMapHelper.AddJsonFilesToAssetConfig (assetConfigFromBundle, "Alpha", 1);
			AssetMapHelper.AddJsonFilesToAssetConfig (assetConfigFromBundle, "NonAlpha", 3);
			AssetMapHelper.AddJsonFilesToAssetConfig (assetConfigFromBundle, "Fonts", 1);
			
			// Both text documents go into the same bundle config as everything else, keyed by the
			// constants that SetupLoaders uses.
			assetConfigFromBundle.AddFileToLoad (new AssetData (_DOC_MATH, AssetType.Text));
			assetConfigFromBundle.AddFileToLoad (new AssetData (_DOC_COORDS, AssetType.Text));
			
			// The two helpers add to this same config object, so they must run before the object
			// is added to assetConfigs at the end of the method.
			AddAECompsToConfig(assetConfigFromBundle);
			AddParticlesToConfig(assetConfigFromBundle);
			
			//audio
			
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_BigWin", "BigWin", AssetType.Audio));
			// For each sound, the first argument is the key that SetupSounds passes to
			// GetPhantomSample and the second names the source asset. The keys carry an SND_
			// prefix that the source names lack.
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_CoinBurst", "CoinBurst", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_FG_CreditStop", "MT_FG_CreditStop", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_FG_CreditSync", "MT_FG_CreditSync", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_FG_Loop_02", "MT_FG_Loop_02", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_FG_Intro", "MT_FG_Intro-1", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_FG_Intro_CreditSync", "MT_FG_Intro-1_CreditSync", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_FG_Outro_03", "MT_FG_Outro_03-1", AssetType.Audio));
			// Registered as SND_MT_Intro_Loop, but SetupSounds stores it in
			// pSample_MT_FG_Intro_Loop.
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_Intro_Loop", "MT_Intro_Loop", AssetType.Audio));
			// Two keys point at one source so that pSamples_MT_Plus1FG can hold two separate
			// entries.
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_Plus1FG0", "MT_Plus1FG", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_Plus1FG1", "MT_Plus1FG", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_WaitStinger", "MT_WaitStinger", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST_BG_ReelStop1-4", "ST_BG_ReelStop1-4", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST_BG_ReelStop5", "ST_BG_ReelStop5", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_Ant1", "ST1_BG_Ant1", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_Ant2", "ST1_BG_Ant2", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_Ant3", "ST1_BG_Ant3", AssetType.Audio));
			// The nine CR keys fill pSample_Celebrations in order; adding a tenth would also need
			// that array's size raised.
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_CR1", "ST1_BG_CR1", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_CR2", "ST1_BG_CR2", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_CR3", "ST1_BG_CR3", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_CR4", "ST1_BG_CR4", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_CR5", "ST1_BG_CR5", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_CR6", "ST1_BG_CR6", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_CR7", "ST1_BG_CR7", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_CR8", "ST1_BG_CR8", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_CR9", "ST1_BG_CR9", AssetType.Audio));
			// The three ReelSpin keys fill pSample_ST1_BG_ReelSpin in order, and its fixed length
			// of 3 depends on there being exactly three.
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_ReelSpin1", "ST1_BG_ReelSpin1", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_ReelSpin2", "ST1_BG_ReelSpin2", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_ST1_BG_ReelSpin3", "ST1_BG_ReelSpin3", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_TOE_Pyramid_2", "TOE_Pyramid_2", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_UWinBell", "UWinBell", AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad (new AssetData ("SND_MT_SLOT_INTRO", "MT_SLOT_INTRO", AssetType.Audio));

			// Added last, after every file, including those from both helpers, has been registered
			// on it.
			assetConfigs.Add(assetConfigFromBundle);		
		}
		
		protected override void InitializeAssets()
		{
			// Init your assets eg: Base.assets["YourAsset"] = ..... in here.
			
			base.InitializeAssets();
			
			// Each Setup step reads keys that InitAssetConfigs registered. SetupSymbols is the
			// exception: it builds its tile map from the names in GetString_MainSymbols, not from
			// a registered key.
			SetupTextures();
			SetupSymbols();
			SetupFonts();
			SetupSounds();
			SetupLoaders();
			
			SetupParticles();

			
			SetupAEComps();
		}
		
		/// <summary>
		/// Looks up each texture by name through GetPhantomTextureFromJSON. None of these names is
		/// registered one by one in InitAssetConfigs.
		/// </summary>
		private void SetupTextures()
		{
			pTexture_ReelPlate_Main = GetPhantomTextureFromJSON("BSReelPlate");
			pTexture_ReelPlate_FS = GetPhantomTextureFromJSON("FSReelPlate");
			pTexture_Plus1FreeGame = GetPhantomTextureFromJSON("Plus1FreeGame");
			pTexture_BigWin = GetPhantomTextureFromJSON("BigWinGraphic");
			pTexture_GameHelp01 = GetPhantomTextureFromJSON("GameHelp01");
			pTexture_GameHelp02 = GetPhantomTextureFromJSON("GameHelp02");
			pTexture_GamesHelpPart1 = GetPhantomTextureFromJSON("GamesHelpPart1");
			pTexture_GamesHelpPart2 = GetPhantomTextureFromJSON("GamesHelpPart2");
			pTexture_Headline01 = GetPhantomTextureFromJSON("Headline01");
			pTexture_Headline02 = GetPhantomTextureFromJSON("Headline02");
			pTexture_Headline03 = GetPhantomTextureFromJSON("Headline03");
			pTexture_Headline04 = GetPhantomTextureFromJSON("Headline04");
			pTexture_Headline05 = GetPhantomTextureFromJSON("Headline05");
			pTexture_Headline06 = GetPhantomTextureFromJSON("Headline06");
			pTexture_HelpPageBkg = GetPhantomTextureFromJSON("HelpPageBkg");
			pTexture_Pays01 = GetPhantomTextureFromJSON("Pays01");
			pTexture_Pays02 = GetPhantomTextureFromJSON("Pays02");
			pTexture_Pays03 = GetPhantomTextureFromJSON("Pays03");
			pTexture_Paylines1Thru20 = GetPhantomTextureFromJSON("Paylines1Thru20");
			pTexture_Paylines21Thru40 = GetPhantomTextureFromJSON("Paylines21Thru40");
			pTexture_ScatterDetails = GetPhantomTextureFromJSON("ScatterDetails");
			pTexture_ScatterPaysText = GetPhantomTextureFromJSON("ScatterPaysText");

		}
		
		private void SetupSymbols()
		{
			// The length 17 and the loop bound below must both equal the number of names in
			// GetString_MainSymbols.
			pAnims_Symbols = new AnimatingTileMap[17];
			// One tile map covers all seventeen symbol images, named in the fixed order of
			// GetString_MainSymbols.
			PhantomTileMap ptex_Symbols = GetPhantomTileMap(GetString_MainSymbols());
			/*SYMBOLS MUST APPEAR IN THIS EXACT ORDER*/
			/*Wild Spin: 0*/
			/*Statue: 1*/
			/*Bracelet: 2*/
			/*Necklace: 3*/
			/*Butterfly: 4*/
			/*Frog: 5*/
			/*A: 6*/
			/*K: 7*/
			/*Q: 8*/
			/*J: 9*/
			/*5 Free: 10*/
			/*3 Freeplays: 11*/
			/*Retrigger Free: 12*/
			/*Scatter: 13*/
			/*Free Game Wild: 14*/
			/*3X Wild: 15*/
			/*2X Wild: 16*/
			for(int i = 0; i < 17; i++)
			{
				// The same i goes into every integer argument, and the same tile map into both map
				// arguments, so slot i is tied to name i. For example, i = 13 gives
				// "ScatterSymbol" and i = 16 gives "Wild2xSymbol".
				pAnims_Symbols[i] = new AnimatingTileMap (ptex_Symbols, ptex_Symbols, i, i, i, _STANDARD_FPS);
			}
		}
		
		private void SetupFonts()
		{
			// Both fonts come from the "Fonts1" sheet and are told apart by their name prefix.
			pFont_FSMeterFont = base.GetPhantomFont ("Fonts1", "FSMeterFont_");
			pFont_TallyFont = base.GetPhantomFont ("Fonts1", "TallyFont_");
		}
		
		/// <summary>
		/// Every key here matches a registration in InitAssetConfigs; the arrays at the end are
		/// filled by fixed index.
		/// </summary>
		private void SetupSounds()
		{
			pSample_BigWin = base.GetPhantomSample("SND_BigWin");
			pSample_CoinBurst = base.GetPhantomSample("SND_CoinBurst");
			pSample_MT_FG_CreditStop = base.GetPhantomSample("SND_MT_FG_CreditStop");
			pSample_MT_FG_CreditSync = base.GetPhantomSample("SND_MT_FG_CreditSync");
			pSample_MT_FG_Loop_02 = base.GetPhantomSample("SND_MT_FG_Loop_02");
			pSample_MT_FG_Intro= base.GetPhantomSample("SND_MT_FG_Intro");
			pSample_MT_FG_Intro_CreditSync= base.GetPhantomSample("SND_MT_FG_Intro_CreditSync");
			pSample_MT_FG_Outro_03 = base.GetPhantomSample("SND_MT_FG_Outro_03");
			pSample_MT_FG_Intro_Loop = base.GetPhantomSample("SND_MT_Intro_Loop");
			pSample_MT_WaitStinger = base.GetPhantomSample("SND_MT_WaitStinger");
			pSample_ST_BG_ReelStop1_4 = base.GetPhantomSample("SND_ST_BG_ReelStop1-4");
			pSample_ST_BG_ReelStop5 = base.GetPhantomSample("SND_ST_BG_ReelStop5");
			pSample_ST1_BG_Ant1 = base.GetPhantomSample("SND_ST1_BG_Ant1");
			pSample_ST1_BG_Ant2 = base.GetPhantomSample("SND_ST1_BG_Ant2");
			pSample_ST1_BG_Ant3 = base.GetPhantomSample("SND_ST1_BG_Ant3");
			pSample_TOE_Pyramid_2 = base.GetPhantomSample("SND_TOE_Pyramid_2");
			pSample_UWinBell = base.GetPhantomSample("SND_UWinBell");
			pSample_INTRO = base.GetPhantomSample("SND_MT_SLOT_INTRO");

			// Allocated fresh on each call, unlike pSample_Celebrations and
			// pSample_ST1_BG_ReelSpin, which are sized when the object is created.
			pSamples_MT_Plus1FG = new PhantomSample[2];
			pSamples_MT_Plus1FG[0] = base.GetPhantomSample("SND_MT_Plus1FG0");
			pSamples_MT_Plus1FG[1] = base.GetPhantomSample("SND_MT_Plus1FG1");
			
			pSample_Celebrations[0] = base.GetPhantomSample("SND_ST1_BG_CR1");
			pSample_Celebrations[1] = base.GetPhantomSample("SND_ST1_BG_CR2");
			pSample_Celebrations[2] = base.GetPhantomSample("SND_ST1_BG_CR3");
			pSample_Celebrations[3] = base.GetPhantomSample("SND_ST1_BG_CR4");
			pSample_Celebrations[4] = base.GetPhantomSample("SND_ST1_BG_CR5");
			pSample_Celebrations[5] = base.GetPhantomSample("SND_ST1_BG_CR6");
			pSample_Celebrations[6] = base.GetPhantomSample("SND_ST1_BG_CR7");
			pSample_Celebrations[7] = base.GetPhantomSample("SND_ST1_BG_CR8");
			pSample_Celebrations[8] = base.GetPhantomSample("SND_ST1_BG_CR9");
			
			pSample_ST1_BG_ReelSpin[0] = base.GetPhantomSample("SND_ST1_BG_ReelSpin1");
			pSample_ST1_BG_ReelSpin[1] = base.GetPhantomSample("SND_ST1_BG_ReelSpin2");
			pSample_ST1_BG_ReelSpin[2] = base.GetPhantomSample("SND_ST1_BG_ReelSpin3");
		}
		
		private void SetupLoaders()
		{
			// Uses the same constants that registered the two documents as Text assets.
			mathLoader_MayanTreasures = GetMathLoader(_DOC_MATH);
			coordloader_MayanTreasures = base.GetCoordLoader (_DOC_COORDS);
		}

		private void SetupAnimatedTileMaps()
		{
		}
		
		/// <summary>
		/// Fills eleven composition fields from the keys registered in AddAECompsToConfig, each
		/// through its shared constant.
		/// </summary>
		private void SetupAEComps()
		{
			aeComp_FOK =  GetAeComposition(AECOMP_FOK);
			aeComp_Infotext1 =  GetAeComposition(AECOMP_INFO_1);
			aeComp_Infotext2 = GetAeComposition(AECOMP_INFO_2);
			aeComp_SymbolBonus1 =  GetAeComposition (AECOMP_BONUS_SYMBOL_1_FREE);
			aeComp_SymbolBonus2 =  GetAeComposition (AECOMP_BONUS_SYMBOL_2_GAMES);
			aeComp_SymbolBonus3 = GetAeComposition(AECOMP_BONUS_SYMBOL_3_BONUS);
			aeComp_SymbolScatter =  GetAeComposition (AECOMP_SCATTER);
			aeComp_SymbolWild_X2 =  GetAeComposition (AECOMP_WILD_2X);
			aeComp_SymbolWild_X3 =  GetAeComposition (AECOMP_WILD_3X);
			aeComp_SymbolWild_X1 =  GetAeComposition (AECOMP_WILD);
			aeComp_SymbolWild_PlusFreeGames = GetAeComposition(AECOMP_FG_WILD);
		}
		
		
		/// <summary>
		/// Builds five payline systems in a loop plus six single systems, all from keys registered
		/// in AddParticlesToConfig.
		/// </summary>
		private void SetupParticles()
		{
			//payline anims
			pSystem_PaylineAnims = new NewPhantomParticleSystem[5];
			
			for (int i = 0; i < 5; i++)
			{
				// For i = 0 the key is "PaylineAnim0" and for i = 4 it is "PaylineAnim4", matching
				// the keys registered in AddParticlesToConfig.
				pSystem_PaylineAnims[i] = GetNewParticleSystem("PaylineAnim" + i);
			}
			
			pSystem_ReelPaylineAnim = GetNewParticleSystem("ReelPaylineAnim");
			pSystem_AwardScreenIntro = GetNewParticleSystem("AwardScreenIntro");
			pSystem_AwardScreenOutro = GetNewParticleSystem("AwardScreenOutro");
			pSystem_FreeGamesBurst = GetNewParticleSystem("FreeGamesBurst");
			pSystem_TouchToStartIntro = GetNewParticleSystem("TouchToStartIntro");
			pSystem_TouchToStartOutro = GetNewParticleSystem("TouchToStartOutro");
			
		}
		
		private void AddParticlesToConfig(AssetConfig assetConfigFromBundle)
		{
			
			for (int i = 0; i < 5; i++)
			{
				// Five distinct keys share the source name "PaylineAnim", so each payline slot has
				// its own registration; this loop bound and the one in SetupParticles must stay
				// equal.
				assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PaylineAnim" + i, "PaylineAnim", typeof(NewPhantomParticleSystem)));
			}
			
			// The three-argument form names the key and the source separately; here both are
			// "ReelPaylineAnim".
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("ReelPaylineAnim", "ReelPaylineAnim", typeof(NewPhantomParticleSystem)));
			// These five use the two-argument form, which gives only a name and the type.
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("AwardScreenIntro", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("AwardScreenOutro", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("FreeGamesBurst", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("TouchToStartIntro", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("TouchToStartOutro", typeof(NewPhantomParticleSystem)));
		}
		
		/// <summary>
		/// Every composition gets the viewWidth and viewHeight values inherited from the base
		/// class.
		/// </summary>
		private void AddAECompsToConfig(AssetConfig assetConfigFromBundle)
		{
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_BONUS_SYMBOL_3_BONUS, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_FOK, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_BONUS_SYMBOL_1_FREE, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_BONUS_SYMBOL_2_GAMES, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_INFO_1, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_INFO_2, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_SCATTER, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_WILD_2X, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_WILD_3X, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_WILD, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(AECOMP_FG_WILD, typeof(AnimatingAEComposition), viewWidth, viewHeight));
		}
		
		/// <summary>
		/// The position of each name is its symbol index and must follow the order listed in the
		/// field comments at the top; for example, "AceSymbol" is at 6 and "ScatterSymbol" at 13. A
		/// new array is built on every call.
		/// </summary>
		private string[] GetString_MainSymbols()
		{
			string[] mainSymbols = new string[] {
				"WildSymbol",
				"StatueSymbol",
				"BraceletSymbol",
				"NecklaceSymbol",
				"ButterflySymbol",
				"FrogSymbol",
				"AceSymbol",
				"KingSymbol",
				"QueenSymbol",
				"JackSymbol",
				"BonusSymbol1",
				"BonusSymbol2",
				"BonusSymbol3",
				"ScatterSymbol",
				"FreeGameSymbol",
				"Wild3xSymbol",
				"Wild2xSymbol"
			};
			return mainSymbols;
		}
		
		/// <summary>
		/// Gets the Animating Tile Map from a single file without counting leading 0's properly.
		/// </summary>
		/// <returns>The animating tile map.</returns>
		/// <param name="assetName">Base name of the frame assets.</param>
		/// <param name="size">Number of frames.</param>
		/// <param name="animSpeed">Animation speed.</param>
		private AnimatingTileMap getAnimatingTileMap(string assetName, int size, float animSpeed)
		{
			// Builds the frame names from assetName plus an underscore, with size entries.
			string[] texAssetList = AssetMapHelper.CreateStringArrayForAsset(assetName+"_", size);
			PhantomTileMap ptex_Anim = base.GetPhantomTileMap(texAssetList);
			
			// Frames run from 0 to size - 1; for size 12 that is frames 0 through 11, played at
			// animSpeed.
			AnimatingTileMap pAnim = new AnimatingTileMap(ptex_Anim, 0, size - 1, animSpeed);
			
			return pAnim;
		}
	}
}
