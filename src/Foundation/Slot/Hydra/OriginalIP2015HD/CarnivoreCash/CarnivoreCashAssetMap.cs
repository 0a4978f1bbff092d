/*
 * Holds the CarnivoreCash game's loaded assets. InitAssetConfigs registers the files to load in
 * one AssetConfig for the CarnivoreCash.unity3d bundle: JSON file groups, AE compositions,
 * particle systems, a font, two text files and audio. InitializeAssets builds the math and
 * coordinate loaders from two of those text files, then calls DefineAssets. DefineAssets looks up
 * each asset by the same string keys through base-class getters and stores the results in public
 * fields and index-ordered arrays. The game code reads those fields, so renaming a key means
 * changing both the registration and the lookup.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CarnivoreCash
{
	/// <summary>
	/// Overrides two AssetMap hooks and adds one private step, DefineAssets; every public field
	/// below stays null, or holds null slots for the pre-sized arrays, until InitializeAssets has
	/// run DefineAssets.
	/// </summary>
	public class CarnivoreCashAssetMap : AssetMap
	{
		/// <summary>
		/// Only forwards the atlas to the base class; no asset field is filled here.
		/// </summary>
		public CarnivoreCashAssetMap(Atlas atlas) : base(atlas)
		{
		}
		/// <summary>
		/// Called only from InitializeAssets. Step order matters wherever a line reads a field set
		/// earlier: the animated tile maps read the static ones, and ae_Paycharts,
		/// ae_F1_SymbolCracks and the three sample arrays read single fields. An array built before
		/// its fields were assigned would capture nulls, and later reassigning a field does not
		/// update an array already built.
		/// </summary>
		private void DefineAssets()
		{
			// Fills slots 0..11 of the pre-sized main-game array. The slot index is the symbol id:
			// 0 is the wild, 1 to 9 are A to I, and 10 and 11 both resolve to the same bonus
			// static name.
			for (int i = 0; i < 12; i++)
			{
				// The inline name table is indexed by i and the single chosen name is wrapped in a
				// one-element array for GetPhantomTileMap; for example i = 3 picks "BG_SymC".
				// These symbol names are not registered one by one in InitAssetConfigs.
				this.pTilemaps_MainStaticSymbols[i] = base.GetPhantomTileMap(new string[]
				{
					new string[]
					{
						"BG_SymWild",
						"BG_SymA",
						"BG_SymB",
						"BG_SymC",
						"BG_SymD",
						"BG_SymE",
						"BG_SymF",
						"BG_SymG",
						"BG_SymH",
						"BG_SymI",
						"BG_Sym_Bonus_Static",
						"BG_Sym_Bonus_Static"
					}[i]
				});
			}
			// Allocates a new array on every call, so any previous array held by this field is
			// replaced. Slot i wraps static slot i, and every slot passes the same remaining
			// arguments (null, three zeros and 16f); the two arrays must stay index-aligned with
			// the name table above.
			this.pAnimTilemaps_Main = new AnimatingTileMap[12];
			this.pAnimTilemaps_Main[0] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[0], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[1] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[2] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[3] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[4] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[5] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[6] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[7] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[8] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[9] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[10] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Main[11] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[11], null, 0, 0, 0, 16f);
			// The free-game set mirrors the main set with "FG_" names: the same twelve symbol ids,
			// with slots 10 and 11 again sharing one bonus static name.
			for (int j = 0; j < 12; j++)
			{
				this.pTilemaps_FreeStaticSymbols[j] = base.GetPhantomTileMap(new string[]
				{
					new string[]
					{
						"FG_SymWild",
						"FG_SymA",
						"FG_SymB",
						"FG_SymC",
						"FG_SymD",
						"FG_SymE",
						"FG_SymF",
						"FG_SymG",
						"FG_SymH",
						"FG_SymI",
						"FG_Sym_Bonus_Static",
						"FG_Sym_Bonus_Static"
					}[j]
				});
			}
			// Built exactly like pAnimTilemaps_Main, but over the free-game static tile maps; slot
			// j here wraps pTilemaps_FreeStaticSymbols[j].
			this.pAnimTilemaps_Free = new AnimatingTileMap[12];
			this.pAnimTilemaps_Free[0] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[0], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[1] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[2] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[3] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[4] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[5] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[6] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[7] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[8] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[9] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[10] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemaps_Free[11] = new AnimatingTileMap(this.pTilemaps_FreeStaticSymbols[11], null, 0, 0, 0, 16f);
			// Each particle system is fetched by a name registered as a NewPhantomParticleSystem
			// in InitAssetConfigs. The field name does not always match the key:
			// pPart_F1_RockFrameCrumble uses "F1_RockFrame_Crumble".
			this.pPart_BaseGameClouds = base.GetNewParticleSystem("BaseGameClouds");
			this.pPart_Birds = base.GetNewParticleSystem("Birds");
			this.pPart_BonusLandingFront = base.GetNewParticleSystem("BonusLandingFront");
			this.pPart_DinosaursAnticipationReel = base.GetNewParticleSystem("DinosaursAnticipationReel");
			this.pPart_F1_RockFrameCrumble = base.GetNewParticleSystem("F1_RockFrame_Crumble");
			this.pPart_FG_CavemanSwing = base.GetNewParticleSystem("FG_CavemanSwing");
			this.pPart_FG_DinoAmbAshes = base.GetNewParticleSystem("FG_DinoAmbAshes");
			// The six meteor slots come in pairs by size: 0 and 1 large, 2 and 3 medium, 4 and 5
			// small. Each odd slot holds Clone() of a second fetch of the same name. ae_Meteor
			// uses the same size order, so index k refers to the same meteor size in both arrays.
			this.pPart_FG_DinoMeteors[0] = base.GetNewParticleSystem("FG_DinoLargeMeteor");
			this.pPart_FG_DinoMeteors[1] = base.GetNewParticleSystem("FG_DinoLargeMeteor").Clone();
			this.pPart_FG_DinoMeteors[2] = base.GetNewParticleSystem("FG_DinoMediumMeteor");
			this.pPart_FG_DinoMeteors[3] = base.GetNewParticleSystem("FG_DinoMediumMeteor").Clone();
			this.pPart_FG_DinoMeteors[4] = base.GetNewParticleSystem("FG_DinoSmallMeteor");
			this.pPart_FG_DinoMeteors[5] = base.GetNewParticleSystem("FG_DinoSmallMeteor").Clone();
			// The four help compositions are assigned before ae_Paycharts is built, because that
			// array stores the field values present at that moment.
			this.ae_Help1_AECompData = base.GetAeComposition("Help1_AECompData");
			this.ae_Help2_AECompData = base.GetAeComposition("Help2_AECompData");
			this.ae_Help3_AECompData = base.GetAeComposition("Help3_AECompData");
			this.ae_Help4_AECompData = base.GetAeComposition("Help4_AECompData");
			// The field name drops the suffix; the key looked up is "IntroMovie_AECompData".
			this.ae_IntroMovie = base.GetAeComposition("IntroMovie_AECompData");
			// Ordered Help1 to Help4, so ae_Paycharts[0] is the first help page composition.
			this.ae_Paycharts = new AnimatingAEComposition[]
			{
				this.ae_Help1_AECompData,
				this.ae_Help2_AECompData,
				this.ae_Help3_AECompData,
				this.ae_Help4_AECompData
			};
			this.ae_BG_ReelFrame_AECompData = base.GetAeComposition("BG_ReelFrame_AECompData");
			this.ae_BG_ReelPlate_AECompData = base.GetAeComposition("BG_ReelPlate_AECompData");
			// ae_ReelDivider_AECompData is filled from the "BG_ReelDetails_AECompData" key, not
			// from a key matching its own name.
			this.ae_ReelDivider_AECompData = base.GetAeComposition("BG_ReelDetails_AECompData");
			this.ae_BG_Sky_AECompData = base.GetAeComposition("BG_Sky_AECompData");
			// The base-game and free-game wild-pay fields are fetched with the same
			// "WildPay_AECompData" key. As set up here, the only difference is that the free-game
			// one then has layer 1 disabled.
			this.ae_BGWildPay_AECompData = base.GetAeComposition("WildPay_AECompData");
			this.ae_FGWildPay_AECompData = base.GetAeComposition("WildPay_AECompData");
			this.ae_FGWildPay_AECompData.SetLayerDisabled(1, true);
			this.ae_BGAmbientSideDino_AECompData = base.GetAeComposition("BGAmbientSideDino_AECompData");
			// The key is "Bonus_Sym_AECompData", without the "_Pay" that the field name carries.
			this.ae_Bonus_Sym_Pay_AECompData = base.GetAeComposition("Bonus_Sym_AECompData");
			this.ae_BonusWild_Sym_Pay_AECompData = base.GetAeComposition("BonusWild_Sym_Pay_AECompData");
			this.ae_F1_CavemanSwing_AECompData = base.GetAeComposition("F1_CavemanSwing_AECompData");
			this.ae_F1_SymbolCrack1_AECompData = base.GetAeComposition("F1_SymbolCrack1_AECompData");
			this.ae_F1_SymbolCrack2_AECompData = base.GetAeComposition("F1_SymbolCrack2_AECompData");
			this.ae_F1_SymbolCrack3_AECompData = base.GetAeComposition("F1_SymbolCrack3_AECompData");
			// Ordered crack 1, 2, 3, so ae_F1_SymbolCracks[0] is SymbolCrack1; all three fields
			// are set on the lines above.
			this.ae_F1_SymbolCracks = new AnimatingAEComposition[]
			{
				this.ae_F1_SymbolCrack1_AECompData,
				this.ae_F1_SymbolCrack2_AECompData,
				this.ae_F1_SymbolCrack3_AECompData
			};
			this.ae_FG_Intro_Boulder_AECompData = base.GetAeComposition("FG_Intro_Boulder_AECompData");
			this.ae_FG_Outro_Boulder_AECompData = base.GetAeComposition("FG_Outro_Boulder_AECompData");
			this.ae_FG_Outro_Enter_AECompData = base.GetAeComposition("FG_Outro_Enter_AECompData");
			this.ae_FG_Outro_Exit_AECompData = base.GetAeComposition("FG_Outro_Exit_AECompData");
			// The key is written "FGPopUp_AECompData" with no underscore between FG and PopUp,
			// matching its registration.
			this.ae_FG_PopUp_AECompData = base.GetAeComposition("FGPopUp_AECompData");
			this.ae_FG_ReelFrame_AECompData = base.GetAeComposition("FG_ReelFrame_AECompData");
			this.ae_FGAmbientSideDino_AECompData = base.GetAeComposition("FGAmbientSideDino_AECompData");
			this.ae_FG_ReelPlate_AECompData = base.GetAeComposition("FG_ReelPlate_AECompData");
			this.ae_Retrigger_AECompData = base.GetAeComposition("Retrigger_AECompData");
			this.ae_BGSymAAnim_AECompData = base.GetAeComposition("BG_SymAAnim_AECompData");
			this.ae_FGSymAAnim_AECompData = base.GetAeComposition("FG_SymAAnim_AECompData");
			// Same pairing as pPart_FG_DinoMeteors: slots 0 and 1 big, 2 and 3 medium, 4 and 5
			// small. The six slots come from the field initializer, so this code writes into an
			// existing array.
			this.ae_Meteor[0] = base.GetAeComposition("BigMeteor1_AECompData");
			this.ae_Meteor[1] = base.GetAeComposition("BigMeteor2_AECompData");
			this.ae_Meteor[2] = base.GetAeComposition("MediumMeteor1_AECompData");
			this.ae_Meteor[3] = base.GetAeComposition("MediumMeteor2_AECompData");
			this.ae_Meteor[4] = base.GetAeComposition("SmallMeteor1_AECompData");
			this.ae_Meteor[5] = base.GetAeComposition("SmallMeteor2_AECompData");
			// The first argument matches the "TallyFont1" JSON asset registered in
			// InitAssetConfigs; the second argument is passed through as written.
			this.pFont_Tally = base.GetPhantomFont("TallyFont1", "TallyFont_");
			// Samples are looked up by the "SND_" key, which is the first argument of the matching
			// audio AssetData in InitAssetConfigs, not by the shorter second name.
			this.pSample_DAnticipation = base.GetPhantomSample("SND_DAnticipation");
			this.pSample_DBonus = base.GetPhantomSample("SND_DBonus");
			this.pSample_DBonusCounterloop = base.GetPhantomSample("SND_DBonusCounterloop");
			this.pSample_DBonusCounterloopStinger = base.GetPhantomSample("SND_DBonusCounterloopStinger");
			this.pSample_DBonusIntro = base.GetPhantomSample("SND_DBonusIntro");
			this.pSample_DBonusMusic = base.GetPhantomSample("SND_DBonusMusic");
			this.pSample_DBonusOutro = base.GetPhantomSample("SND_DBonusOutro");
			this.pSample_DBonusTransition = base.GetPhantomSample("SND_DBonusTransition");
			this.pSample_DBonusTrig1 = base.GetPhantomSample("SND_DBonusTrig1");
			this.pSample_DBonusTrig2 = base.GetPhantomSample("SND_DBonusTrig2");
			this.pSample_DBonusTrig3 = base.GetPhantomSample("SND_DBonusTrig3");
			// Index 0 is Trig1 and index 2 is Trig3. The three trigger fields must already be set
			// here, or the array would hold nulls.
			this.pSamples_BonusTrigs = new PhantomSample[]
			{
				this.pSample_DBonusTrig1,
				this.pSample_DBonusTrig2,
				this.pSample_DBonusTrig3
			};
			this.pSample_DCounterLoop1 = base.GetPhantomSample("SND_DCounterLoop1");
			this.pSample_DCounterLoop2 = base.GetPhantomSample("SND_DCounterLoop2");
			this.pSample_DCounterLoop3 = base.GetPhantomSample("SND_DCounterLoop3");
			// Same pattern for the counter loops: index 0 is CounterLoop1, built from the fields
			// assigned just above.
			this.pSamples_CounterLoops = new PhantomSample[]
			{
				this.pSample_DCounterLoop1,
				this.pSample_DCounterLoop2,
				this.pSample_DCounterLoop3
			};
			this.pSample_DIntro = base.GetPhantomSample("SND_DIntro");
			this.pSample_DLargeJackLoop = base.GetPhantomSample("SND_DLargeJackLoop");
			this.pSample_DLargeJackStinger = base.GetPhantomSample("SND_DLargeJackStinger");
			this.pSample_DMicroPay = base.GetPhantomSample("SND_DMicroPay");
			this.pSample_DMysteryFeature = base.GetPhantomSample("SND_DMysteryFeature");
			this.pSample_DSmallJackLoop = base.GetPhantomSample("SND_DSmallJackLoop");
			this.pSample_DSmallJackStinger = base.GetPhantomSample("SND_DSmallJackStinger");
			this.pSample_DSmallPay1 = base.GetPhantomSample("SND_DSmallPay1");
			this.pSample_DSmallPay2 = base.GetPhantomSample("SND_DSmallPay2");
			this.pSample_DSmallPay3 = base.GetPhantomSample("SND_DSmallPay3");
			// Same pattern for the small pays, ordered SmallPay1 to SmallPay3.
			this.pSamples_SmallPays = new PhantomSample[]
			{
				this.pSample_DSmallPay1,
				this.pSample_DSmallPay2,
				this.pSample_DSmallPay3
			};
			this.pSample_DStinger = base.GetPhantomSample("SND_DStinger");
			this.pSample_DStoryboard = base.GetPhantomSample("SND_DStoryboard");
			this.pSample_DStoryboardAmb = base.GetPhantomSample("SND_DStoryboardAmb");
		}
		/// <summary>
		/// The base registrations run first; this game then adds exactly one AssetConfig. The
		/// config is filled completely and only appended to assetConfigs on the last line.
		/// </summary>
		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			// Every file added below is registered on this one config for the
			// CarnivoreCash.unity3d bundle.
			AssetConfig assetConfig = new AssetConfig("CarnivoreCash.unity3d");
			// The helper receives a base name and an integer that differs per group (1, 3 and 2)
			// and is passed through unchanged.
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Dino_BKG_FINAL", 1);
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Dino_NonAlpha_FINAL", 3);
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Dino_Alpha_FINAL", 2);
			// Each AE composition is registered with the same string as both name and key, the
			// AnimatingAEComposition type, and the current viewWidth and viewHeight. Every key
			// that DefineAssets passes to GetAeComposition appears here; "WildPay_AECompData" is
			// registered once even though DefineAssets fetches it twice.
			assetConfig.AddFileToLoad(new WrappedAssetData("BG_ReelDetails_AECompData", "BG_ReelDetails_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BG_ReelFrame_AECompData", "BG_ReelFrame_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BG_ReelPlate_AECompData", "BG_ReelPlate_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BG_Sky_AECompData", "BG_Sky_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BG_SymAAnim_AECompData", "BG_SymAAnim_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BGAmbientSideDino_AECompData", "BGAmbientSideDino_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BigMeteor1_AECompData", "BigMeteor1_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BigMeteor2_AECompData", "BigMeteor2_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Bonus_Sym_AECompData", "Bonus_Sym_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BonusWild_Sym_Pay_AECompData", "BonusWild_Sym_Pay_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("F1_CavemanSwing_AECompData", "F1_CavemanSwing_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("F1_SymbolCrack1_AECompData", "F1_SymbolCrack1_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("F1_SymbolCrack2_AECompData", "F1_SymbolCrack2_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("F1_SymbolCrack3_AECompData", "F1_SymbolCrack3_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_Intro_Boulder_AECompData", "FG_Intro_Boulder_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_Outro_Boulder_AECompData", "FG_Outro_Boulder_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_Outro_Enter_AECompData", "FG_Outro_Enter_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_Outro_Exit_AECompData", "FG_Outro_Exit_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_ReelFrame_AECompData", "FG_ReelFrame_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_ReelPlate_AECompData", "FG_ReelPlate_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_SymAAnim_AECompData", "FG_SymAAnim_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGAmbientSideDino_AECompData", "FGAmbientSideDino_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGPopUp_AECompData", "FGPopUp_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Help1_AECompData", "Help1_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Help2_AECompData", "Help2_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Help3_AECompData", "Help3_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Help4_AECompData", "Help4_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("IntroMovie_AECompData", "IntroMovie_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("MediumMeteor1_AECompData", "MediumMeteor1_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("MediumMeteor2_AECompData", "MediumMeteor2_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Retrigger_AECompData", "Retrigger_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SmallMeteor1_AECompData", "SmallMeteor1_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SmallMeteor2_AECompData", "SmallMeteor2_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("WildPay_AECompData", "WildPay_AECompData", typeof(AnimatingAEComposition), this.viewWidth, this.viewHeight));
			// Particle systems are registered the same way with the NewPhantomParticleSystem type.
			// Each meteor name is registered once, although DefineAssets fetches each one twice,
			// the second time to clone it.
			assetConfig.AddFileToLoad(new WrappedAssetData("BaseGameClouds", "BaseGameClouds", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Birds", "Birds", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BonusLandingFront", "BonusLandingFront", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("DinosaursAnticipationReel", "DinosaursAnticipationReel", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("F1_RockFrame_Crumble", "F1_RockFrame_Crumble", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_CavemanSwing", "FG_CavemanSwing", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_DinoAmbAshes", "FG_DinoAmbAshes", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_DinoLargeMeteor", "FG_DinoLargeMeteor", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_DinoMediumMeteor", "FG_DinoMediumMeteor", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FG_DinoSmallMeteor", "FG_DinoSmallMeteor", typeof(NewPhantomParticleSystem), this.viewWidth, this.viewHeight));
			// The JSON asset that GetPhantomFont later reads by the name "TallyFont1".
			assetConfig.AddFileToLoad(new JsonAssetData("TallyFont1"));
			// The two text assets consumed in InitializeAssets: "Dinosaurs96" by the math loader
			// and "Dino_GameCoords" by the coordinate loader.
			assetConfig.AddFileToLoad(new AssetData("Dinosaurs96", AssetType.Text));
			assetConfig.AddFileToLoad(new AssetData("Dino_GameCoords", AssetType.Text));
			// Audio entries take the "SND_" key first, and DefineAssets uses that key for lookup.
			// The second argument is the same name without the prefix.
			assetConfig.AddFileToLoad(new AssetData("SND_DAnticipation", "DAnticipation", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonus", "DBonus", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonusCounterloop", "DBonusCounterloop", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonusCounterloopStinger", "DBonusCounterloopStinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonusIntro", "DBonusIntro", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonusMusic", "DBonusMusic", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonusOutro", "DBonusOutro", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonusTransition", "DBonusTransition", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonusTrig1", "DBonusTrig1", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonusTrig2", "DBonusTrig2", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DBonusTrig3", "DBonusTrig3", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DCounterLoop1", "DCounterLoop1", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DCounterLoop2", "DCounterLoop2", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DCounterLoop3", "DCounterLoop3", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DIntro", "DIntro", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DLargeJackLoop", "DLargeJackLoop", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DLargeJackStinger", "DLargeJackStinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DMicroPay", "DMicroPay", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DMysteryFeature", "DMysteryFeature", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DSmallJackLoop", "DSmallJackLoop", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DSmallJackStinger", "DSmallJackStinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DSmallPay1", "DSmallPay1", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DSmallPay2", "DSmallPay2", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DSmallPay3", "DSmallPay3", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DStinger", "DStinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DStoryboard", "DStoryboard", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_DStoryboardAmb", "DStoryboardAmb", AssetType.Audio));
			// Appending only after all files are added keeps the config complete when it joins the
			// list.
			this.assetConfigs.Add(assetConfig);
		}
		/// <summary>
		/// Fills the two loader fields first and then all remaining fields through DefineAssets.
		/// None of DefineAssets' lines read the two loader fields.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Reads the "Dinosaurs96" text asset registered in InitAssetConfigs; both flags are
			// passed as false.
			this.mathLoader_Dinosaurs = base.GetMathLoader("Dinosaurs96", false, false);
			// Reads the "Dino_GameCoords" text asset registered in InitAssetConfigs.
			this.coords_Dinosaurs = base.GetCoordLoader("Dino_GameCoords");
			this.DefineAssets();
		}
		/// <summary>
		/// Both animated arrays are null until DefineAssets allocates them with twelve slots each.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemaps_Main;
		public AnimatingTileMap[] pAnimTilemaps_Free;
		public PhantomFont pFont_Tally;
		/// <summary>
		/// Twelve slots are allocated at construction and indexed by symbol id, as laid out in
		/// DefineAssets; they stay null until DefineAssets fills them.
		/// </summary>
		public PhantomTileMap[] pTilemaps_MainStaticSymbols = new PhantomTileMap[12];
		public PhantomTileMap[] pTilemaps_FreeStaticSymbols = new PhantomTileMap[12];
		public NewPhantomParticleSystem pPart_BaseGameClouds;
		public NewPhantomParticleSystem pPart_Birds;
		public NewPhantomParticleSystem pPart_BonusLandingFront;
		public NewPhantomParticleSystem pPart_DinosaursAnticipationReel;
		public NewPhantomParticleSystem pPart_F1_RockFrameCrumble;
		public NewPhantomParticleSystem pPart_FG_CavemanSwing;
		public NewPhantomParticleSystem pPart_FG_DinoAmbAshes;
		/// <summary>
		/// Six slots paired by size, large, medium and small, each odd slot a clone; these are
		/// filled in DefineAssets.
		/// </summary>
		public NewPhantomParticleSystem[] pPart_FG_DinoMeteors = new NewPhantomParticleSystem[6];
		/// <summary>
		/// The help page compositions in page order; null until DefineAssets builds the array.
		/// </summary>
		public AnimatingAEComposition[] ae_Paycharts;
		public AnimatingAEComposition[] ae_F1_SymbolCracks;
		public AnimatingAEComposition ae_BG_ReelFrame_AECompData;
		public AnimatingAEComposition ae_BG_ReelPlate_AECompData;
		public AnimatingAEComposition ae_BG_Sky_AECompData;
		public AnimatingAEComposition ae_BGSymAAnim_AECompData;
		public AnimatingAEComposition ae_BGWildPay_AECompData;
		public AnimatingAEComposition ae_FGWildPay_AECompData;
		public AnimatingAEComposition ae_BGAmbientSideDino_AECompData;
		public AnimatingAEComposition ae_Bonus_Sym_Pay_AECompData;
		public AnimatingAEComposition ae_BonusWild_Sym_Pay_AECompData;
		public AnimatingAEComposition ae_F1_CavemanSwing_AECompData;
		public AnimatingAEComposition ae_F1_SymbolCrack1_AECompData;
		public AnimatingAEComposition ae_F1_SymbolCrack2_AECompData;
		public AnimatingAEComposition ae_F1_SymbolCrack3_AECompData;
		public AnimatingAEComposition ae_FG_Intro_Boulder_AECompData;
		public AnimatingAEComposition ae_FG_Outro_Boulder_AECompData;
		public AnimatingAEComposition ae_FG_Outro_Enter_AECompData;
		public AnimatingAEComposition ae_FG_Outro_Exit_AECompData;
		public AnimatingAEComposition ae_FG_PopUp_AECompData;
		public AnimatingAEComposition ae_FG_ReelFrame_AECompData;
		public AnimatingAEComposition ae_FGAmbientSideDino_AECompData;
		public AnimatingAEComposition ae_FG_ReelPlate_AECompData;
		public AnimatingAEComposition ae_FGSymAAnim_AECompData;
		public AnimatingAEComposition ae_Help1_AECompData;
		public AnimatingAEComposition ae_Help2_AECompData;
		public AnimatingAEComposition ae_Help3_AECompData;
		public AnimatingAEComposition ae_Help4_AECompData;
		public AnimatingAEComposition ae_IntroMovie;
		public AnimatingAEComposition ae_Retrigger_AECompData;
		/// <summary>
		/// Holds the composition loaded from the "BG_ReelDetails_AECompData" key.
		/// </summary>
		public AnimatingAEComposition ae_ReelDivider_AECompData;
		/// <summary>
		/// Six slots in the same size order as pPart_FG_DinoMeteors.
		/// </summary>
		public AnimatingAEComposition[] ae_Meteor = new AnimatingAEComposition[6];
		/// <summary>
		/// Both loader fields are set in InitializeAssets before DefineAssets runs.
		/// </summary>
		public MathLoader mathLoader_Dinosaurs;
		public CoordLoader coords_Dinosaurs;
		/// <summary>
		/// Each grouped sample array holds the same objects its single fields held when the array
		/// was built in DefineAssets.
		/// </summary>
		public PhantomSample[] pSamples_BonusTrigs;
		public PhantomSample[] pSamples_CounterLoops;
		public PhantomSample[] pSamples_SmallPays;
		public PhantomSample pSample_DAnticipation;
		public PhantomSample pSample_DBonus;
		public PhantomSample pSample_DBonusCounterloop;
		public PhantomSample pSample_DBonusCounterloopStinger;
		public PhantomSample pSample_DBonusIntro;
		public PhantomSample pSample_DBonusMusic;
		public PhantomSample pSample_DBonusOutro;
		public PhantomSample pSample_DBonusTransition;
		public PhantomSample pSample_DBonusTrig1;
		public PhantomSample pSample_DBonusTrig2;
		public PhantomSample pSample_DBonusTrig3;
		public PhantomSample pSample_DCounterLoop1;
		public PhantomSample pSample_DCounterLoop2;
		public PhantomSample pSample_DCounterLoop3;
		public PhantomSample pSample_DIntro;
		public PhantomSample pSample_DLargeJackLoop;
		public PhantomSample pSample_DLargeJackStinger;
		public PhantomSample pSample_DMicroPay;
		public PhantomSample pSample_DMysteryFeature;
		public PhantomSample pSample_DSmallJackLoop;
		public PhantomSample pSample_DSmallJackStinger;
		public PhantomSample pSample_DSmallPay1;
		public PhantomSample pSample_DSmallPay2;
		public PhantomSample pSample_DSmallPay3;
		public PhantomSample pSample_DStinger;
		public PhantomSample pSample_DStoryboard;
		public PhantomSample pSample_DStoryboardAmb;
	}
}
