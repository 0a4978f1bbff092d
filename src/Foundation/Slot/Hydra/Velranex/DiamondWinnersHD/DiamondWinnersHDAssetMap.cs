/*
 * Registers and then resolves every asset the DiamondWinnersHD game takes from one bundle: fonts,
 * math and coordinate text, After Effects compositions, sounds and particle systems.
 * InitAssetConfigs builds a single AssetConfig for "DiamondWinnersHD.unity3d", queues each file by
 * name and adds the config to assetConfigs. InitializeAssets fetches the same names and stores the
 * results in public fields. The two phases share names through constants, literals and the
 * aeComptTextFileNames array. AddAECompsToConfig fills that array and SetupAEComps reads it back
 * by index, so registration has to run before resolution.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD {
	public class DiamondWinnersHDAssetMap : AssetMap
	{
		#region Common AssetMap Variables
		/// <summary>
		/// Name of the math text asset. It is used both to queue the file and to build mathLoader,
		/// so the two uses stay in step through this one constant.
		/// </summary>
		private const string _DOC_MATH = "diamondwinners96";
		/// <summary>
		/// Name of the coordinate text asset, shared in the same way by the queueing step and
		/// SetupLoaders.
		/// </summary>
		private const string _DOC_COORDS = "DiamondWinners_Unity";
		private const float _STANDARD_FRAMERATE = 30.0f;
		/// <summary>
		/// Count of respin bonus number compositions. It sizes pAEComp_RespinBonusNumber and bounds
		/// the registration loop in InitAssetConfigs.
		/// </summary>
		private const int CONST_NUM_RESPINBONUS = 5;
		private const string CONST_STR_AE_POST = "_AECompData";
		/// <summary>
		/// Joined with a number and CONST_STR_AE_POST to form each respin bonus number composition
		/// name; index 0 of the loops yields "CEL_RespinBonus_Numbers4_AECompData".
		/// </summary>
		private const string CONST_STR_RESPIN_BONUS_PREFIX = "CEL_RespinBonus_Numbers";
		#endregion

		#region Fileload Stuff
		#region Animation files
		public AnimatingTileMap[] pAnims_MainSymbols;
		public AnimatingTileMap[] pAnims_FreeSymbols;
		#region AECOMP Loading Data
		/// <summary>
		/// Set in AddAECompsToConfig to 29 names. SetupAEComps resolves entry i into
		/// aeCompAnimations[i], so reordering this list changes which composition each index holds.
		/// </summary>
		public string[] aeComptTextFileNames;
		/// <summary>
		/// Filled by SetupAEComps in the same order as aeComptTextFileNames; right after loading,
		/// index 0 has layer 1 disabled.
		/// </summary>
		public AnimatingAEComposition[] aeCompAnimations;
		#endregion
		#endregion

		#region Particles
		/// <summary>
		/// Eight winline spark systems. SetupParticles assigns them by index: 0 LtoR, 1 RtoL, 2
		/// TtoB, 3 BtoT, 4 TLtoBR, 5 BLtoTR, 6 BRtoTL, 7 TRtoBL.
		/// </summary>
		public NewPhantomParticleSystem[] pParticle_Winlines = new NewPhantomParticleSystem[8];
		public NewPhantomParticleSystem pParticle_RingBox;
		public NewPhantomParticleSystem pParticle_RisingPinkBlobs;
		public NewPhantomParticleSystem pParticle_DiamondLineFrame;
		public NewPhantomParticleSystem pParticle_CoinSpray_Level1;
		public NewPhantomParticleSystem pParticle_CoinSpray_Level2;
		#endregion
		#region Data Loaders
		/// <summary>
		/// Both loaders are built in SetupLoaders from the text assets queued under _DOC_MATH and
		/// _DOC_COORDS.
		/// </summary>
		public CoordLoader coordLoader;
		public MathLoader mathLoader;
		#endregion
		#region Samples
		/// <summary>
		/// Every sample field stays null until SetupSounds assigns it during InitializeAssets.
		/// </summary>
		public PhantomSample pSample_BG_Intro = null;
		public PhantomSample pSample_BG_Five_Of_A_Kind = null;
		/// <summary>
		/// SetupSounds allocates nine entries, and indices 0 to 8 hold the
		/// Casino_BG_CreditRack_FadeIn files 01 to 09 in order.
		/// </summary>
		public PhantomSample[] pSample_BG_BangUps = null;
		/// <summary>
		/// Three entries, with Ant1 to Ant3 at indices 0 to 2.
		/// </summary>
		public PhantomSample[] pSample_BG_Bonus_Symbol_Ant = null;
		public PhantomSample pSample_BG_ReelStops = null;

		public PhantomSample pSample_FS_TransIn = null;
		public PhantomSample pSample_FS_WaitLoop = null;
		public PhantomSample pSample_FS_Loop = null;
		public PhantomSample pSample_FS_HitWild = null;
		public PhantomSample pSample_FS_CreditSync = null;
		public PhantomSample pSample_FS_CreditStop = null;
		public PhantomSample pSample_FS_TransOut = null;

		/// <summary>
		/// Respin samples come from the SND_BIW_Respin_ files; pSample_ReSpin_SymbolHit is loaded
		/// from the DiamondReelIgnite file.
		/// </summary>
		public PhantomSample pSample_ReSpin_TransIn = null;
		public PhantomSample pSample_ReSpin_Loop = null;
		public PhantomSample pSample_ReSpin_FirstWin = null;
		public PhantomSample pSample_ReSpin_AdditionalWin = null;
		public PhantomSample pSample_ReSpin_WinsFinish = null;
		public PhantomSample pSample_ReSpin_CreditRack = null;
		public PhantomSample pSample_ReSpin_CreditStop = null;
		public PhantomSample pSample_ReSpin_SymbolHit = null;
		public PhantomSample pSample_ReSpin_TransOut = null;
		#endregion
		#region AECOMPS
		/// <summary>
		/// SetupAEComps puts the plain winline composition at index 0, the Winline45 one at 1 and
		/// the Winline90 one at 2.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_Winlines = new AnimatingAEComposition[3];
		public AnimatingAEComposition pAEComp_FiveOfAKind;
		public AnimatingAEComposition pAEComp_RespinFeatureTrigger;
		public AnimatingAEComposition pAEComp_RespinExplosion;
		public AnimatingAEComposition pAEComp_RespinPLT;
		public AnimatingAEComposition pAEComp_RespinSYM;
		public AnimatingAEComposition pAEComp_RespinDiamondLines;
		/// <summary>
		/// Element i is loaded from the name built with i+4, so elements 0 to 4 use the numbers 4
		/// to 8.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_RespinBonusNumber = new AnimatingAEComposition[CONST_NUM_RESPINBONUS];
		public AnimatingAEComposition pAEComp_RespinTallyEnter;
		public AnimatingAEComposition pAEComp_RespinTallyExit;
		/// <summary>
		/// Assigned in SetupParticles rather than SetupAEComps, from a composition that is also
		/// entry 9 of aeComptTextFileNames.
		/// </summary>
		public AnimatingAEComposition pAECOMP_JewelExpolosionWithRedBox;
		public AnimatingAEComposition AEComp_Dividers;
		#endregion
		#region Fonts
		/// <summary>
		/// All three fonts are resolved in SetupFonts from the "Fonts1" group, each picked out by a
		/// name prefix.
		/// </summary>
		public PhantomFont pFont_Grey;
		public PhantomFont pFont_Color;
		public PhantomFont pFont_Tally;
		#endregion
		#region Payline Setup
		/// <summary>
		/// Parsed in InitializeAssets from the text of the DiamondWinnersHD_PaylineConfig asset.
		/// </summary>
		public PaylineConfigData pPaylineConfig;
		#endregion
		#endregion

		/// <summary>
		/// Adds nothing to base construction; all asset work happens in the InitAssetConfigs and
		/// InitializeAssets overrides.
		/// </summary>
		public DiamondWinnersHDAssetMap (Atlas atlas) : base(atlas)
		{
			
		}

		/// <summary>
		/// Runs the base setup first, then queues every file by name, and only at the end adds the
		/// finished config to assetConfigs. Each name queued here must equal the string later
		/// passed to a Get call in InitializeAssets or its helpers, because both sides meet only
		/// through these name strings.
		/// </summary>
		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfigFromBundle = new AssetConfig("DiamondWinnersHD.unity3d");

			#region Fonts
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfigFromBundle,"Alpha", 1);
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfigFromBundle,"NonAlpha", 2);
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfigFromBundle,"Fonts", 1);
			#endregion
			#region Load Math/Coords
			// Math, payline config and coordinates are queued as plain text assets; math and
			// coordinates reuse the constants read again by SetupLoaders.
			assetConfigFromBundle.AddFileToLoad(new AssetData(_DOC_MATH,AssetType.Text));
			assetConfigFromBundle.AddFileToLoad(new AssetData("DiamondWinnersHD_PaylineConfig",AssetType.Text));
			assetConfigFromBundle.AddFileToLoad(new AssetData(_DOC_COORDS,AssetType.Text));
			#endregion
			#region AECOMPS
			// Queues the 29 list-driven compositions first, and as a side effect sets
			// aeComptTextFileNames, which SetupAEComps reads later.
			AddAECompsToConfig(assetConfigFromBundle);
			// Compositions are wrapped with the current viewWidth and viewHeight, unlike the
			// particle systems, which are queued without a view size.
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("CEL_XX_Winline_AECompData", 		typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("CEL_XX_Winline45_AECompData", 	typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("CEL_XX_Winline90_AECompData", 	typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("Dividers_AECompData", 			typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("CEL_XX_5OfAKind_AECompData", 				typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("CEL_FS_Congratulations_Respin_AECompData", typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PLT_FS_RespinBonus_AECompData", 			typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("CEL_RespinBonus_Symbols_AECompData", 	typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PLT_RespinBonus_DiamondIndicator_AECompData",	typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("ANTC_XX_JewelExpolosion_AECompData", typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("CEL_FS_Credits_Tally_Intro_AECompData", typeof(AnimatingAEComposition),viewWidth,viewHeight));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("CEL_FS_Credits_Tally_Exit_AECompData", typeof(AnimatingAEComposition),viewWidth,viewHeight));
			// Queues the five respin bonus number compositions. As i runs from 0 to 4, the names
			// run from Numbers4 to Numbers8, the same names SetupAEComps rebuilds.
			for(int i=0; i<CONST_NUM_RESPINBONUS; i++)
			{
				assetConfigFromBundle.AddFileToLoad(new WrappedAssetData((CONST_STR_RESPIN_BONUS_PREFIX + (i+4) + CONST_STR_AE_POST), typeof(AnimatingAEComposition),viewWidth,viewHeight));
			}
			#endregion
			#region Sounds
			AddSoundsToConfig(assetConfigFromBundle);
			#endregion	
			#region Particles
			AddParticlesToConfig(assetConfigFromBundle);
			#endregion	
			// The config is added to the inherited assetConfigs list after base.InitAssetConfigs
			// has run and after every file above has been queued.
			assetConfigs.Add(assetConfigFromBundle);
		}

		/// <summary>
		/// Wraps the base lookup so that each sample fetched through this map has
		/// bUseNewSoundFunctionality set to true before it is returned. SetupSounds fetches every
		/// sample field through this override, so all of them carry the flag.
		/// </summary>
		public override PhantomSample GetPhantomSample(string sSoundName)
		{
			PhantomSample pSample = base.GetPhantomSample(sSoundName);
			pSample.bUseNewSoundFunctionality = true;
			return pSample;
		}

		/// <summary>
		/// Resolves assets after the base initialization. None of the Setup methods reads a field
		/// set by another, so their order among themselves does not matter, but all of them need
		/// the names queued in InitAssetConfigs.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			SetupLoaders();
			SetupAEComps();
			SetupSounds();
			SetupParticles();
			SetupFonts();

			// The payline text is looked up by the same literal name queued in InitAssetConfigs
			// and then parsed into PaylineConfigData.
			pPaylineConfig = new PaylineConfigData(GetTextAsset("DiamondWinnersHD_PaylineConfig").text);
		}


		/// <summary>
		/// Builds the math and coordinate loaders from the text assets queued under the shared
		/// constants; the two false flags are passed to GetMathLoader as they stand.
		/// </summary>
		void SetupLoaders()
		{
			mathLoader = GetMathLoader(_DOC_MATH, false, false);
			coordLoader = GetCoordLoader(_DOC_COORDS);
		}

		#region Setup AECOMPS
		/// <summary>
		/// Fetches compositions by name into fields. It depends on AddAECompsToConfig having set
		/// aeComptTextFileNames during InitAssetConfigs; otherwise the loop indexes a null array
		/// and throws.
		/// </summary>
		void SetupAEComps()
		{
			// The fixed count of 29 equals the number of names in aeComptTextFileNames. The list
			// and this count have to change together, or the loop reads past the end or leaves
			// names unfetched.
			aeCompAnimations = new AnimatingAEComposition[29];
			for (int i = 0; i < 29; i++) 
			{
				aeCompAnimations[i] = GetAeComposition(aeComptTextFileNames[i]);
				if(i == 0)
				{
					// Only the composition named by entry 0 of the list gets layer 1 disabled,
					// right after it is fetched.
					aeCompAnimations[i].SetLayerDisabled(1, true);
				}
			}
			pAEComp_Winlines[0] = GetAeComposition("CEL_XX_Winline_AECompData");
			pAEComp_Winlines[1] = GetAeComposition("CEL_XX_Winline45_AECompData");
			pAEComp_Winlines[2] = GetAeComposition("CEL_XX_Winline90_AECompData");
			pAEComp_FiveOfAKind = GetAeComposition("CEL_XX_5OfAKind_AECompData");
			pAEComp_RespinFeatureTrigger = GetAeComposition("CEL_FS_Congratulations_Respin_AECompData");
			pAEComp_RespinPLT = GetAeComposition("PLT_FS_RespinBonus_AECompData");
			// Layers 33 through 65 inclusive, 33 layers in all, are disabled on this composition
			// right after it is fetched.
			for(int i=33; i<=65; i++)
				pAEComp_RespinPLT.SetLayerDisabled(i, true);
			pAEComp_RespinSYM = GetAeComposition("CEL_RespinBonus_Symbols_AECompData");
			pAEComp_RespinDiamondLines = GetAeComposition("PLT_RespinBonus_DiamondIndicator_AECompData");
			pAEComp_RespinExplosion = GetAeComposition("ANTC_XX_JewelExpolosion_AECompData");
			pAEComp_RespinTallyEnter = GetAeComposition("CEL_FS_Credits_Tally_Intro_AECompData");
			pAEComp_RespinTallyExit = GetAeComposition("CEL_FS_Credits_Tally_Exit_AECompData");
			// The literal 5 matches CONST_NUM_RESPINBONUS, the size of pAEComp_RespinBonusNumber,
			// and the names rebuilt here are the ones queued in InitAssetConfigs; for i = 2 the
			// name is "CEL_RespinBonus_Numbers6_AECompData".
			for(int i=0; i<5; i++)
			{
				pAEComp_RespinBonusNumber[i] = GetAeComposition((CONST_STR_RESPIN_BONUS_PREFIX + (i+4) + CONST_STR_AE_POST));
			}
			// The Dividers composition was queued among the fixed winline entries, not through the
			// name list.
			AEComp_Dividers = GetAeComposition("Dividers_AECompData");
		}
		#endregion
		#region Setup Particles
		/// <summary>
		/// The winline slot each system lands in is fixed here by index, not by the order the
		/// systems were queued in AddParticlesToConfig.
		/// </summary>
		void SetupParticles()
		{
			pParticle_Winlines[0] = GetNewParticleSystem("PART_WinLineSparks_LtoR");
			pParticle_Winlines[1] = GetNewParticleSystem("PART_WinLineSparks_RtoL");
			pParticle_Winlines[2] = GetNewParticleSystem("PART_WinLineSparks_TtoB");
			pParticle_Winlines[3] = GetNewParticleSystem("PART_WinLineSparks_BtoT");
			
			pParticle_Winlines[4] = GetNewParticleSystem("PART_WinLineSparks_TLtoBR");
			pParticle_Winlines[5] = GetNewParticleSystem("PART_WinLineSparks_BLtoTR");
			pParticle_Winlines[6] = GetNewParticleSystem("PART_WinLineSparks_BRtoTL");
			pParticle_Winlines[7] = GetNewParticleSystem("PART_WinLineSparks_TRtoBL");
			
			pParticle_RingBox = GetNewParticleSystem("CEL_RingBox_FX_Part");
			pParticle_RisingPinkBlobs = GetNewParticleSystem("RisingPinkBlobs");
			pParticle_DiamondLineFrame = GetNewParticleSystem("PART_FRM_XX_DiamondLine");
			pParticle_CoinSpray_Level1 = GetNewParticleSystem("Velranex_Coin");
			pParticle_CoinSpray_Level2 = GetNewParticleSystem("Velranex_Coin_Diamonds");
			// This composition was queued through the aeComptTextFileNames list rather than
			// AddParticlesToConfig, and is fetched again here into its own field.
			pAECOMP_JewelExpolosionWithRedBox = GetAeComposition("CEL_BigCongrats_RingBox_SpinningParticles_AECompData");
		}
		#endregion
		#region Setup Fonts
		void SetupFonts()
		{
			pFont_Grey = GetPhantomFont("Fonts1", "RespinBonusFont_Grey_");
			pFont_Color = GetPhantomFont("Fonts1", "RespinTallyFont_");
			pFont_Tally = GetPhantomFont("Fonts1", "CreditsTallyFont_");
		}
		#endregion
		#region Setup Sounds
		/// <summary>
		/// Each name passed here is the first argument of the matching AssetData entry in
		/// AddSoundsToConfig, not the second, unprefixed one.
		/// </summary>
		void SetupSounds()
		{
			pSample_BG_Intro = GetPhantomSample("SND_DW_GameIntro");
			pSample_BG_Five_Of_A_Kind = GetPhantomSample("SND_BIW_5aK");
			pSample_BG_ReelStops = GetPhantomSample ("SND_Set3_BG_ReelStop1_4");

			pSample_BG_BangUps = new PhantomSample[9];
			pSample_BG_BangUps[0] = GetPhantomSample ("SND_Casino_BG_CreditRack_FadeIn_01");
			pSample_BG_BangUps[1] = GetPhantomSample ("SND_Casino_BG_CreditRack_FadeIn_02");
			pSample_BG_BangUps[2] = GetPhantomSample ("SND_Casino_BG_CreditRack_FadeIn_03");
			pSample_BG_BangUps[3] = GetPhantomSample ("SND_Casino_BG_CreditRack_FadeIn_04");
			pSample_BG_BangUps[4] = GetPhantomSample ("SND_Casino_BG_CreditRack_FadeIn_05");
			pSample_BG_BangUps[5] = GetPhantomSample ("SND_Casino_BG_CreditRack_FadeIn_06");
			pSample_BG_BangUps[6] = GetPhantomSample ("SND_Casino_BG_CreditRack_FadeIn_07");
			pSample_BG_BangUps[7] = GetPhantomSample ("SND_Casino_BG_CreditRack_FadeIn_08");
			pSample_BG_BangUps[8] = GetPhantomSample ("SND_Casino_BG_CreditRack_FadeIn_09");
			
			pSample_BG_Bonus_Symbol_Ant = new PhantomSample[3];
			pSample_BG_Bonus_Symbol_Ant[0] = GetPhantomSample ("SND_BIW_BG_Ant1");
			pSample_BG_Bonus_Symbol_Ant[1] = GetPhantomSample ("SND_BIW_BG_Ant2");
			pSample_BG_Bonus_Symbol_Ant[2] = GetPhantomSample ("SND_BIW_BG_Ant3");

			pSample_FS_TransIn = GetPhantomSample("SND_BIW_FG_TransIn");
			pSample_FS_WaitLoop = GetPhantomSample("SND_BIW_FG_WaitLoop");
			pSample_FS_Loop = GetPhantomSample("SND_BIW_FG_Loop");
			pSample_FS_HitWild = GetPhantomSample("SND_BIW_FG_LockingWild");
			pSample_FS_CreditSync = GetPhantomSample("SND_BIW_FG_CreditSync" );
			pSample_FS_CreditStop = GetPhantomSample("SND_BIW_FG_CreditStop" );
			pSample_FS_TransOut	= GetPhantomSample("SND_BIW_FG_TransOut");

			pSample_ReSpin_TransIn = GetPhantomSample ( "SND_BIW_Respin_TransIn" );
			pSample_ReSpin_Loop = GetPhantomSample ( "SND_BIW_Respin_Loop" );
			pSample_ReSpin_FirstWin = GetPhantomSample ( "SND_BIW_Respin_Wins_FirstWin" );
			pSample_ReSpin_AdditionalWin = GetPhantomSample ( "SND_BIW_Respin_Wins_AdditionalWin" );
			pSample_ReSpin_WinsFinish = GetPhantomSample ( "SND_BIW_Respin_Wins_Finish" );
			pSample_ReSpin_CreditRack = GetPhantomSample ( "SND_BIW_Respin_CreditRack" );
			pSample_ReSpin_CreditStop = GetPhantomSample ( "SND_BIW_Respin_CreditStop" );
			pSample_ReSpin_SymbolHit = GetPhantomSample ( "SND_BIW_Respin_DiamondReelIgnite" );
			pSample_ReSpin_TransOut = GetPhantomSample ( "SND_BIW_Respin_TransOut" );
		}
		#endregion
		#region Helper Functions
		/// <summary>
		/// Sets aeComptTextFileNames and queues each name as a composition sized to viewWidth and
		/// viewHeight. The array is kept as a field because SetupAEComps reads it back by index.
		/// </summary>
		void AddAECompsToConfig(AssetConfig assetConfigFromBundle)
		{
			aeComptTextFileNames = new string[]
			{
				"SYM_XX_Wild_AECompData",
				"SYM_XX_WhiteDiamond_Static_AECompData",
				"SYM_XX_OrangeDiamond_Static_AECompData",
				"SYM_XX_Heart_Static_AECompData",
				
				"SYM_XX_Ace_AECompData",
				"SYM_XX_King_AECompData",
				"SYM_XX_Queen_AECompData",
				"SYM_XX_Jack_AECompData",
				"SYM_XX_Ten_AECompData",
				
				"CEL_BigCongrats_RingBox_SpinningParticles_AECompData",
				"PLT_BG_Background_AECompData",
				"PLT_FS_Background_AECompData",
				"PLT_Respin_Background_AECompData",
				"PLT_Help_00_AECompData",
				"PLT_Help_01_AECompData",
				"PLT_Help_02_AECompData",
				"PLT_Help_03_AECompData",
				"PLT_Help_04_AECompData",
				"PLT_Help_05_AECompData",
				"PLT_Help_06_AECompData",
				"PLT_Help_07_AECompData",			
				"TRN_FS_FreeGames_Tally_AECompData",
				"SYM_Black_Rect_AECompData",
				"FRM_XX_DiamondLine_AECompData",
				"INF_PressToStart_AECompData",
				"SYM_XX_WildLock_AECompData",
				"SYM_XX_WhiteDiamond_AECompData",
				"SYM_XX_OrangeDiamond_AECompData",
				"SYM_XX_Heart_AECompData",
			};
			// One WrappedAssetData is queued per name, in list order.
			foreach(string fileName in aeComptTextFileNames)
			{
				assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(fileName, typeof(AnimatingAEComposition),viewWidth,viewHeight));
			}
		}
		/// <summary>
		/// Queues the thirteen particle systems, eight winline sparks and five others, that
		/// SetupParticles fetches by the same names; no view size is passed for these.
		/// </summary>
		void AddParticlesToConfig(AssetConfig assetConfigFromBundle)
		{
			#region Winlines
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PART_WinLineSparks_BLtoTR", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PART_WinLineSparks_BRtoTL", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PART_WinLineSparks_BtoT", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PART_WinLineSparks_LtoR", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PART_WinLineSparks_RtoL", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PART_WinLineSparks_TLtoBR", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PART_WinLineSparks_TRtoBL", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PART_WinLineSparks_TtoB", typeof(NewPhantomParticleSystem)));
			#endregion
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("CEL_RingBox_FX_Part", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("RisingPinkBlobs", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("PART_FRM_XX_DiamondLine", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("Velranex_Coin", typeof(NewPhantomParticleSystem)));
			assetConfigFromBundle.AddFileToLoad(new WrappedAssetData("Velranex_Coin_Diamonds", typeof(NewPhantomParticleSystem)));
		}
		/// <summary>
		/// Each audio entry pairs a lookup name with a second name that drops the "SND_" prefix;
		/// SetupSounds fetches by the first, prefixed name.
		/// </summary>
		void AddSoundsToConfig(AssetConfig assetConfigFromBundle)
		{
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_DW_GameIntro", "DW_GameIntro",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_5aK", "BIW_5aK",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_BG_Ant1", "BIW_BG_Ant1",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_BG_Ant2", "BIW_BG_Ant2",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_BG_Ant3", "BIW_BG_Ant3",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_FG_CreditStop", "BIW_FG_CreditStop",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_FG_CreditSync", "BIW_FG_CreditSync",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_FG_LockingWild", "BIW_FG_LockingWild",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_FG_Loop", "BIW_FG_Loop",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_FG_TransIn", "BIW_FG_TransIn",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_FG_TransOut", "BIW_FG_TransOut",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_FG_WaitLoop", "BIW_FG_WaitLoop",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_CreditRack", "BIW_Respin_CreditRack",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_CreditStop", "BIW_Respin_CreditStop",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_DiamondReelIgnite", "BIW_Respin_DiamondReelIgnite",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_Loop", "BIW_Respin_Loop",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_TransIn", "BIW_Respin_TransIn",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_TransOut", "BIW_Respin_TransOut",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_Wins_AdditionalWin", "BIW_Respin_Wins_AdditionalWin",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_Wins_Finish", "BIW_Respin_Wins_Finish",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_Wins_FirstWin", "BIW_Respin_Wins_FirstWin",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BIW_Respin_WinsSequence", "BIW_Respin_WinsSequence",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Set3_BG_ReelStop1_4", "Set3_BG_ReelStop1_4",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Casino_BG_CreditRack_FadeIn_01", "Casino_BG_CreditRack_FadeIn_01",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Casino_BG_CreditRack_FadeIn_02", "Casino_BG_CreditRack_FadeIn_02",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Casino_BG_CreditRack_FadeIn_03", "Casino_BG_CreditRack_FadeIn_03",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Casino_BG_CreditRack_FadeIn_04", "Casino_BG_CreditRack_FadeIn_04",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Casino_BG_CreditRack_FadeIn_05", "Casino_BG_CreditRack_FadeIn_05",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Casino_BG_CreditRack_FadeIn_06", "Casino_BG_CreditRack_FadeIn_06",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Casino_BG_CreditRack_FadeIn_07", "Casino_BG_CreditRack_FadeIn_07",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Casino_BG_CreditRack_FadeIn_08", "Casino_BG_CreditRack_FadeIn_08",AssetType.Audio));
			assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Casino_BG_CreditRack_FadeIn_09", "Casino_BG_CreditRack_FadeIn_09",AssetType.Audio));
		}
		#endregion
	}
}
