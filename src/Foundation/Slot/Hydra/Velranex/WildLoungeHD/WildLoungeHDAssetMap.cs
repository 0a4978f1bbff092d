/*
 * Declares and loads the assets of one slot game bundle in two passes over the same names.
 * InitAssetConfigs lists files to pull from WildLoungeHD.unity3d into a single AssetConfig, and
 * InitializeAssets later looks them up by name and stores them in the public fields: coordinate
 * and math loaders first, then sounds, compositions, particles and the font, then the symbol
 * arrays. A name registered in the first pass must be looked up with the identical string in the
 * second, which is why the pay page and symbol names in both passes are built from the same
 * constants. All sound lookups go through the GetPhantomSample override at the end.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLoungeHD
{
	/// <summary>
	/// Public fields hold the assets for the game code; each keeps its field initializer value
	/// (null, an empty array slot or a freshly constructed sample) until InitializeAssets assigns
	/// it.
	/// </summary>
	public class WildLoungeHDAssetMap : AssetMap
	{
		/// <summary>
		/// Number of pay pages; it sizes pAEComp_PayPages and bounds both the registration loop and
		/// the lookup loop, so a new page needs a composition named from CONST_STR_HELP_PAGE_PREFIX
		/// for its index.
		/// </summary>
		private const int CONST_NUM_HELP_PAGES = 4;
		/// <summary>
		/// Must equal the length of CONST_STR_SYMBOL_POST, which holds 15 names; both loops index
		/// that array with i, so a larger value throws IndexOutOfRangeException and a smaller one
		/// drops the last names. It is not tied to SYMBOL_COUNT, which is 13.
		/// </summary>
		private const int CONST_NUM_SYMBOLS = 15;
		/// <summary>
		/// The page index is appended after this prefix and before CONST_STR_AE_POST, so page 2
		/// becomes "WildLoungeHD_Pay_P0_02_AECompData".
		/// </summary>
		private const string CONST_STR_HELP_PAGE_PREFIX = "WildLoungeHD_Pay_P0_0";
		private const string CONST_STR_AE_POST = "_AECompData";
		private const string CONST_STR_SYMBOL_PREFIX = "SYM_XX_";
		/// <summary>
		/// Symbol composition names are prefix plus entry plus CONST_STR_AE_POST, so entry 1 gives
		/// "SYM_XX_AA_Win_AECompData"; entry i lands in pAEComp_SymbolWins[i], so code reading that
		/// array depends on this order.
		/// </summary>
		private static readonly string[] CONST_STR_SYMBOL_POST = new string[] { "Wild_Win", "AA_Win", "BB_Win", "CC_Win",
			"DD_Win", "EE_Win", "RA_Win", "RK_Win", "RQ_Win", "RJ_Win", "R10_Win", "R9_Win", "Matches_Win", "Wild_Stack", "Matches_Hit" };
		
		private const float _STANDARD_FPS = 16.0f;

		/// <summary>
		/// Set in InitializeAssets from the "wildlounge96" text asset registered in
		/// InitAssetConfigs; null before then.
		/// </summary>
		public MathLoader ml_WildLounge;
		/// <summary>
		/// Set in InitializeAssets from the "WildLoungeHDcoords" text asset; null before then.
		/// </summary>
		public CoordLoader cl_WildLounge;
		
		public AnimatingAEComposition pAEComp_Background_BG;					//1x
		public AnimatingAEComposition pAEComp_Background_FS;					//1x
		public AnimatingAEComposition pAEComp_FiveOfAKind;						//1x
		public AnimatingAEComposition pAEComp_BigWin;							//1x
		public AnimatingAEComposition pAEComp_MoreFreeSpin;						//1x
		public AnimatingAEComposition pAEComp_FSTally;							//1x
		public AnimatingAEComposition pAEComp_ReelFrame;					    //1x
		public AnimatingAEComposition pAEComp_Info;								//1x
		public AnimatingAEComposition pAEComp_PreCog;							//1x
		/// <summary>
		/// Replaced by InitSymbols with a new array of WildLoungeHDSlotEnums.SYMBOL_COUNT slots,
		/// one per symbol id 0 to 12, as is pAnims_FreeSymbols.
		/// </summary>
		public AnimatingTileMap[] pAnims_BaseSymbols;							//13x
		public AnimatingTileMap[] pAnims_FreeSymbols;							//13x
		public AnimatingAEComposition pAEComp_TransIn_TrafficLight;				//1x
		public AnimatingAEComposition pAEComp_TransIn;							//1x
		public AnimatingAEComposition pAEComp_TransOut;							//1x
		public NewPhantomParticleSystem pParticle_ANTP_Bubble;					//1x
		public NewPhantomParticleSystem pParticle_PLT_Bubble;					//1x
		public PhantomFont pFont_Tally;											//1x

		/// <summary>
		/// Created with CONST_NUM_HELP_PAGES slots; InitTextures stores page i's composition at
		/// index i.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_PayPages = new AnimatingAEComposition[CONST_NUM_HELP_PAGES];	//4x
		/// <summary>
		/// Created with CONST_NUM_SYMBOLS slots; InitTextures stores the composition for
		/// CONST_STR_SYMBOL_POST[i] at index i.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_SymbolWins = new AnimatingAEComposition[CONST_NUM_SYMBOLS];	//15x
		
		// Audio---> //
		
		public PhantomSample[] pSamples_anticipation = new PhantomSample[3];		//3x
		/// <summary>
		/// The array length, not a separate constant, decides how many numbered keys InitSounds
		/// requests, here SND_ST1_BG_CR1 to SND_ST1_BG_CR9 and SND_anticipation1 to 3 for
		/// pSamples_anticipation, so resizing either array needs the same number of matching keys
		/// in InitAssetConfigs.
		/// </summary>
		public PhantomSample[] pSamples_ST1_BG_CR = new PhantomSample[9];			//9x
		/// <summary>
		/// InitSounds assigns each of these fields the sample looked up by key, replacing the
		/// object created here.
		/// </summary>
		public PhantomSample pSample_5ofakind = new PhantomSample();				//1x
		public PhantomSample pSample_FGIntro = new PhantomSample();					//1x
		public PhantomSample pSample_FGLoop = new PhantomSample();					//1x
		public PhantomSample pSample_FGMoreFG = new PhantomSample();				//1x
		public PhantomSample pSample_FGOutro = new PhantomSample();					//1x
		public PhantomSample pSample_FGOutroCreditRack = new PhantomSample();		//1x
		public PhantomSample pSample_FGOutroCreditRackEnd = new PhantomSample();	//1x
		public PhantomSample pSample_FGRollUp = new PhantomSample();				//1x
		public PhantomSample pSample_FGRollUpEnd = new PhantomSample();				//1x
		public PhantomSample pSample_fgstartpress_1 = new PhantomSample();			//1x
		public PhantomSample pSample_fgstartpressloop = new PhantomSample();		//1x
		public PhantomSample pSample_PreCogBG = new PhantomSample();				//1x
		public PhantomSample pSample_PressSpinToStartFG = new PhantomSample();		//1x
		public PhantomSample pSample_ProgressiveAlarm = new PhantomSample();		//1x
		public PhantomSample pSample_Set3_CoinsAndGems = new PhantomSample();		//1x
		public PhantomSample pSample_ST_BG_ReelStop1to4 = new PhantomSample();		//1x
		public PhantomSample pSample_ST_BG_ReelStop5 = new PhantomSample();			//1x
		public PhantomSample pSample_WildStack = new PhantomSample();				//1x
		public PhantomSample pSample_WLGameIntro = new PhantomSample();				//1x
		public PhantomSample pSample_hopperCoins = new PhantomSample();				//1x
		public PhantomSample pSample_hopperCoinsClap = new PhantomSample();			//1x

		/// <summary>
		/// Passes the atlas to AssetMap; all loading work happens in the InitAssetConfigs and
		/// InitializeAssets overrides.
		/// </summary>
		public WildLoungeHDAssetMap(Atlas atlas) : base (atlas)
		{
			
		}
		/// <summary>
		/// The base call runs before this game's config is built and appended, so whatever the base
		/// registers is set up first.
		/// </summary>
		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			
			AssetConfig theConfig = new AssetConfig("WildLoungeHD.unity3d");

			AssetMapHelper.AddJsonFilesToAssetConfig(theConfig, "Alpha", 1);
			AssetMapHelper.AddJsonFilesToAssetConfig(theConfig, "NonAlpha", 2);
			// Font data comes from the "Fonts" group; InitTextures fetches the tally font from the
			// group named "Fonts1".
			AssetMapHelper.AddJsonFilesToAssetConfig(theConfig, "Fonts", 1);

			// Text assets that InitializeAssets turns into ml_WildLounge and cl_WildLounge through
			// GetMathLoader and GetCoordLoader.
			theConfig.AddFileToLoad(new AssetData("wildlounge96", AssetType.Text));
			theConfig.AddFileToLoad(new AssetData("WildLoungeHDcoords", AssetType.Text));

			theConfig.AddFileToLoad(new WrappedAssetData("PART_Bubbles_FRM_Antp_Reels", typeof(NewPhantomParticleSystem)));
			theConfig.AddFileToLoad(new WrappedAssetData("PART_Bubbles_XX_PLT", typeof(NewPhantomParticleSystem)));
			// Compositions are registered with the inherited viewWidth and viewHeight;
			// InitTextures fetches them by these same names.
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_5OAK_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_CEL_BigWin_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_CEL_Tally_MoreFG_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_CEL_WinCredits_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_FRM_XX_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_INF_PLT_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_PLT_BG_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_PLT_FG_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_TRN_FG_Start_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_TRN_City_Idle_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_TRN_FG_City_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_TRN_BG_City_Full_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_FRM_Antp_Reels_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			theConfig.AddFileToLoad(new WrappedAssetData("WildLoungeHD_TRN_FG_StartFull_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));

			// Must stay in step with the lookup loop in InitTextures; both build their names from
			// the same constants and the same loop bound.
			for (int i = 0; i < CONST_NUM_HELP_PAGES; i++)
			{
				theConfig.AddFileToLoad(new WrappedAssetData(CONST_STR_HELP_PAGE_PREFIX + i.ToString() + CONST_STR_AE_POST, typeof(AnimatingAEComposition), viewWidth, viewHeight));
			}

			for(int i = 0; i < CONST_NUM_SYMBOLS; i++)
			{
				theConfig.AddFileToLoad(new WrappedAssetData(CONST_STR_SYMBOL_PREFIX + CONST_STR_SYMBOL_POST[i] + CONST_STR_AE_POST, 
					typeof(AnimatingAEComposition), viewWidth, viewHeight));
			}

			// Each sound is registered under an SND_ key followed by a second name; InitSounds
			// retrieves by the SND_ key only, so renaming a sound means changing that key in both
			// methods.
			theConfig.AddFileToLoad(new AssetData("SND_Fiveofakind", "Fiveofakind", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_anticipation1", "anticipation1", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_anticipation2", "anticipation2", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_anticipation3", "anticipation3", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_FGIntro", "FGIntro", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_FGLoop", "FGLoop", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_FGMoreFG", "FGMoreFG", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_FGOutro", "FGOutro", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_FGOutroCreditRack", "FGOutroCreditRack", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_FGOutroCreditRackEnd", "FGOutroCreditRackEnd", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_FGRollUp", "FGRollUp", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_FGRollUpEnd", "FGRollUpEnd", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_fgstartpress_1", "fgstartpress_1", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_fgstartpressloop", "fgstartpressloop", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_PreCogBG", "PreCogBG", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_PressSpinToStartFG", "PressSpinToStartFG", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ProgressiveAlarm", "ProgressiveAlarm", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_Set3_CoinsAndGems", "Set3_CoinsAndGems", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST_BG_ReelStop1_4", "ST_BG_ReelStop1_4", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST_BG_ReelStop5", "ST_BG_ReelStop5", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST1_BG_CR1", "ST1_BG_CR1", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST1_BG_CR2", "ST1_BG_CR2", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST1_BG_CR3", "ST1_BG_CR3", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST1_BG_CR4", "ST1_BG_CR4", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST1_BG_CR5", "ST1_BG_CR5", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST1_BG_CR6", "ST1_BG_CR6", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST1_BG_CR7", "ST1_BG_CR7", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST1_BG_CR8", "ST1_BG_CR8", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_ST1_BG_CR9", "ST1_BG_CR9", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_WildStack", "WildStack", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_WLGameIntro", "WLGameIntro", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_hopperCoins", "hopperCoins", AssetType.Audio));
			theConfig.AddFileToLoad(new AssetData("SND_hopperCoinsClap", "hopperCoinsClap", AssetType.Audio));

			// Appends the finished config to the inherited assetConfigs list.
			assetConfigs.Add(theConfig);
		}

		/// <summary>
		/// Loaders come first, then the three Init helpers; none of the helpers reads a field
		/// another one sets, so their order only matters if that changes.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			
			//COORDINATES//
			cl_WildLounge = GetCoordLoader("WildLoungeHDcoords");

			//MATH//
			ml_WildLounge = GetMathLoader("wildlounge96", false, false);
			
			InitSounds();
			InitTextures();
			InitSymbols();
		}

		/// <summary>
		/// Fetches particle systems, compositions and the tally font by the names registered in
		/// InitAssetConfigs, then fills the pay page and symbol arrays at matching indexes.
		/// </summary>
		void InitTextures()
		{
			pParticle_ANTP_Bubble = GetNewParticleSystem("PART_Bubbles_FRM_Antp_Reels");
			pParticle_PLT_Bubble = GetNewParticleSystem("PART_Bubbles_XX_PLT");
			
			pAEComp_Background_BG = GetAeComposition("WildLoungeHD_PLT_BG_AECompData");
			pAEComp_Background_FS = GetAeComposition("WildLoungeHD_PLT_FG_AECompData");
			pAEComp_FiveOfAKind = GetAeComposition("WildLoungeHD_5OAK_AECompData");
			pAEComp_BigWin = GetAeComposition("WildLoungeHD_CEL_BigWin_AECompData");
			pAEComp_MoreFreeSpin = GetAeComposition("WildLoungeHD_CEL_Tally_MoreFG_AECompData");
			pAEComp_FSTally = GetAeComposition("WildLoungeHD_CEL_WinCredits_AECompData");
			pAEComp_ReelFrame = GetAeComposition("WildLoungeHD_FRM_XX_AECompData");
			pAEComp_Info = GetAeComposition("WildLoungeHD_INF_PLT_AECompData");
			// pAEComp_PreCog reads the FRM_Antp_Reels composition, the same base name the
			// pParticle_ANTP_Bubble particle system is loaded under.
			pAEComp_PreCog = GetAeComposition("WildLoungeHD_FRM_Antp_Reels_AECompData");

			// Field names and asset names differ here: TransIn_TrafficLight reads
			// TRN_FG_StartFull, TransIn reads TRN_FG_City and TransOut reads TRN_BG_City_Full.
			pAEComp_TransIn_TrafficLight = GetAeComposition("WildLoungeHD_TRN_FG_StartFull_AECompData");
			pAEComp_TransIn = GetAeComposition("WildLoungeHD_TRN_FG_City_AECompData");
			pAEComp_TransOut = GetAeComposition("WildLoungeHD_TRN_BG_City_Full_AECompData");

			pFont_Tally = GetPhantomFont("Fonts1", "TallyFont_");
			
			//Help Box//
			for(int i = 0; i < CONST_NUM_HELP_PAGES; i++)
			{
				pAEComp_PayPages[i] = GetAeComposition(CONST_STR_HELP_PAGE_PREFIX + i.ToString() + CONST_STR_AE_POST);
			}

			//Symbol wins//
			for (int i = 0; i < CONST_NUM_SYMBOLS; i++)
			{
				pAEComp_SymbolWins[i] = GetAeComposition(CONST_STR_SYMBOL_PREFIX + CONST_STR_SYMBOL_POST[i] + CONST_STR_AE_POST);
			}
		}

		/// <summary>
		/// Every call here dispatches to the GetPhantomSample override below, so each sample stored
		/// has bUseNewSoundFunctionality set to true.
		/// </summary>
		void InitSounds()
		{
			// The loop runs from 1 to Length and stores into i - 1, mapping one-based names to
			// zero-based slots: i = 1 fetches "SND_anticipation1" into index 0 and i = 3 fetches
			// "SND_anticipation3" into index 2.
			for (int i = 1; i <= pSamples_anticipation.Length; i++)
			{
				pSamples_anticipation[i - 1] = GetPhantomSample("SND_anticipation" + i.ToString());
			}

			// Same scheme for nine samples: SND_ST1_BG_CR1 goes to index 0 and SND_ST1_BG_CR9 to
			// index 8.
			for (int i = 1; i <= pSamples_ST1_BG_CR.Length; i++)
			{
				pSamples_ST1_BG_CR[i - 1] = GetPhantomSample("SND_ST1_BG_CR" + i.ToString());
			}


			pSample_5ofakind = GetPhantomSample("SND_Fiveofakind");
			pSample_FGIntro = GetPhantomSample("SND_FGIntro");
			pSample_FGLoop = GetPhantomSample("SND_FGLoop");
			pSample_FGMoreFG = GetPhantomSample("SND_FGMoreFG");
			pSample_FGOutro = GetPhantomSample("SND_FGOutro");
			pSample_FGOutroCreditRack = GetPhantomSample("SND_FGOutroCreditRack");
			pSample_FGOutroCreditRackEnd = GetPhantomSample("SND_FGOutroCreditRackEnd");
			pSample_FGRollUp = GetPhantomSample("SND_FGRollUp");
			pSample_FGRollUpEnd = GetPhantomSample("SND_FGRollUpEnd");
			pSample_fgstartpress_1 = GetPhantomSample("SND_fgstartpress_1");
			pSample_fgstartpressloop = GetPhantomSample("SND_fgstartpressloop");
			pSample_PreCogBG = GetPhantomSample("SND_PreCogBG");
			pSample_PressSpinToStartFG = GetPhantomSample("SND_PressSpinToStartFG");
			pSample_ProgressiveAlarm = GetPhantomSample("SND_ProgressiveAlarm");
			pSample_Set3_CoinsAndGems = GetPhantomSample("SND_Set3_CoinsAndGems");
			// The key uses "1_4" while the field name says 1to4; it matches the key registered in
			// InitAssetConfigs.
			pSample_ST_BG_ReelStop1to4 = GetPhantomSample("SND_ST_BG_ReelStop1_4");
			pSample_ST_BG_ReelStop5 = GetPhantomSample("SND_ST_BG_ReelStop5");
			pSample_WildStack = GetPhantomSample("SND_WildStack");
			pSample_WLGameIntro = GetPhantomSample("SND_WLGameIntro");
			pSample_hopperCoins = GetPhantomSample("SND_hopperCoins");
			pSample_hopperCoinsClap = GetPhantomSample("SND_hopperCoinsClap");
		}

		string[] CreateZeroBaseStringArrayForAsset(string sBaseAssetName, int iLastFrameNumber)
		{
			string[] returnVal = new string[iLastFrameNumber];

			for (int i = 0; i < iLastFrameNumber; i++)
			{
				returnVal[i] = AssetMapHelper.CreateAssetString(sBaseAssetName, i - 1);
			}

			return returnVal;
		}

		/// <summary>
		/// Creates fresh base and free-spin symbol arrays with SYMBOL_COUNT (13) slots, indexed by
		/// the SYMBOL_ ids 0 to 12; calling it again discards whatever the earlier arrays held.
		/// </summary>
		void InitSymbols()
		{
			pAnims_BaseSymbols = new AnimatingTileMap[WildLoungeHDSlotEnums.SYMBOL_COUNT];
			pAnims_FreeSymbols = new AnimatingTileMap[WildLoungeHDSlotEnums.SYMBOL_COUNT];
		}

		/// <summary>
		/// Wraps the base lookup and sets bUseNewSoundFunctionality to true on the returned sample
		/// before handing it back; being an override, it is also reached by calls made through the
		/// base type.
		/// </summary>
		public override PhantomSample GetPhantomSample(string sSoundName)
		{
			PhantomSample returnVal = base.GetPhantomSample(sSoundName);

			returnVal.bUseNewSoundFunctionality = true;

			return returnVal;
		}
	}
}
