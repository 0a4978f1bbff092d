/*
 * Registers the files the Cherry Red HD game loads from one bundle, then looks them up again and
 * stores them in public fields for other game code to read. InitAssetConfigs builds a single
 * AssetConfig for "CherryRedHD.unity3d" and adds it to assetConfigs. That config lists JSON
 * groups, two text files, audio clips and AE compositions sized to viewWidth and viewHeight.
 * InitializeAssets fetches each asset by the same string name, so a name changed in one method
 * must also be changed in the other. Several arrays are filled by building names from a 1-based
 * counter, which ties each array length to how many numbered files are registered.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD {
	public class CherryRedHDAssetMap : AssetMap {
		/// <summary>
		/// Built in InitializeAssets from the "CherryRedChoords" text file registered in
		/// InitAssetConfigs.
		/// </summary>
		public CoordLoader cl_CR;
		/// <summary>
		/// Built in InitializeAssets from the "CherryRed96" text file registered in
		/// InitAssetConfigs.
		/// </summary>
		public MathLoader ml_CR;
		/// <summary>
		/// Thirteen symbol animations filled by InitSymbolTextures; each index is a symbol id from
		/// CherryRedHDEnums.
		/// </summary>
		public AnimatingTileMap[] pAnim_MainSymbols;  
		
		public PhantomTexture pTexture_SYM_XX_Border;
		public PhantomTexture pTexture_SYM_XX_Borderflames;

		public PhantomFont pFont_Mystery;
		public PhantomFont pFont_Payline;
		public PhantomFont pFont_Congrats;

		public PhantomSample pSample_CR_SLOT_INTRO;
		public PhantomSample pSample_CreditRack_End;
		public PhantomSample pSample_CreditRack_STEREO;
		public PhantomSample pSample_curtains;
		public PhantomSample pSample_freespinmusic1;
		/// <summary>
		/// Three clips, logo1 to logo3, stored at indices 0 to 2.
		/// </summary>
		public PhantomSample[] pSamples_logo;
		public PhantomSample pSample_newWindup;

		/// <summary>
		/// Thirteen clips; index i holds the clip named "rs" followed by i + 1, so index 0 is rs1
		/// and index 12 is rs13.
		/// </summary>
		public PhantomSample[] pSamples_rs;
		/// <summary>
		/// Five clips; index i holds "rstop" followed by i + 1, so rstop1 to rstop5 sit at indices
		/// 0 to 4.
		/// </summary>
		public PhantomSample[] pSamples_rstop;
		public PhantomSample pSample_RW_WheelSpin_01c;
		public PhantomSample pSample_RW_WheelStop_02;
		public PhantomSample pSample_top_prog_award;
		public PhantomSample pSample_total_box;
		public PhantomSample pSample_trans_1;

		public AnimatingAEComposition CEL_Anim_Congrats100_AECompData;
		public AnimatingAEComposition CEL_Anim_Congrats_AECompData;
		public AnimatingAEComposition CEL_Anim_Lv1_AECompData;
		public AnimatingAEComposition CEL_Anim_Lv2_AECompData;
		public AnimatingAEComposition CEL_Anim_Lv3_AECompData;
		public AnimatingAEComposition CEL_BO_Wheel_Sparkle_AECompData;
		public AnimatingAEComposition PLT_BG_AECompData;
		public AnimatingAEComposition PLT_BO_Anim_Cherry_AECompData;
		public AnimatingAEComposition PLT_BO_Anim_Touch_AECompData;
		public AnimatingAEComposition PLT_BO_Anim_Wheel_AECompData;
		public AnimatingAEComposition PLT_FS_AECompData;
		/// <summary>
		/// Five compositions, PLT_PAY1 to PLT_PAY5, stored at indices 0 to 4.
		/// </summary>
		public AnimatingAEComposition[] PAY_AEComps;
		public AnimatingAEComposition PLT_XX_BigWinner_AECompData;
		public AnimatingAEComposition TRN_Anim_Mystery_AECompData;
		public AnimatingAEComposition TRN_Anim_XX_AECompData;
			
		public CherryRedHDAssetMap(Atlas atlas) : base(atlas) {}
		
		protected override void InitAssetConfigs() {
			// The base configs are built first, and this game's config is appended to assetConfigs
			// after them at the end of the method.
			base.InitAssetConfigs();

			// Every asset below comes from this one bundle, and none of them is registered until
			// data is added to assetConfigs on the method's last line.
			AssetConfig data = new AssetConfig("CherryRedHD.unity3d");
			AssetMapHelper.AddJsonFilesToAssetConfig(data, "Alpha", 1);
			AssetMapHelper.AddJsonFilesToAssetConfig(data, "NonAlpha", 4);		
			AssetMapHelper.AddJsonFilesToAssetConfig(data, "Fonts", 1);
			
			// Read back in InitializeAssets by GetCoordLoader and GetMathLoader, which must use
			// exactly these names, spelling included.
			data.AddFileToLoad(new AssetData("CherryRedChoords", AssetType.Text));
			data.AddFileToLoad(new AssetData("CherryRed96", AssetType.Text));

			// Each clip uses its file name as its key. InitPhantomSamples rebuilds the names rs1
			// to rs13 and rstop1 to rstop5 from a counter, so a clip added to either series also
			// needs the matching array length raised.
			data.AddFileToLoad(new AssetData("rs1", "rs1", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs2", "rs2", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs3", "rs3", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs4", "rs4", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs5", "rs5", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs6", "rs6", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs7", "rs7", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs8", "rs8", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs9", "rs9", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs10", "rs10", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs11", "rs11", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs12", "rs12", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rs13", "rs13", AssetType.Audio));

			data.AddFileToLoad(new AssetData("rstop1", "rstop1", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rstop2", "rstop2", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rstop3", "rstop3", AssetType.Audio));			
			data.AddFileToLoad(new AssetData("rstop4", "rstop4", AssetType.Audio));
			data.AddFileToLoad(new AssetData("rstop5", "rstop5", AssetType.Audio));

			data.AddFileToLoad(new AssetData("CR_SLOT_INTRO", "CR_SLOT_INTRO", AssetType.Audio));
			data.AddFileToLoad(new AssetData("CreditRack_End", "CreditRack_End", AssetType.Audio));
			data.AddFileToLoad(new AssetData("CreditRack_STEREO", "CreditRack_STEREO", AssetType.Audio));			
			data.AddFileToLoad(new AssetData("freespinmusic1", "freespinmusic1", AssetType.Audio));
			data.AddFileToLoad(new AssetData("logo1", "logo1", AssetType.Audio));
			data.AddFileToLoad(new AssetData("logo2", "logo2", AssetType.Audio));
			data.AddFileToLoad(new AssetData("logo3", "logo3", AssetType.Audio));
			data.AddFileToLoad(new AssetData("total_box", "total_box", AssetType.Audio));
			data.AddFileToLoad(new AssetData("trans_1", "trans_1", AssetType.Audio));
			data.AddFileToLoad(new AssetData("curtains", "curtains", AssetType.Audio));
			data.AddFileToLoad(new AssetData("RW_WheelSpin_01c", "RW_WheelSpin_01c", AssetType.Audio));
			data.AddFileToLoad(new AssetData("RW_WheelStop_02", "RW_WheelStop_02", AssetType.Audio));
			data.AddFileToLoad(new AssetData("top_prog_award", "top_prog_award", AssetType.Audio));
			data.AddFileToLoad(new AssetData("newWindup", "newWindup", AssetType.Audio));
			
			// Every composition is wrapped with the current view size, and each registered name is
			// the key that InitAEComps passes to GetAeComposition.
			data.AddFileToLoad(new WrappedAssetData("PLT_BG_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			data.AddFileToLoad(new WrappedAssetData("PLT_BO_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			data.AddFileToLoad(new WrappedAssetData("PLT_FS_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			data.AddFileToLoad(new WrappedAssetData("CEL_Anim_Congrats100_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("CEL_Anim_Congrats_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("CEL_BO_Wheel_Sparkle_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("PLT_BO_Anim_Cherry_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("PLT_BO_Anim_Touch_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("PLT_BO_Anim_Wheel_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));		
			data.AddFileToLoad(new WrappedAssetData("TRN_Anim_Mystery_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("TRN_Anim_XX_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			// These names must stay numbered 1 to 5 with no gaps, because InitAEComps rebuilds
			// them in a loop instead of naming each one.
			data.AddFileToLoad(new WrappedAssetData("PLT_PAY1_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("PLT_PAY2_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("PLT_PAY3_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("PLT_PAY4_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("PLT_PAY5_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("CEL_Anim_Lv1_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("CEL_Anim_Lv2_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("CEL_Anim_Lv3_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
			data.AddFileToLoad(new WrappedAssetData("PLT_XX_BigWinner_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));			
						
			this.assetConfigs.Add(data);
		}
		
		protected override void InitializeAssets() {
			base.InitializeAssets();

			cl_CR = GetCoordLoader("CherryRedChoords");
			ml_CR = GetMathLoader("CherryRed96", false, false);
		
			InitPhantomFonts();
			InitPhantomTextures();
			InitPhantomSamples();
			InitSymbolTextures();
			InitAEComps();
		}
		
		private void InitAEComps() {
			CEL_Anim_Congrats100_AECompData = GetAeComposition("CEL_Anim_Congrats100_AECompData");
			CEL_Anim_Congrats_AECompData = GetAeComposition("CEL_Anim_Congrats_AECompData");
			CEL_BO_Wheel_Sparkle_AECompData = GetAeComposition("CEL_BO_Wheel_Sparkle_AECompData");
			// Loop flags and playback settings are set once at load time on the stored objects, so
			// code that plays these fields later finds them already configured.
			CEL_BO_Wheel_Sparkle_AECompData.SetLoopFlag(true);
			PLT_BG_AECompData = GetAeComposition("PLT_BG_AECompData");
			PLT_BO_Anim_Cherry_AECompData = GetAeComposition("PLT_BO_Anim_Cherry_AECompData");
			PLT_BO_Anim_Touch_AECompData = GetAeComposition("PLT_BO_Anim_Touch_AECompData");
			PLT_BO_Anim_Touch_AECompData.SetLoopFlag(true);
			PLT_BO_Anim_Wheel_AECompData = GetAeComposition("PLT_BO_Anim_Wheel_AECompData");
			PLT_FS_AECompData = GetAeComposition("PLT_FS_AECompData");
			TRN_Anim_XX_AECompData = GetAeComposition("TRN_Anim_XX_AECompData");
			
			// For i = 0 the loop builds "PLT_PAY1_AECompData", and for i = 4 it builds
			// "PLT_PAY5_AECompData".
			PAY_AEComps = new AnimatingAEComposition[5];		
			for (int i = 0; i < PAY_AEComps.Length; i++) {
				PAY_AEComps[i] = GetAeComposition("PLT_PAY" + (i+1).ToString() + "_AECompData");
			}
			
			CEL_Anim_Lv1_AECompData = GetAeComposition("CEL_Anim_Lv1_AECompData");
			// All three level compositions receive identical playback arguments, so a change meant
			// for one level must be made on its own line.
			CEL_Anim_Lv1_AECompData.SetPlaybackInfo(0, 89, 30.0f, true, 0.0f, 0, 30);
			CEL_Anim_Lv2_AECompData = GetAeComposition("CEL_Anim_Lv2_AECompData");
			CEL_Anim_Lv2_AECompData.SetPlaybackInfo(0, 89, 30.0f, true, 0.0f, 0, 30);
			CEL_Anim_Lv3_AECompData = GetAeComposition("CEL_Anim_Lv3_AECompData");
			CEL_Anim_Lv3_AECompData.SetPlaybackInfo(0, 89, 30.0f, true, 0.0f, 0, 30);
			TRN_Anim_Mystery_AECompData = GetAeComposition("TRN_Anim_Mystery_AECompData");
			PLT_XX_BigWinner_AECompData = GetAeComposition("PLT_XX_BigWinner_AECompData");
			PLT_XX_BigWinner_AECompData.SetLoopFlag(true);
		}
		
		private void InitPhantomFonts() {
			pFont_Mystery = GetPhantomFont("Fonts1", "Mystery");
			pFont_Payline = GetPhantomFont("Fonts1", "Payline");
			pFont_Congrats = GetPhantomFont("Fonts1", "Congrats");
		}
		
		private void InitPhantomTextures() {
			pTexture_SYM_XX_Border = GetPhantomTextureFromJSON("SYM_XX_Border");
			pTexture_SYM_XX_Borderflames = GetPhantomTextureFromJSON("SYM_XX_Borderflames");
		}
		
		private void InitPhantomSamples() {
			// The array length must equal the number of rs clips registered; with length 13 the
			// last lookup is "rs13".
			pSamples_rs = new PhantomSample[13];
			for (int i = 0; i < pSamples_rs.Length; i++) {
				pSamples_rs[i] = GetPhantomSample("rs" + (i+1).ToString());
			}
			
			pSamples_rstop = new PhantomSample[5];
			for (int i = 0; i < pSamples_rstop.Length; i++) {
				pSamples_rstop[i] = GetPhantomSample("rstop" + (i+1).ToString());
			}
			
			pSample_CR_SLOT_INTRO = GetPhantomSample("CR_SLOT_INTRO");
			pSample_CreditRack_STEREO = GetPhantomSample("CreditRack_STEREO");
			pSample_CreditRack_End = GetPhantomSample("CreditRack_End");
			pSample_freespinmusic1 = GetPhantomSample("freespinmusic1");
			
			// With length 3 the lookups are "logo1" to "logo3", matching the three logo clips
			// registered above.
			pSamples_logo = new PhantomSample[3];
			for (int i = 0; i < pSamples_logo.Length; i++) {
				pSamples_logo[i] = GetPhantomSample("logo" + (i+1).ToString());
			}
			
			pSample_total_box = GetPhantomSample("total_box");
			pSample_trans_1 = GetPhantomSample("trans_1");
			pSample_curtains = GetPhantomSample("curtains");
			pSample_RW_WheelSpin_01c = GetPhantomSample("RW_WheelSpin_01c");
			pSample_RW_WheelStop_02 = GetPhantomSample("RW_WheelStop_02");
			pSample_top_prog_award = GetPhantomSample("top_prog_award");
			
			pSample_newWindup = GetPhantomSample("newWindup");
		}
		
		private void InitSymbolTextures() {
			// This order fixes the symbol index used elsewhere. It matches CherryRedHDEnums, where
			// SYM_WILD is 0 for SYM_XX_Czr and SYM_BONUS is 12 for SYM_XX_Spin, so reordering
			// these lines breaks that mapping.
			this.pAnim_MainSymbols = new AnimatingTileMap[13];
			pAnim_MainSymbols[0] = CreateAnimatingTileMapForSymbol("SYM_XX_Czr");
			pAnim_MainSymbols[1] = CreateAnimatingTileMapForSymbol("SYM_XX_CherryRed");
			pAnim_MainSymbols[2] = CreateAnimatingTileMapForSymbol("SYM_XX_Radio");
			pAnim_MainSymbols[3] = CreateAnimatingTileMapForSymbol("SYM_XX_Lipstick");
			pAnim_MainSymbols[4] = CreateAnimatingTileMapForSymbol("SYM_XX_Dice");
			pAnim_MainSymbols[5] = CreateAnimatingTileMapForSymbol("SYM_XX_Cherry");
			pAnim_MainSymbols[6] = CreateAnimatingTileMapForSymbol("SYM_XX_A");
			pAnim_MainSymbols[7] = CreateAnimatingTileMapForSymbol("SYM_XX_K");
			pAnim_MainSymbols[8] = CreateAnimatingTileMapForSymbol("SYM_XX_Q");
			pAnim_MainSymbols[9] = CreateAnimatingTileMapForSymbol("SYM_XX_J");
			pAnim_MainSymbols[10] = CreateAnimatingTileMapForSymbol("SYM_XX_10");
			pAnim_MainSymbols[11] = CreateAnimatingTileMapForSymbol("SYM_XX_9");
			pAnim_MainSymbols[12] = CreateAnimatingTileMapForSymbol("SYM_XX_Spin");
		}

		/// <summary>
		/// Wraps the named tile map in an AnimatingTileMap built with the same fixed arguments for
		/// every symbol, so changing one of those values changes all thirteen symbols.
		/// </summary>
		private AnimatingTileMap CreateAnimatingTileMapForSymbol(string symbolName) {
			PhantomTileMap pTileMap = base.GetPhantomTileMap(symbolName);
			
			return new AnimatingTileMap(
				pTileMap, 
				null,
				0,
				0,
				0,
				16.0f,
				false,
				0.0f,
				0,
				0
			);
		}
	}
}
