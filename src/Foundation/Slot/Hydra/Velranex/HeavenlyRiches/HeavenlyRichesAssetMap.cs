/*
 * Loads and prepares the HeavenlyRiches slot's animations, particle systems, sounds, fonts,
 * coordinates and math data, then builds ready-to-show sprites from them. InitAssetConfigs
 * registers the files to read from one bundle, each under a lookup name. InitializeAssets runs
 * once those files are parsed and fetches each asset back by that same name into the public
 * fields. It also builds per-slot symbol animations by cloning compositions and swapping particle
 * sprites into numbered layers, and lastly assembles the red envelope bonus sequence. The Get
 * methods and the red envelope properties read these fields and pSlotCoords, so they depend on
 * InitializeAssets having run, and several of them edit the loaded compositions themselves, so the
 * sprites they return share those objects.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HeavenlyRiches
{
	/// <summary>
	/// This is the <c>AssetMap</c> class that <c>HeavenlyRiches</c> uses.
	/// </summary>
	public class HeavenlyRichesAssetMap : AssetMap, global::RENNOTIA.Foundation.Slot.Hydra.Velranex.RedEnvelope.IRedEnvelopeAssets
	{
		/// <summary>
		/// Static tile map per symbol. InitializeAssets writes fourteen entries, indexing by
		/// HR_Symbol_Index values cast to int, so readers must use the same enum casts.
		/// </summary>
		public AnimatingTileMap[] pAnimTileMap_MainStaticSymbols;
		
		/* Sprites */
		public PhantomSprite[] pSprites_ScatterSymbol_Swoosh;
		/// <summary>
		/// The sparkles and background arrays, like the swoosh array above, get nine particle
		/// sprites each, and index i in all three belongs to pAEComps_ScatterSymbolAnims[i].
		/// </summary>
		public PhantomSprite[] pSprites_ScatterSymbol_Sparkles;
		public PhantomSprite[] pSprites_ScatterSymbol_Bkg;
		public PhantomSprite[] pSprites_WildSymbol_Sparkles;
		/// <summary>
		/// Sized five in InitializeAssets and paired by index with pAEComps_WildSymbolAnims, as is
		/// the sparkles array above.
		/// </summary>
		public PhantomSprite[] pSprites_WildSymbol_Wild;
		/// <summary>
		/// The two bonus sprite arrays hold ten entries each and pair by index with
		/// pAEComps_BonusSymbolAnims.
		/// </summary>
		public PhantomSprite[] pSprites_BonusSymbol_BnsBkg;
		public PhantomSprite[] pSprites_BonusSymbol_BnsFront;
		/// <summary>
		/// Five help compositions in page order. The entries are the very objects held in the
		/// pAEComp_Help_Help0x fields, so a change made through either is seen through both.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_PayCharts;
		/// <summary>
		/// Nine scatter compositions with particle sprites spliced into their layers.
		/// pAEComps_ScatterSymbolBlank holds nine more clones of the same source that are left as
		/// loaded.
		/// </summary>
		public AnimatingAEComposition[] pAEComps_ScatterSymbolAnims;
		public AnimatingAEComposition[] pAEComps_ScatterSymbolBlank;
		/// <summary>
		/// Five wild compositions with particle layers spliced in, with five unmodified clones kept
		/// beside them in pAEComps_WildSymbolAnimsBlank.
		/// </summary>
		public AnimatingAEComposition[] pAEComps_WildSymbolAnims;
		public AnimatingAEComposition[] pAEComps_WildSymbolAnimsBlank;
		/// <summary>
		/// Ten bonus compositions. Unlike the scatter and wild sets, these have no blank companion
		/// array.
		/// </summary>
		public AnimatingAEComposition[] pAEComps_BonusSymbolAnims;
		
		/* ISlot Overlay Animations */
		public AnimatingAEComposition pAEComp_BigWin_AECompData;
		/// <summary>
		/// Each single composition field here is filled by GetAeComposition using the exact string
		/// registered in InitAssetConfigs, so the two name lists have to match string for string.
		/// </summary>
		public AnimatingAEComposition pAEComp_Bkgs_BSReelPlate_AECompData;
		public AnimatingAEComposition pAEComp_Bkgs_FGReelPlate_AECompData;
		public AnimatingAEComposition pAEComp_BnsSymLand_AECompData;
		public AnimatingAEComposition pAEComp_BnsTrigger_AECompData;
		public AnimatingAEComposition pAEComp_Bonus_AECompData;
		public AnimatingAEComposition pAEComp_FiveOfAKind_FiveOfAKind_AECompData;
		public AnimatingAEComposition pAEComp_Help_Help01_AECompData;
		public AnimatingAEComposition pAEComp_Help_Help02_AECompData;
		public AnimatingAEComposition pAEComp_Help_Help03_AECompData;
		public AnimatingAEComposition pAEComp_Help_Help04_AECompData;
		public AnimatingAEComposition pAEComp_Help_Help05_AECompData;
		public AnimatingAEComposition pAEComp_JackpotWin_AECompData;
		public AnimatingAEComposition pAEComp_PressToStart_AECompData;
		public AnimatingAEComposition pAEComp_PressToStart_PresstoStartIdle_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonLeft_NineStatic_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonLeft_Nine_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_JackStatic_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_Jack_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_NineStatic_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_Nine_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_TenStatic_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_Ten_AECompData;
		/// <summary>
		/// SetupRedEnvelopeSprites reads this pair of DragonSymbolStart compositions and the three
		/// RedPacket compositions below to build the bonus sequence.
		/// </summary>
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonSymbolStartLeft_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_DragonSymbolStartRight_AECompData;
		public AnimatingAEComposition pAEComp_Retrigger_OneRetrigger_AECompData;
		public AnimatingAEComposition pAEComp_Retrigger_ThreeRetrigger_AECompData;
		public AnimatingAEComposition pAEComp_Retrigger_TwoRetrigger_AECompData;
		public AnimatingAEComposition pAEComp_Scatter_AECompData;
		public AnimatingAEComposition pAEComp_SymAnim_FSSymBonus_AECompData;
		public AnimatingAEComposition pAEComp_SymAnim_SymA_AECompData;
		public AnimatingAEComposition pAEComp_SymAnim_SymB_AECompData;
		public AnimatingAEComposition pAEComp_SymAnim_SymC_AECompData;
		public AnimatingAEComposition pAEComp_SymAnim_SymD_AECompData;
		public AnimatingAEComposition pAEComp_SymAnim_SymE_AECompData;
		public AnimatingAEComposition pAEComp_SymAnim_SymF_AECompData;
		public AnimatingAEComposition pAEComp_SymAnim_SymG_AECompData;
		public AnimatingAEComposition pAEComp_SymAnim_SymWild_AECompData;
		public AnimatingAEComposition pAEComp_TallyINOUT_TallyIn_AECompData;
		public AnimatingAEComposition pAEComp_TallyINOUT_TallyOut_AECompData;
		public AnimatingAEComposition pAEComp_Tally_FiveFreeGamesTran_AECompData;
		public AnimatingAEComposition pAEComp_Tally_TallyCountUp_AECompData;
		public AnimatingAEComposition pAEComp_FiveFreeTransIn_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_RedPacketIntro_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_RedPacketOut_AECompData;
		public AnimatingAEComposition pAEComp_RedEnvelope_RedPacketWait_AECompData;
		
		/* ISlot */
		public NewPhantomParticleSystem pParticleSystem_BeginningSwoosh;
		/// <summary>
		/// These particle systems act as templates: every use in this file passes a Clone of one to
		/// a sprite rather than the loaded system itself.
		/// </summary>
		public NewPhantomParticleSystem pParticleSystem_BnsBkg;
		public NewPhantomParticleSystem pParticleSystem_BnsFront;
		public NewPhantomParticleSystem pParticleSystem_BnsTrigger;
		public NewPhantomParticleSystem pParticleSystem_CrownSwoosh;
		public NewPhantomParticleSystem pParticleSystem_Five;
		public NewPhantomParticleSystem pParticleSystem_FiveFreeTran;
		public NewPhantomParticleSystem pParticleSystem_LeftFirework;
		public NewPhantomParticleSystem pParticleSystem_PetalParticles;
		public NewPhantomParticleSystem pParticleSystem_RetriggerFrame;
		public NewPhantomParticleSystem pParticleSystem_RightFirework;
		public NewPhantomParticleSystem pParticleSystem_ScatterBkg;
		public NewPhantomParticleSystem pParticleSystem_ScatterSparkles;
		public NewPhantomParticleSystem pParticleSystem_Start;
		public NewPhantomParticleSystem pParticleSystem_StartBack;
		public NewPhantomParticleSystem pParticleSystem_StartFront;
		public NewPhantomParticleSystem pParticleSystem_Wild;
		public NewPhantomParticleSystem pParticleSystem_WildSparkles;
		public NewPhantomParticleSystem pParticleSystem_BigWin;
		public NewPhantomParticleSystem pParticleSystem_Jackpot;
		public NewPhantomParticleSystem pParticleSystem_RedTrail;
		public NewPhantomParticleSystem pParticleSystem_YellowSparks;
		public NewPhantomParticleSystem pParticleSystem_GreenFireWorks;
		public NewPhantomParticleSystem pParticleSystem_EnvelopeShower;
		public NewPhantomParticleSystem pParticleSystem_EnvelopeOutro;
		
		/// <summary>
		/// Nine bang-up samples, filled in InitializeAssets from CR1 to CR9 in order, so index n
		/// holds CR(n+1). Until then all nine entries are null.
		/// </summary>
		public PhantomSample[] pSamples_BangUps = new PhantomSample[9];
		/// <summary>
		/// Nine stingers aligned by index with pSamples_BangUps. Only four distinct stinger samples
		/// exist, so several indexes share one object; see the assignments in InitializeAssets.
		/// </summary>
		public PhantomSample[] pSamples_Stingers = new PhantomSample[9];
		
		/* Audio files to load */
		public PhantomSample pSample_Asian_BG_CR1 = new PhantomSample();
		/// <summary>
		/// These sample fields start as default-constructed PhantomSample objects. Before
		/// InitializeAssets replaces them with the loaded samples they are non-null but are not the
		/// loaded ones.
		/// </summary>
		public PhantomSample pSample_Asian_BG_CR2 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR3 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR4 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR5 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR6 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR7 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR8 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR9 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR5_Stinger = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR6_Stinger = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR7_Stinger = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR9_Stinger = new PhantomSample();
		public PhantomSample pSample_FL_JPHandPay = new PhantomSample();
		public PhantomSample pSample_HR_5oaK = new PhantomSample();
		public PhantomSample pSample_HR_Ant1 = new PhantomSample();
		public PhantomSample pSample_HR_Ant2 = new PhantomSample();
		public PhantomSample pSample_HR_Ant3 = new PhantomSample();
		public PhantomSample pSample_HR_BigWin = new PhantomSample();
		public PhantomSample pSample_HR_FG_CR_stop = new PhantomSample();
		public PhantomSample pSample_HR_FG_CR_Sync = new PhantomSample();
		public PhantomSample pSample_HR_FG_Loop = new PhantomSample();
		public PhantomSample pSample_HR_FG_ProgWin = new PhantomSample();
		public PhantomSample pSample_HR_FG_Retrig_Antic = new PhantomSample();
		public PhantomSample pSample_HR_FG_Retrig_Banner = new PhantomSample();
		public PhantomSample pSample_HR_FG_Retrig_RackDing = new PhantomSample();
		public PhantomSample pSample_HR_FG_Touch = new PhantomSample();
		public PhantomSample pSample_HR_FG_TransIn = new PhantomSample();
		public PhantomSample pSample_HR_FG_TransOut = new PhantomSample();
		public PhantomSample pSample_HR_Gong = new PhantomSample();
		public PhantomSample pSample_HR_Precog = new PhantomSample();
		public PhantomSample pSample_HR_ProgWin = new PhantomSample();
		public PhantomSample pSample_RedEnvelope_Ant_01 = new PhantomSample();
		public PhantomSample pSample_RedEnvelope_Ant_02 = new PhantomSample();
		public PhantomSample pSample_RedEnvelope_ProgressiveSFX = new PhantomSample();
		public PhantomSample pSample_Set3_AlarmBell = new PhantomSample();
		public PhantomSample pSample_Set3_CoinsAndGems = new PhantomSample();
		public PhantomSample pSample_ST_BG_ReelStop1_4 = new PhantomSample();
		public PhantomSample pSample_HR_SLOT_INTRO = new PhantomSample();
		public PhantomSample pSample_HR_FG_WaitLoop = new PhantomSample();
		public PhantomSample pSample_Set3_Coins = new PhantomSample();
		
		/// <summary>
		/// Both fonts are cut from the single Font1 asset. pFont_RedPacketFont must be set before
		/// SetupRedEnvelopeSprites builds the red tally text sprite from it.
		/// </summary>
		public PhantomFont pFont_TallyFont;
		public PhantomFont pFont_RedPacketFont;
		
		// RedEnvelope specific members
		private PhantomSprite leftDragon;
		/// <summary>
		/// Red envelope state, created only in SetupRedEnvelopeSprites and exposed through
		/// read-only properties. It stays null until InitializeAssets reaches that call.
		/// </summary>
		private PhantomSprite rightDragon;
		private PhantomSprite tallyText;
		private TextStringSetter redTallyTextSetter;
		/// <summary>
		/// Root of the whole red envelope timeline, the outer ConsecutiveAction. Its steps fade and
		/// start the six sprites held by spriteManager.
		/// </summary>
		private IQueuedAction introAction;
		/// <summary>
		/// Owns the dragon and packet layers and the six red envelope sprites pushed into them.
		/// </summary>
		private SpriteManager spriteManager;
		
		/// <summary>
		/// Coordinates read from the HeavenlyRichesUNITY text asset. The Get methods place sprites
		/// at its CalcArea midpoint or inside its TallyBox rectangle.
		/// </summary>
		public CoordLoader pSlotCoords;
		/// <summary>
		/// Math data read from the HeavenlyRiches96 text asset.
		/// </summary>
		public MathLoader pMaths;

		/// <summary>
		/// Only hands the atlas to AssetMap. All loading is done by the InitAssetConfigs and
		/// InitializeAssets overrides.
		/// </summary>
		public HeavenlyRichesAssetMap(Atlas atlas) : base(atlas)
		{
		}
		
		/**
		 * Initializes which assets to load for this particular AssetMap.
		 * 
		 * This method HAS to be over-ridden.
		 */
		protected override void InitAssetConfigs()
		{
			// The base class fills its own configs first, and this map's config is appended to
			// assetConfigs at the very end.
			base.InitAssetConfigs();
			// Every file below is read from this one bundle. The names given to each AssetData are
			// the keys InitializeAssets later passes to its Get calls.
			AssetConfig assetConfig = new AssetConfig("HeavenlyRiches.unity3d");
			
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Alpha", 2);
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "NonAlpha", 3);
			
			// Font1 is the single JSON from which InitializeAssets takes both PhantomFonts.
			assetConfig.AddFileToLoad(new JsonAssetData("Font1"));
			
			/* Overlay animations */
			assetConfig.AddFileToLoad(new WrappedAssetData("BigWin_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			// Compositions are wrapped with the view width and height from the base class. The
			// string here is the same one passed to GetAeComposition in InitializeAssets.
			assetConfig.AddFileToLoad(new WrappedAssetData("Bkgs_BSReelPlate_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Bkgs_FGReelPlate_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BnsSymLand_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BnsTrigger_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Bonus_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FiveOfAKind_FiveOfAKind_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Help_Help01_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Help_Help02_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Help_Help03_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Help_Help04_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Help_Help05_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("JackpotWin_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("PressToStart_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("PressToStart_PresstoStartIdle_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonLeft_NineStatic_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonLeft_Nine_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonRight_JackStatic_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonRight_Jack_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonRight_NineStatic_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonRight_Nine_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonRight_TenStatic_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonRight_Ten_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonSymbolStartLeft_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_DragonSymbolStartRight_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Retrigger_OneRetrigger_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Retrigger_ThreeRetrigger_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Retrigger_TwoRetrigger_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Scatter_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SymAnim_FSSymBonus_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SymAnim_SymA_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SymAnim_SymB_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SymAnim_SymC_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SymAnim_SymD_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SymAnim_SymE_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SymAnim_SymF_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SymAnim_SymG_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SymAnim_SymWild_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("TallyINOUT_TallyIn_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("TallyINOUT_TallyOut_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Tally_FiveFreeGamesTran_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("Tally_TallyCountUp_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FiveFreeTransIn_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_RedPacketIntro_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_RedPacketOut_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedEnvelope_RedPacketWait_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));

			// Particle systems are wrapped without a view size and fetched by GetNewParticleSystem
			// under these names. GreenFireworks here matches the lookup string, not the spelling
			// of its field.
			assetConfig.AddFileToLoad(new WrappedAssetData("BeginningSwoosh", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("BnsBkg", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("BnsFront", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("BnsTrigger", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("CrownSwoosh", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("Five", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("FiveFreeTran", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LeftFirework", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("PetalParticles", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("RetriggerFrame", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("RightFirework", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("ScatterBkg", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("ScatterSparkles", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("Start", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("StartBack", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("StartFront", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("Wild", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("WildSparkles", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("BigWin", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("Jackpot", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("RedTrail", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("YellowSparks", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("GreenFireworks", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("EnvelopeShower", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("EnvelopeOutro", typeof(NewPhantomParticleSystem)));
			
			// Each audio entry has a lookup key with an SND_ prefix and a bundle name without it.
			// GetPhantomSample is later called with the SND_ key.
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR1", "Asian_BG_CR1", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR2", "Asian_BG_CR2", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR3", "Asian_BG_CR3", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR4", "Asian_BG_CR4", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR5", "Asian_BG_CR5", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR6", "Asian_BG_CR6", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR7", "Asian_BG_CR7", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR8", "Asian_BG_CR8", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR9", "Asian_BG_CR9", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR5_Stinger", "Asian_BG_CR5_Stinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR6_Stinger", "Asian_BG_CR6_Stinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR7_Stinger", "Asian_BG_CR7_Stinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Asian_BG_CR9_Stinger", "Asian_BG_CR9_Stinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_FL_JPHandPay", "FL_JPHandPay", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_5oaK", "HR_5oaK", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_Ant1", "HR_Ant1", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_Ant2", "HR_Ant2", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_Ant3", "HR_Ant3", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_BigWin", "HR_BigWin", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_CR_stop", "HR_FG_CR_stop", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_CR_Sync", "HR_FG_CR_Sync", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_Loop", "HR_FG_Loop", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_ProgWin", "HR_FG_ProgWin", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_Retrig_Antic", "HR_FG_Retrig_Antic", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_Retrig_Banner", "HR_FG_Retrig_Banner", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_Retrig_RackDing", "HR_FG_Retrig_RackDing", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_Touch", "HR_FG_Touch", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_TransIn", "HR_FG_TransIn", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_TransOut", "HR_FG_TransOut", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_Gong", "HR_Gong", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_Precog", "HR_Precog", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_ProgWin", "HR_ProgWin", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_RedEnvelope_Ant_01", "RedEnvelope_Ant_01", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_RedEnvelope_Ant_02", "RedEnvelope_Ant_02", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_RedEnvelope_ProgressiveSFX", "RedEnvelope_ProgressiveSFX", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Set3_AlarmBell", "Set3_AlarmBell", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Set3_CoinsAndGems", "Set3_CoinsAndGems", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_Set3_Coins", "Set3_Coins", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ST_BG_ReelStop1_4", "ST_BG_ReelStop1_4", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_SLOT_INTRO", "HR_SLOT_INTRO", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_HR_FG_WaitLoop", "HR_FG_WaitLoop", AssetType.Audio));
			
			// Coordinates
			assetConfig.AddFileToLoad(new AssetData("HeavenlyRichesUNITY", AssetType.Text));
			// Coordinate, math and payline files are registered as plain text. The first two
			// become pSlotCoords and pMaths at the end of InitializeAssets.
			assetConfig.AddFileToLoad(new AssetData("HeavenlyRiches96", AssetType.Text));
			assetConfig.AddFileToLoad(new AssetData("PaylineConfiguration_40_Lines_HR", AssetType.Text));
			
			// Without this Add, none of the files registered above would be in the map's load
			// list.
			assetConfigs.Add(assetConfig);
		}
		
		/**
		 * Initializes the asset members. This should be called right after assetConfigs were loaded (finished parsing).
		 * 
		 * This method HAS to be over-ridden.
		 */ 
		protected override void InitializeAssets()
		{
			// Base assets load first, then the fields here in dependency order. Fonts,
			// compositions and particle systems are set before the loops that clone them, and
			// pSlotCoords is set before SetupRedEnvelopeSprites, which reads it along with
			// pFont_RedPacketFont.
			base.InitializeAssets();
			
			// Both fonts come from the one Font1 asset and are told apart by the prefix string
			// given as the second argument.
			pFont_TallyFont = GetPhantomFont("Font1", "TallyFont_");
			pFont_RedPacketFont = GetPhantomFont("Font1", "RedPacketFont_");
			
			// ISLOT
			pAEComp_BigWin_AECompData = GetAeComposition("BigWin_AECompData");
			pAEComp_Bkgs_BSReelPlate_AECompData = GetAeComposition("Bkgs_BSReelPlate_AECompData");
			pAEComp_Bkgs_FGReelPlate_AECompData = GetAeComposition("Bkgs_FGReelPlate_AECompData");
			pAEComp_BnsSymLand_AECompData = GetAeComposition("BnsSymLand_AECompData");
			pAEComp_BnsTrigger_AECompData = GetAeComposition("BnsTrigger_AECompData");
			pAEComp_Bonus_AECompData = GetAeComposition("Bonus_AECompData");
			pAEComp_FiveOfAKind_FiveOfAKind_AECompData = GetAeComposition("FiveOfAKind_FiveOfAKind_AECompData");
			pAEComp_Help_Help01_AECompData = GetAeComposition("Help_Help01_AECompData");
			pAEComp_Help_Help02_AECompData = GetAeComposition("Help_Help02_AECompData");
			pAEComp_Help_Help03_AECompData = GetAeComposition("Help_Help03_AECompData");
			pAEComp_Help_Help04_AECompData = GetAeComposition("Help_Help04_AECompData");
			pAEComp_Help_Help05_AECompData = GetAeComposition("Help_Help05_AECompData");
			pAEComp_JackpotWin_AECompData = GetAeComposition("JackpotWin_AECompData");
			pAEComp_PressToStart_AECompData = GetAeComposition("PressToStart_AECompData");
			pAEComp_PressToStart_PresstoStartIdle_AECompData = GetAeComposition("PressToStart_PresstoStartIdle_AECompData");
			pAEComp_RedEnvelope_DragonLeft_NineStatic_AECompData = GetAeComposition("RedEnvelope_DragonLeft_NineStatic_AECompData");
			pAEComp_RedEnvelope_DragonLeft_Nine_AECompData = GetAeComposition("RedEnvelope_DragonLeft_Nine_AECompData");
			pAEComp_RedEnvelope_DragonRight_JackStatic_AECompData = GetAeComposition("RedEnvelope_DragonRight_JackStatic_AECompData");
			pAEComp_RedEnvelope_DragonRight_Jack_AECompData = GetAeComposition("RedEnvelope_DragonRight_Jack_AECompData");
			pAEComp_RedEnvelope_DragonRight_NineStatic_AECompData = GetAeComposition("RedEnvelope_DragonRight_NineStatic_AECompData");
			pAEComp_RedEnvelope_DragonRight_Nine_AECompData = GetAeComposition("RedEnvelope_DragonRight_Nine_AECompData");
			pAEComp_RedEnvelope_DragonRight_TenStatic_AECompData = GetAeComposition("RedEnvelope_DragonRight_TenStatic_AECompData");
			pAEComp_RedEnvelope_DragonRight_Ten_AECompData = GetAeComposition("RedEnvelope_DragonRight_Ten_AECompData");
			pAEComp_RedEnvelope_DragonSymbolStartLeft_AECompData = GetAeComposition("RedEnvelope_DragonSymbolStartLeft_AECompData");
			pAEComp_RedEnvelope_DragonSymbolStartRight_AECompData = GetAeComposition("RedEnvelope_DragonSymbolStartRight_AECompData");
			pAEComp_Retrigger_OneRetrigger_AECompData = GetAeComposition("Retrigger_OneRetrigger_AECompData");
			pAEComp_Retrigger_ThreeRetrigger_AECompData = GetAeComposition("Retrigger_ThreeRetrigger_AECompData");
			pAEComp_Retrigger_TwoRetrigger_AECompData = GetAeComposition("Retrigger_TwoRetrigger_AECompData");
			pAEComp_Scatter_AECompData = GetAeComposition("Scatter_AECompData");
			pAEComp_SymAnim_FSSymBonus_AECompData = GetAeComposition("SymAnim_FSSymBonus_AECompData");
			pAEComp_SymAnim_SymA_AECompData = GetAeComposition("SymAnim_SymA_AECompData");
			pAEComp_SymAnim_SymB_AECompData = GetAeComposition("SymAnim_SymB_AECompData");
			pAEComp_SymAnim_SymC_AECompData = GetAeComposition("SymAnim_SymC_AECompData");
			pAEComp_SymAnim_SymD_AECompData = GetAeComposition("SymAnim_SymD_AECompData");
			pAEComp_SymAnim_SymE_AECompData = GetAeComposition("SymAnim_SymE_AECompData");
			pAEComp_SymAnim_SymF_AECompData = GetAeComposition("SymAnim_SymF_AECompData");
			pAEComp_SymAnim_SymG_AECompData = GetAeComposition("SymAnim_SymG_AECompData");
			pAEComp_SymAnim_SymWild_AECompData = GetAeComposition("SymAnim_SymWild_AECompData");
			pAEComp_TallyINOUT_TallyIn_AECompData = GetAeComposition("TallyINOUT_TallyIn_AECompData");
			pAEComp_TallyINOUT_TallyOut_AECompData = GetAeComposition("TallyINOUT_TallyOut_AECompData");
			pAEComp_Tally_FiveFreeGamesTran_AECompData = GetAeComposition("Tally_FiveFreeGamesTran_AECompData");
			pAEComp_Tally_TallyCountUp_AECompData = GetAeComposition("Tally_TallyCountUp_AECompData");
			pAEComp_FiveFreeTransIn_AECompData = GetAeComposition("FiveFreeTransIn_AECompData");
			pAEComp_RedEnvelope_RedPacketIntro_AECompData = GetAeComposition("RedEnvelope_RedPacketIntro_AECompData");
			pAEComp_RedEnvelope_RedPacketOut_AECompData = GetAeComposition("RedEnvelope_RedPacketOut_AECompData");
			pAEComp_RedEnvelope_RedPacketWait_AECompData = GetAeComposition("RedEnvelope_RedPacketWait_AECompData");
			
			// The pay charts reuse the five help compositions in page order rather than clones of
			// them; for example, pAEComp_PayCharts[2] is the Help03 composition.
			pAEComp_PayCharts = new AnimatingAEComposition[5];
			pAEComp_PayCharts[0] = pAEComp_Help_Help01_AECompData;
			pAEComp_PayCharts[1] = pAEComp_Help_Help02_AECompData;
			pAEComp_PayCharts[2] = pAEComp_Help_Help03_AECompData;
			pAEComp_PayCharts[3] = pAEComp_Help_Help04_AECompData;
			pAEComp_PayCharts[4] = pAEComp_Help_Help05_AECompData;
			
			// ISLOT
			pParticleSystem_BeginningSwoosh = GetNewParticleSystem("BeginningSwoosh");
			pParticleSystem_BnsBkg = GetNewParticleSystem("BnsBkg");
			pParticleSystem_BnsFront = GetNewParticleSystem("BnsFront");
			pParticleSystem_BnsTrigger = GetNewParticleSystem("BnsTrigger");
			pParticleSystem_CrownSwoosh = GetNewParticleSystem("CrownSwoosh");
			pParticleSystem_Five = GetNewParticleSystem("Five");
			pParticleSystem_FiveFreeTran = GetNewParticleSystem("FiveFreeTran");
			pParticleSystem_LeftFirework = GetNewParticleSystem("LeftFirework");
			pParticleSystem_PetalParticles = GetNewParticleSystem("PetalParticles");
			pParticleSystem_RetriggerFrame = GetNewParticleSystem("RetriggerFrame");
			pParticleSystem_RightFirework = GetNewParticleSystem("RightFirework");
			pParticleSystem_ScatterBkg = GetNewParticleSystem("ScatterBkg");
			pParticleSystem_ScatterSparkles = GetNewParticleSystem("ScatterSparkles");
			pParticleSystem_Start = GetNewParticleSystem("Start");
			pParticleSystem_StartBack = GetNewParticleSystem("StartBack");
			pParticleSystem_StartFront = GetNewParticleSystem("StartFront");
			pParticleSystem_Wild = GetNewParticleSystem("Wild");
			pParticleSystem_WildSparkles = GetNewParticleSystem("WildSparkles");
			pParticleSystem_BigWin = GetNewParticleSystem("BigWin");
			pParticleSystem_Jackpot = GetNewParticleSystem("Jackpot");
			pParticleSystem_RedTrail = GetNewParticleSystem("RedTrail");
			pParticleSystem_YellowSparks = GetNewParticleSystem("YellowSparks");
			pParticleSystem_GreenFireWorks = GetNewParticleSystem("GreenFireworks");
			pParticleSystem_EnvelopeShower = GetNewParticleSystem("EnvelopeShower");
			pParticleSystem_EnvelopeOutro = GetNewParticleSystem("EnvelopeOutro");
			
			/********************************
			 * Scatter symbol
			 * 
			 * Swoosh, Sparkles, Bkg
			 ********************************/
			// ISLOT
			pAEComps_ScatterSymbolAnims = new AnimatingAEComposition[9];
			// Each of the nine scatter slots gets its own clones of the composition and its own
			// particle sprites rather than sharing the loaded ones.
			pAEComps_ScatterSymbolBlank = new AnimatingAEComposition[9];
			
			pSprites_ScatterSymbol_Swoosh = new PhantomSprite[9];
			pSprites_ScatterSymbol_Sparkles = new PhantomSprite[9];
			pSprites_ScatterSymbol_Bkg = new PhantomSprite[9];

			for (int i = 0; i < 9; i++)
			{
				// CreateParticleSprite is handed a new Clone of each template on every pass, so
				// the nine slots do not share a particle system object.
				pSprites_ScatterSymbol_Swoosh[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_CrownSwoosh.Clone(), new PhantomPoint(0, 0), 1.0f, false, false);
				pSprites_ScatterSymbol_Sparkles[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_ScatterSparkles.Clone(), new PhantomPoint(0, 0), 1.0f, false, false);
				pSprites_ScatterSymbol_Bkg[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_ScatterBkg.Clone(), new PhantomPoint(0, 0), 1.0f, false, false);

				// Two clones per slot: the Anims clone gets the particle layers spliced in below,
				// while the Blank clone keeps its loaded layers.
				pAEComps_ScatterSymbolAnims[i] = pAEComp_Scatter_AECompData.Clone() as AnimatingAEComposition;
				pAEComps_ScatterSymbolBlank[i] = pAEComp_Scatter_AECompData.Clone() as AnimatingAEComposition;
				// The simultaneous-layer flag is set only on the Anims clone, never on the Blank
				// one.
				pAEComps_ScatterSymbolAnims[i].SetAttachedLayersToAnimateSimultaneously(true);
				// Layers 3, 9 and 10 are positions in the scatter composition's layer list. If
				// that composition's layer order changes, these indexes must change with it.
				pAEComps_ScatterSymbolAnims[i].ReplaceLayerWithPhantomSprite(3, pSprites_ScatterSymbol_Bkg[i]);
				pAEComps_ScatterSymbolAnims[i].ReplaceLayerWithPhantomSprite(9, pSprites_ScatterSymbol_Sparkles[i]);
				pAEComps_ScatterSymbolAnims[i].ReplaceLayerWithPhantomSprite(10, pSprites_ScatterSymbol_Swoosh[i]);
			}
			
			/********************************
			 * Wild symbol
			 * 
			 * Sparkles
			 * Wild
			 ********************************/
			// ISLOT
			pAEComps_WildSymbolAnims = new AnimatingAEComposition[5];
			// Five wild slots are built the same way as the scatters, each with a plain clone
			// beside the decorated one.
			pAEComps_WildSymbolAnimsBlank = new AnimatingAEComposition[5];
			
			pSprites_WildSymbol_Sparkles = new PhantomSprite[5];
			pSprites_WildSymbol_Wild = new PhantomSprite[5];

			// HEAVENLYRICHES
			for (int i = 0; i < 5; i++)
			{
				// Unlike the scatter sprites, these pass true for both trailing flags of
				// CreateParticleSprite.
				pSprites_WildSymbol_Wild[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_Wild.Clone(), new PhantomPoint(0, 0), 1.0f, true, true);
				pSprites_WildSymbol_Sparkles[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_WildSparkles.Clone(), new PhantomPoint(0, 0), 1.0f, true, true);
				pAEComps_WildSymbolAnims[i] = pAEComp_SymAnim_SymWild_AECompData.Clone() as AnimatingAEComposition;
				pAEComps_WildSymbolAnimsBlank[i] = pAEComp_SymAnim_SymWild_AECompData.Clone() as AnimatingAEComposition;
				pAEComps_WildSymbolAnims[i].SetAttachedLayersToAnimateSimultaneously(true);
				// Wild particles replace layers 9 and 14 of the SymWild composition clone.
				pAEComps_WildSymbolAnims[i].ReplaceLayerWithPhantomSprite(9, pSprites_WildSymbol_Wild[i]);
				pAEComps_WildSymbolAnims[i].ReplaceLayerWithPhantomSprite(14, pSprites_WildSymbol_Sparkles[i]);
			}
			
			/********************************
			 * Bonus symbol
			 * 
			 * Bonus bkg 
			 * Bonus front 
			 ********************************/
			// ISLOT
			pAEComps_BonusSymbolAnims = new AnimatingAEComposition[10];
			
			// Ten bonus slots, sized independently of the nine scatter slots and the five wild
			// slots.
			pSprites_BonusSymbol_BnsBkg = new PhantomSprite[10];
			pSprites_BonusSymbol_BnsFront = new PhantomSprite[10];

			// HEAVENLYRICHES
			for (int i = 0; i < 10; i++)
			{
				pSprites_BonusSymbol_BnsBkg[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BnsBkg.Clone(), new PhantomPoint(0, 0), 1.0f, true, true);
				pSprites_BonusSymbol_BnsFront[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BnsFront.Clone(), new PhantomPoint(0, 0), 1.0f, true, true);
				// Only one clone per slot is taken here, and it is the one that gets the flag and
				// the particle layers.
				pAEComps_BonusSymbolAnims[i] = pAEComp_Bonus_AECompData.Clone() as AnimatingAEComposition;
				pAEComps_BonusSymbolAnims[i].SetAttachedLayersToAnimateSimultaneously(true);
				// Bonus background particles replace layer 0 and front particles replace layer 14.
				pAEComps_BonusSymbolAnims[i].ReplaceLayerWithPhantomSprite(0, pSprites_BonusSymbol_BnsBkg[i]);
				pAEComps_BonusSymbolAnims[i].ReplaceLayerWithPhantomSprite(14, pSprites_BonusSymbol_BnsFront[i]);
			}

			// Define the main symbols to animate. Could be multiple.
			string[] SymA_Anim = { "SymA"};
			// GetPhantomTileMap takes a string array, and each of these arrays holds a single
			// name.
			string[] SymB_Anim = { "SymB"};
			string[] SymC_Anim = { "SymC"};
			string[] SymD_Anim = { "SymD"};
			string[] SymE_Anim = { "SymE"};
			string[] SymF_Anim = { "SymF"};
			string[] SymG_Anim = { "SymG" };
			string[] SymWild_Anim = { "SymWild" };
			string[] SymScatter_Anim = { "SymScatter" };
			string[] SymBns_Anim = { "SymBns" };

			// ISLOT
			string[] SymAFrame_Anim = { "SymAFrame" };

			// Handle main symbols
			pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[14];
			// Fourteen entries fill the fourteen-slot array. Each uses the same trailing arguments
			// 0, 0 and 16f and passes its enum value both as the array index and as the third
			// constructor argument.
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.Wild] = new AnimatingTileMap(GetPhantomTileMap(SymWild_Anim), null, (int)HR_Symbol_Index.Wild, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.A] = new AnimatingTileMap(GetPhantomTileMap(SymA_Anim), null, (int)HR_Symbol_Index.A, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.B] = new AnimatingTileMap(GetPhantomTileMap(SymB_Anim), null, (int)HR_Symbol_Index.B, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.C] = new AnimatingTileMap(GetPhantomTileMap(SymC_Anim), null, (int)HR_Symbol_Index.C, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.D] = new AnimatingTileMap(GetPhantomTileMap(SymD_Anim), null, (int)HR_Symbol_Index.D, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.E] = new AnimatingTileMap(GetPhantomTileMap(SymE_Anim), null, (int)HR_Symbol_Index.E, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.F] = new AnimatingTileMap(GetPhantomTileMap(SymF_Anim), null, (int)HR_Symbol_Index.F, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.G] = new AnimatingTileMap(GetPhantomTileMap(SymG_Anim), null, (int)HR_Symbol_Index.G, 0, 0, 16f);
			// ABC, DEF, GWild and Frame all look up the SymAFrame tile map. They differ only in
			// the index passed in, giving four separate AnimatingTileMap objects over tile maps
			// fetched by one name.
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.ABC] = new AnimatingTileMap(GetPhantomTileMap(SymAFrame_Anim), null, (int)HR_Symbol_Index.ABC, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.DEF] =new AnimatingTileMap(GetPhantomTileMap(SymAFrame_Anim), null, (int)HR_Symbol_Index.DEF, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.GWild] = new AnimatingTileMap(GetPhantomTileMap(SymAFrame_Anim), null, (int)HR_Symbol_Index.GWild, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.Frame] = new AnimatingTileMap(GetPhantomTileMap(SymAFrame_Anim), null, (int)HR_Symbol_Index.Frame, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.Scatter] = new AnimatingTileMap(GetPhantomTileMap(SymScatter_Anim), null, (int)HR_Symbol_Index.Scatter, 0, 0, 16f);
			pAnimTileMap_MainStaticSymbols[(int)HR_Symbol_Index.Bns] = new AnimatingTileMap(GetPhantomTileMap(SymBns_Anim), null, (int)HR_Symbol_Index.Bns, 0, 0, 16f);
			
			// Each key matches an SND_ key registered in InitAssetConfigs. These assignments
			// replace the default-constructed samples from the field initialisers.
			pSample_Asian_BG_CR1 = GetPhantomSample("SND_Asian_BG_CR1");
			pSample_Asian_BG_CR2 = GetPhantomSample("SND_Asian_BG_CR2");
			pSample_Asian_BG_CR3 = GetPhantomSample("SND_Asian_BG_CR3");
			pSample_Asian_BG_CR4 = GetPhantomSample("SND_Asian_BG_CR4");
			pSample_Asian_BG_CR5 = GetPhantomSample("SND_Asian_BG_CR5");
			pSample_Asian_BG_CR6 = GetPhantomSample("SND_Asian_BG_CR6");
			pSample_Asian_BG_CR7 = GetPhantomSample("SND_Asian_BG_CR7");
			pSample_Asian_BG_CR8 = GetPhantomSample("SND_Asian_BG_CR8");
			pSample_Asian_BG_CR9 = GetPhantomSample("SND_Asian_BG_CR9");
			pSample_Asian_BG_CR5_Stinger = GetPhantomSample("SND_Asian_BG_CR5_Stinger");
			pSample_Asian_BG_CR6_Stinger = GetPhantomSample("SND_Asian_BG_CR6_Stinger");
			pSample_Asian_BG_CR7_Stinger = GetPhantomSample("SND_Asian_BG_CR7_Stinger");
			pSample_Asian_BG_CR9_Stinger = GetPhantomSample("SND_Asian_BG_CR9_Stinger");
			pSample_FL_JPHandPay = GetPhantomSample("SND_FL_JPHandPay");
			pSample_HR_5oaK = GetPhantomSample("SND_HR_5oaK");
			pSample_HR_Ant1 = GetPhantomSample("SND_HR_Ant1");
			pSample_HR_Ant2 = GetPhantomSample("SND_HR_Ant2");
			pSample_HR_Ant3 = GetPhantomSample("SND_HR_Ant3");
			pSample_HR_BigWin = GetPhantomSample("SND_HR_BigWin");
			pSample_HR_FG_CR_stop = GetPhantomSample("SND_HR_FG_CR_stop");
			pSample_HR_FG_CR_Sync = GetPhantomSample("SND_HR_FG_CR_Sync");
			pSample_HR_FG_Loop = GetPhantomSample("SND_HR_FG_Loop");
			pSample_HR_FG_ProgWin = GetPhantomSample("SND_HR_FG_ProgWin");
			pSample_HR_FG_Retrig_Antic = GetPhantomSample("SND_HR_FG_Retrig_Antic");
			pSample_HR_FG_Retrig_Banner = GetPhantomSample("SND_HR_FG_Retrig_Banner");
			pSample_HR_FG_Retrig_RackDing = GetPhantomSample("SND_HR_FG_Retrig_RackDing");
			pSample_HR_FG_Touch = GetPhantomSample("SND_HR_FG_Touch");
			pSample_HR_FG_TransIn = GetPhantomSample("SND_HR_FG_TransIn");
			pSample_HR_FG_TransOut = GetPhantomSample("SND_HR_FG_TransOut");
			pSample_HR_Gong = GetPhantomSample("SND_HR_Gong");
			pSample_HR_Precog = GetPhantomSample("SND_HR_Precog");
			pSample_HR_ProgWin = GetPhantomSample("SND_HR_ProgWin");
			pSample_RedEnvelope_Ant_01 = GetPhantomSample("SND_RedEnvelope_Ant_01");
			pSample_RedEnvelope_Ant_02 = GetPhantomSample("SND_RedEnvelope_Ant_02");
			pSample_RedEnvelope_ProgressiveSFX = GetPhantomSample("SND_RedEnvelope_ProgressiveSFX");
			pSample_Set3_AlarmBell = GetPhantomSample("SND_Set3_AlarmBell");
			pSample_Set3_CoinsAndGems = GetPhantomSample("SND_Set3_CoinsAndGems");
			pSample_Set3_Coins = GetPhantomSample("SND_Set3_Coins");
			pSample_ST_BG_ReelStop1_4 = GetPhantomSample("SND_ST_BG_ReelStop1_4");
			pSample_HR_SLOT_INTRO = GetPhantomSample("SND_HR_SLOT_INTRO");
			pSample_HR_FG_WaitLoop = GetPhantomSample("SND_HR_FG_WaitLoop");
			
			// Bang-ups run CR1 to CR9 in order; for example, index 4 is CR5.
			pSamples_BangUps[0] = pSample_Asian_BG_CR1;
			pSamples_BangUps[1] = pSample_Asian_BG_CR2;
			pSamples_BangUps[2] = pSample_Asian_BG_CR3;
			pSamples_BangUps[3] = pSample_Asian_BG_CR4;
			pSamples_BangUps[4] = pSample_Asian_BG_CR5;
			pSamples_BangUps[5] = pSample_Asian_BG_CR6;
			pSamples_BangUps[6] = pSample_Asian_BG_CR7;
			pSamples_BangUps[7] = pSample_Asian_BG_CR8;
			pSamples_BangUps[8] = pSample_Asian_BG_CR9;
			
			// Stinger mapping by index: 0 to 4 use CR5_Stinger, 5 uses CR6, 6 uses CR7, and 7 and
			// 8 use CR9. There is no CR8 stinger, so index 7, which pairs with the CR8 bang-up,
			// gets CR9_Stinger.
			pSamples_Stingers[0] = pSample_Asian_BG_CR5_Stinger;
			pSamples_Stingers[1] = pSample_Asian_BG_CR5_Stinger;
			pSamples_Stingers[2] = pSample_Asian_BG_CR5_Stinger;
			pSamples_Stingers[3] = pSample_Asian_BG_CR5_Stinger;
			pSamples_Stingers[4] = pSample_Asian_BG_CR5_Stinger;
			pSamples_Stingers[5] = pSample_Asian_BG_CR6_Stinger;
			pSamples_Stingers[6] = pSample_Asian_BG_CR7_Stinger;
			pSamples_Stingers[7] = pSample_Asian_BG_CR9_Stinger;
			pSamples_Stingers[8] = pSample_Asian_BG_CR9_Stinger;
			
			// Has to precede SetupRedEnvelopeSprites, which places the tally text using the
			// RedWinRed point and rectangle from these coordinates.
			pSlotCoords = GetCoordLoader("HeavenlyRichesUNITY");
			pMaths = GetMathLoader("HeavenlyRiches96", false, false);
			
			// RedEnvelope
			SetupRedEnvelopeSprites();
		}
		
		/// <summary>
		/// Each call makes a new sprite from a new clone of the petal system, centred on the
		/// CalcArea midpoint and set to fade level 0. Fade level 0 is the level the queued fade-ins
		/// in this file start from.
		/// </summary>
		public PhantomSprite GetPrecogParticleAnimation()
		{
			PhantomSprite phantomSprite = new PhantomSprite();
			phantomSprite.CreateFromParticleSystem(pParticleSystem_PetalParticles.Clone());
			phantomSprite.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			phantomSprite.SetFadeLevel(0.0f);
			
			return phantomSprite;
		}
		
		/* ISlot */
		public PhantomSprite GetBigWinAnimation()
		{
			// Only the particle system is cloned. The big win composition is the loaded field
			// itself, so each call replaces its layer 0 again and every returned sprite is built
			// on that same composition.
			PhantomSprite retVal = new PhantomSprite();
			PhantomSprite particlePhantomSprite = new PhantomSprite();
			
			particlePhantomSprite.CreateFromParticleSystem(pParticleSystem_BigWin.Clone());
			pAEComp_BigWin_AECompData.ReplaceLayerWithPhantomSprite(0, particlePhantomSprite);
			pAEComp_BigWin_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			// The layer swap and the flag are applied to the composition before the sprite is
			// created from it.
			retVal.CreateFromAnimatingTileMap(pAEComp_BigWin_AECompData);
			retVal.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
		
		/// <summary>
		/// Same pattern as GetBigWinAnimation, with the Five particles placed in layer 18 of the
		/// loaded composition. This method does not set the simultaneous-layer flag.
		/// </summary>
		public PhantomSprite GetFOAKAnimation()
		{
			PhantomSprite retVal = new PhantomSprite();
			PhantomSprite particlePhantomSprite = new PhantomSprite();
			
			particlePhantomSprite.CreateFromParticleSystem(pParticleSystem_Five.Clone());
			pAEComp_FiveOfAKind_FiveOfAKind_AECompData.ReplaceLayerWithPhantomSprite(18, particlePhantomSprite);
			
			retVal.CreateFromAnimatingTileMap(pAEComp_FiveOfAKind_FiveOfAKind_AECompData);
			retVal.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
		
		/// <summary>
		/// Unlike the overlay getters, this builds from a Clone of the landing composition, sets
		/// tile 0 and sets no position, leaving placement to the caller.
		/// </summary>
		public PhantomSprite GetBonusLandingAnim()
		{
			PhantomSprite retVal = new PhantomSprite();
			
			retVal.CreateFromAnimatingTileMap(pAEComp_BnsSymLand_AECompData.Clone());
			retVal.SetFadeLevel(0.0f);
			retVal.SetCurrentTile(0);
			
			return retVal;
		}
		
		/// <summary>
		/// Same shape as GetBonusLandingAnim, but using a clone of the FSSymBonus composition.
		/// </summary>
		public PhantomSprite GetBonusRetrigAnim()
		{
			PhantomSprite retVal = new PhantomSprite();

			retVal.CreateFromAnimatingTileMap(pAEComp_SymAnim_FSSymBonus_AECompData.Clone());
			retVal.SetFadeLevel(0.0f);
			retVal.SetCurrentTile(0);
			return retVal;
		}
		
		/// <summary>
		/// These properties return fields filled by SetupRedEnvelopeSprites, so they give null if
		/// read before InitializeAssets. The dragons wrap the loaded start compositions directly.
		/// </summary>
		public PhantomSprite LeftEnvelopeSprite
		{
			get { return leftDragon; }
		}
		
		public PhantomSprite RightEnvelopeSprite
		{
			get { return rightDragon; }
		}
		
		/// <summary>
		/// Returns the outer ConsecutiveAction built in SetupRedEnvelopeSprites. The same object
		/// comes back on every read, so all callers share one sequence.
		/// </summary>
		public IQueuedAction RedEnvelopeBonusActions
		{
			get { return introAction; }
		}
		
		/// <summary>
		/// The manager holding the dragon and packet layers with the six bonus sprites.
		/// </summary>
		public SpriteManager RedEnvelopeSpriteManager
		{
			get { return spriteManager; }
		}
		
		/// <summary>
		/// Builds the red envelope bonus in one pass: the layered sprite manager; the dragon,
		/// packet and tally sprites; the particle swaps into the packet compositions; and finally
		/// nested Simultaneous and Consecutive actions stored in introAction. tallyText and
		/// redTallyTextSetter are read back through TallyTextSprite and RedTallyTextSetter while
		/// the actions are built, so they must be created before that point.
		/// </summary>
		private void SetupRedEnvelopeSprites()
		{
			int baseLayer, dragonLayer, packetLayer;
			ConsecutiveAction outerConsec;
			// baseLayer and dragonLayer are both 0 and packetLayer is 1. The manager starts on the
			// base layer, pushes the packet layer, then InsertLayer is called with the dragon id
			// followed by the packet id.
			baseLayer = 0;
			dragonLayer = 0;
			packetLayer = 1;

			spriteManager = new SpriteManager(baseLayer);
			spriteManager.PushLayer(packetLayer);
			spriteManager.InsertLayer(dragonLayer, packetLayer);

			leftDragon = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_RedEnvelope_DragonSymbolStartLeft_AECompData, new PhantomPoint(0, 0));
			rightDragon = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_RedEnvelope_DragonSymbolStartRight_AECompData, new PhantomPoint(0, 0));
			// Starts with empty text at the RedWinRed midpoint, limited to that rectangle's width.
			// Its string is set later by the SetTextQueuedAction through redTallyTextSetter.
			tallyText = PhantomSpriteFactory.CreateFontSprite(pFont_RedPacketFont, pSlotCoords.GetMidPoint((int)HR_Coords_Names.RedWinRed), 0, string.Empty, pSlotCoords.GetRect((int)HR_Coords_Names.RedWinRed).w);
			redTallyTextSetter = new TextStringSetter();

			// The intro packet composition is cloned. Its layers 0 to 3 get yellow spark sprites,
			// layers 4 and 5 red trail sprites, layer 14 the envelope shower and layer 15 the
			// green fireworks.
			AnimatingAEComposition redPacketAEComp = pAEComp_RedEnvelope_RedPacketIntro_AECompData.Clone() as AnimatingAEComposition;
			// These index arrays set both how many sprites are made and which layers they replace,
			// so adding an index adds one more sprite.
			int[] sparkleRedIndexes = { 0, 1, 2, 3 };
			int[] redTrailIndexes = { 4, 5 };
			PhantomSprite[] sparks = new PhantomSprite[sparkleRedIndexes.Length];

			for (int i = 0; i < sparks.Length; ++i)
			{
				// Each spark gets its own clone of YellowSparks. The sprites are kept in sparks so
				// that starFireInAction can fade them in and start them later.
				sparks[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_YellowSparks.Clone(), new PhantomPoint(0.5f, 0.5f), 0f, false, false);
				redPacketAEComp.ReplaceLayerWithPhantomSprite(sparkleRedIndexes[i], sparks[i]);
			}

			PhantomSprite[] redTrails = new PhantomSprite[redTrailIndexes.Length];
			for (int i = 0; i < redTrails.Length; ++i)
			{
				redTrails[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_RedTrail.Clone(), new PhantomPoint(0.5f, 0.5f), 0f, false, false);
				redPacketAEComp.ReplaceLayerWithPhantomSprite(redTrailIndexes[i], redTrails[i]);
			}
			
			// The shower and fireworks sprites are kept as locals because envelopeShowerAction and
			// starFireAction fade them in and start them.
			PhantomSprite envelopeShower = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_EnvelopeShower.Clone(), new PhantomPoint(0.5f, 0.5f), 0f, false, false);
			redPacketAEComp.ReplaceLayerWithPhantomSprite(14, envelopeShower);

			PhantomSprite greenFireworks = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_GreenFireWorks.Clone(), new PhantomPoint(0.5f, 0.5f), 0f, false, false);
			redPacketAEComp.ReplaceLayerWithPhantomSprite(15, greenFireworks);

			PhantomSprite redPacketSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(redPacketAEComp, new PhantomPoint(0.5f, 0.5f));
			// redPacketOutro wraps the loaded RedPacketWait composition. redPacketOutro_Sprite
			// below wraps a clone of RedPacketOut with the outro particles in its layer 6.
			PhantomSprite redPacketOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_RedEnvelope_RedPacketWait_AECompData, new PhantomPoint(0.5f, 0.5f));
			

			PhantomSprite outroEnvelopeOutroParticle = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_EnvelopeOutro.Clone(), new PhantomPoint(0.5f, 0.5f), 0f, false, false);
			AnimatingAEComposition redPacketOutro_AEComp = pAEComp_RedEnvelope_RedPacketOut_AECompData.Clone() as AnimatingAEComposition;
			redPacketOutro_AEComp.ReplaceLayerWithPhantomSprite(6, outroEnvelopeOutroParticle);
			
			PhantomSprite redPacketOutro_Sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(redPacketOutro_AEComp, new PhantomPoint(0.5f, 0.5f));

			// Four sprites go to the packet layer in this order, and the two dragons go to the
			// dragon layer.
			spriteManager.PushNewSpriteToLayer(redPacketOutro, packetLayer);
			spriteManager.PushNewSpriteToLayer(redPacketSprite, packetLayer);
			spriteManager.PushNewSpriteToLayer(redPacketOutro_Sprite, packetLayer);
			spriteManager.PushNewSpriteToLayer(tallyText, packetLayer);
			
			spriteManager.PushNewSpriteToLayer(leftDragon, dragonLayer);
			spriteManager.PushNewSpriteToLayer(rightDragon, dragonLayer);

			// First step of the sequence: plays the progressive sound through the right dragon
			// sprite, with 500 passed to the action.
			PlaySoundViaSpriteAction rightDragonAction = new PlaySoundViaSpriteAction(rightDragon, pSample_RedEnvelope_ProgressiveSFX, 500);

			// Both dragons fade from 0 to 1 and start their animations for their full tile map
			// duration. Only the two animation starts are added with true.
			SimultaneousAction showDragonsAction = new SimultaneousAction();
			showDragonsAction.AddAction(new FadeSpriteQueuedAction(leftDragon, 0, 1, 0), false);
			showDragonsAction.AddAction(new FadeSpriteQueuedAction(rightDragon, 0, 1, 0), false);
			showDragonsAction.AddAction(new StartAnimationAction(leftDragon, leftDragon.GetAnimatingTileMap().GetAnimationDuration()), true);
			showDragonsAction.AddAction(new StartAnimationAction(rightDragon, rightDragon.GetAnimatingTileMap().GetAnimationDuration()), true);
			
			// Used inside redEnvelopeAnim to fade both dragons from 1 to 0 while the wait packet
			// plays.
			SimultaneousAction dragonFadeOutAction = new SimultaneousAction();
			dragonFadeOutAction.AddAction(new FadeSpriteQueuedAction(leftDragon, 1, 0, 0), false);
			dragonFadeOutAction.AddAction(new FadeSpriteQueuedAction(rightDragon, 1, 0, 0), false);

			IQueuedAction iQueuedAct;

			// Fades in and starts both red trails and all four sparks together. None of these
			// actions is added with true.
			SimultaneousAction starFireInAction = new SimultaneousAction();
			for (int i = 0; i < redTrails.Length; ++i)
			{
				iQueuedAct = new FadeSpriteQueuedAction(redTrails[i], 0, 1);
				starFireInAction.AddAction(iQueuedAct, false);
				iQueuedAct = new StartAnimationAction(redTrails[i], 0);
				starFireInAction.AddAction(iQueuedAct, false);
			}
			for (int i = 0; i < sparks.Length; ++i)
			{
				iQueuedAct = new FadeSpriteQueuedAction(sparks[i], 0, 1);
				starFireInAction.AddAction(iQueuedAct, false);
				iQueuedAct = new StartAnimationAction(sparks[i], 0);
				starFireInAction.AddAction(iQueuedAct, false);
			}

			// Delays for two branches inside sparklesAction: the shower waits 500 and the
			// fireworks branch waits 1700.
			float waitForRedPacketShower = 500;
			float waitForTallyShower = 1700;
			// Each Enqueue gives a step and the time allotted to it: 500 for the wait, then 0 each
			// for the shower's fade-in and start.
			ConsecutiveAction envelopeShowerAction = new ConsecutiveAction();
			envelopeShowerAction.Enqueue(new WaitAction(waitForRedPacketShower), waitForRedPacketShower);
			envelopeShowerAction.Enqueue(new FadeSpriteQueuedAction(envelopeShower, 0, 1), 0);
			envelopeShowerAction.Enqueue(new StartAnimationAction(envelopeShower, 0), 0);
			
			// Fades the tally text in, with 500 as the fade's fourth argument, and sets its string
			// from RedTallyTextSetter. The text action is the one added with true.
			SimultaneousAction tallyInAction = new SimultaneousAction();
			tallyInAction.AddAction(new FadeSpriteQueuedAction(TallyTextSprite, 0, 1, 500), false);
			tallyInAction.AddAction(new SetTextQueuedAction(TallyTextSprite, RedTallyTextSetter), true);

			// Waits 3000, then fades the intro packet sprite out.
			ConsecutiveAction tallyOutAction = new ConsecutiveAction();
			tallyOutAction.Enqueue(new WaitAction(3000), 3000);
			tallyOutAction.Enqueue(new FadeSpriteQueuedAction(redPacketSprite, 1, 0), 0);
			
			// Allotments in order are 1700, 0, 2000, the tally-in duration and 0. tallyInAction is
			// therefore reached after 1700 + 0 + 2000 = 3700, and tallyOutAction follows it, with
			// its own 3000 wait before the packet fades out.
			ConsecutiveAction starFireAction = new ConsecutiveAction();
			starFireAction.Enqueue(new WaitAction(waitForTallyShower), waitForTallyShower);
			starFireAction.Enqueue(new FadeSpriteQueuedAction(greenFireworks, 0, 1), 0);
			starFireAction.Enqueue(new StartAnimationAction(greenFireworks, 2000), 2000);
			// Reads tallyInAction.TimeInfo.Duration here, after both of its actions have been
			// added.
			starFireAction.Enqueue(tallyInAction, tallyInAction.TimeInfo.Duration);
			starFireAction.Enqueue(tallyOutAction, 0);

			// Plays the intro packet animation alongside three branches: sparks and trails at
			// once, the shower after 500, and the fireworks and tally after 1700.
			SimultaneousAction sparklesAction = new SimultaneousAction(); 
			sparklesAction.AddAction(new FadeSpriteQueuedAction(redPacketSprite, 0, 1, 0), false);
			sparklesAction.AddAction(new StartAnimationAction(redPacketSprite, redPacketSprite.GetAnimatingTileMap().GetAnimationDuration()), true);
			sparklesAction.AddAction(starFireInAction, false);
			sparklesAction.AddAction(envelopeShowerAction, false);
			sparklesAction.AddAction(starFireAction, false);

			// Fades in and plays the RedPacketWait sprite while the dragons fade out. The Wait
			// animation start is the entry added with true.
			SimultaneousAction redEnvelopeAnim = new SimultaneousAction();
			redEnvelopeAnim.AddAction(new FadeSpriteQueuedAction(redPacketOutro, 0, 1, 0), false);
			redEnvelopeAnim.AddAction(new StartAnimationAction(redPacketOutro, redPacketOutro.GetAnimatingTileMap().GetAnimationDuration()), true);
			redEnvelopeAnim.AddAction(dragonFadeOutAction, false);
			
			// Fades the wait packet out and the tally text out, the tally fade taking 500 as its
			// fourth argument.
			SimultaneousAction tallyOutTallyIn = new SimultaneousAction();
			tallyOutTallyIn.AddAction(new FadeSpriteQueuedAction(redPacketOutro, 1, 0), true);
			tallyOutTallyIn.AddAction(new FadeSpriteQueuedAction(TallyTextSprite, 1, 0, 500), false);
			// Puts the RedPacketOut sprite back on tile 0 before outroFadeOut starts its
			// animation.
			SetCurrentTileAction setTallyTile = new SetCurrentTileAction(redPacketOutro_Sprite, 0);
			
			// Fades in and starts the EnvelopeOutro particles placed in layer 6 of the
			// RedPacketOut clone.
			SimultaneousAction redPacketOutroAction = new SimultaneousAction();
			redPacketOutroAction.AddAction(new FadeSpriteQueuedAction(outroEnvelopeOutroParticle, 0, 1, 0), true);
			redPacketOutroAction.AddAction(new StartAnimationAction(outroEnvelopeOutroParticle, 0), false);
			// Resets, fades in and plays the RedPacketOut sprite for its full duration, alongside
			// the outro particles and the shower action.
			SimultaneousAction outroFadeOut = new SimultaneousAction();
			outroFadeOut.AddAction(setTallyTile, false);
			outroFadeOut.AddAction(new FadeSpriteQueuedAction(redPacketOutro_Sprite, 0, 1, 0), false);
			outroFadeOut.AddAction(new StartAnimationAction(redPacketOutro_Sprite, redPacketOutro_Sprite.GetAnimatingTileMap().GetAnimationDuration()), true);
			outroFadeOut.AddAction(redPacketOutroAction, false);
			// This is the same envelopeShowerAction object already added to sparklesAction, so
			// both composites hold one shared shower action.
			outroFadeOut.AddAction(envelopeShowerAction, false);
			
			// Top-level order: sound; dragons in; packet intro with sparks, shower, fireworks and
			// tally; wait packet with dragons out; a pause of 2000; wait packet and tally out;
			// RedPacketOut with outro particles and shower; a pause of 1000; then RedPacketOut
			// fades to 0.
			outerConsec = new ConsecutiveAction();
			// Each step is enqueued with its TimeInfo.Duration read at this moment, so every
			// composite must be complete before these lines run.
			outerConsec.Enqueue(rightDragonAction, rightDragonAction.TimeInfo.Duration);
			outerConsec.Enqueue(showDragonsAction, showDragonsAction.TimeInfo.Duration);
			outerConsec.Enqueue(sparklesAction, sparklesAction.TimeInfo.Duration);
			outerConsec.Enqueue(redEnvelopeAnim, redEnvelopeAnim.TimeInfo.Duration);
			// A fixed pause of 2000 between the wait packet sequence and the fade-outs.
			outerConsec.Enqueue(new WaitAction(2000), 2000);
			outerConsec.Enqueue(tallyOutTallyIn, tallyOutTallyIn.TimeInfo.Duration);
			outerConsec.Enqueue(outroFadeOut, outroFadeOut.TimeInfo.Duration);
			outerConsec.Enqueue(new WaitAction(1000), 1000);
			// The last step, allotted 0, fades the RedPacketOut sprite from 1 to 0.
			outerConsec.Enqueue(new FadeSpriteQueuedAction(redPacketOutro_Sprite, 1, 0, 0), 0);

			// The only assignment of introAction. RedEnvelopeBonusActions hands out this single
			// object.
			introAction = outerConsec;
		}
		
		/// <summary>
		/// SetupRedEnvelopeSprites reads this property itself while building its actions, so
		/// tallyText must already be set at that point.
		/// </summary>
		public PhantomSprite TallyTextSprite
		{
			get { return tallyText; }
		}

		public TextStringSetter RedTallyTextSetter
		{
			get { return redTallyTextSetter; }
		}
		
		/// <summary>
		/// Splices a clone of the FiveFreeTran particles into layer 117 of the loaded
		/// FiveFreeGamesTran composition, sets the simultaneous flag and centres the sprite on
		/// CalcArea. Repeated calls modify and reuse that one composition.
		/// </summary>
		public PhantomSprite GetFiveFreeGamesTransInAnim()
		{
			PhantomSprite retVal = new PhantomSprite();
			PhantomSprite particlePhantomSprite = new PhantomSprite();
			
			particlePhantomSprite.CreateFromParticleSystem(pParticleSystem_FiveFreeTran.Clone());
			pAEComp_Tally_FiveFreeGamesTran_AECompData.ReplaceLayerWithPhantomSprite(117, particlePhantomSprite);
			pAEComp_Tally_FiveFreeGamesTran_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			retVal.CreateFromAnimatingTileMap(pAEComp_Tally_FiveFreeGamesTran_AECompData);
			retVal.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
		
		/// <summary>
		/// Like the other overlay getters, with the Start particles in layer 19, but it also sets
		/// the loop flag on the loaded PresstoStartIdle composition.
		/// </summary>
		public PhantomSprite GetPressToStartLoopAnim()
		{
			PhantomSprite retVal = new PhantomSprite();
			PhantomSprite particlePhantomSprite = new PhantomSprite();
			
			particlePhantomSprite.CreateFromParticleSystem(pParticleSystem_Start.Clone());
			pAEComp_PressToStart_PresstoStartIdle_AECompData.ReplaceLayerWithPhantomSprite(19, particlePhantomSprite);
			pAEComp_PressToStart_PresstoStartIdle_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_PressToStart_PresstoStartIdle_AECompData.SetLoopFlag(true);
			
			retVal.CreateFromAnimatingTileMap(pAEComp_PressToStart_PresstoStartIdle_AECompData);
			retVal.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
		
		/// <summary>
		/// Puts StartBack particles in layer 17 and StartFront particles in layer 21 of the loaded
		/// PressToStart composition. Both particle sprites are new on each call.
		/// </summary>
		public PhantomSprite GetPressToStartClickedAnim()
		{
			PhantomSprite retVal = new PhantomSprite();
			PhantomSprite frontParticlePhantomSprite = new PhantomSprite();
			PhantomSprite backParticlePhantomSprite = new PhantomSprite();
			
			backParticlePhantomSprite.CreateFromParticleSystem(pParticleSystem_StartBack.Clone());
			frontParticlePhantomSprite.CreateFromParticleSystem(pParticleSystem_StartFront.Clone());
			
			pAEComp_PressToStart_AECompData.ReplaceLayerWithPhantomSprite(17, backParticlePhantomSprite);
			pAEComp_PressToStart_AECompData.ReplaceLayerWithPhantomSprite(21, frontParticlePhantomSprite);
			pAEComp_PressToStart_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			retVal.CreateFromAnimatingTileMap(pAEComp_PressToStart_AECompData);
			retVal.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
		
		/// <summary>
		/// Clones of BeginningSwoosh, RightFirework and LeftFirework go into layers 9, 10 and 11 of
		/// the loaded TallyIn composition.
		/// </summary>
		public PhantomSprite GetTallyTransIn()
		{
			PhantomSprite retVal = new PhantomSprite();
			PhantomSprite beginParticlePhantomSprite1 = new PhantomSprite();
			PhantomSprite rightParticlePhantomSprite1 = new PhantomSprite();
			PhantomSprite leftParticlePhantomSprite1 = new PhantomSprite();
			
			beginParticlePhantomSprite1.CreateFromParticleSystem(pParticleSystem_BeginningSwoosh.Clone());
			rightParticlePhantomSprite1.CreateFromParticleSystem(pParticleSystem_RightFirework.Clone());
			leftParticlePhantomSprite1.CreateFromParticleSystem(pParticleSystem_LeftFirework.Clone());
			
			pAEComp_TallyINOUT_TallyIn_AECompData.ReplaceLayerWithPhantomSprite(9, beginParticlePhantomSprite1);
			pAEComp_TallyINOUT_TallyIn_AECompData.ReplaceLayerWithPhantomSprite(10, rightParticlePhantomSprite1);
			pAEComp_TallyINOUT_TallyIn_AECompData.ReplaceLayerWithPhantomSprite(11, leftParticlePhantomSprite1);
			pAEComp_TallyINOUT_TallyIn_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			retVal.CreateFromAnimatingTileMap(pAEComp_TallyINOUT_TallyIn_AECompData);
			retVal.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
		
		/// <summary>
		/// No particles or flags: wraps the loaded TallyOut composition, centred on CalcArea.
		/// </summary>
		public PhantomSprite GetTallyTransOut()
		{
			PhantomSprite retVal = new PhantomSprite();
			
			retVal.CreateFromAnimatingTileMap(pAEComp_TallyINOUT_TallyOut_AECompData);
			retVal.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
		
		/// <summary>
		/// Same as GetTallyTransOut, but for the count-up composition.
		/// </summary>
		public PhantomSprite GetTallyCountupAnim()
		{
			PhantomSprite retVal = new PhantomSprite();
			
			retVal.CreateFromAnimatingTileMap(pAEComp_Tally_TallyCountUp_AECompData);
			retVal.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
		
		/// <summary>
		/// Starts with empty text in the tally font, centred on the TallyBox rectangle and drawn
		/// within its width.
		/// </summary>
		public PhantomSprite GetTallyFontSprite()
		{
			PhantomSprite retVal = new PhantomSprite();
			
			retVal.CreateFromText(string.Empty, pFont_TallyFont);
			retVal.SetMidPosition(pSlotCoords.GetRect((int)HR_Coords_Names.TallyBox).Center());
			retVal.SetDrawWithinWidth(pSlotCoords.GetRect((int)HR_Coords_Names.TallyBox).w);
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
		
		/// <summary>
		/// Picks the one, two or three retrigger composition by iNumberOfFSAwarded, puts the frame
		/// particles in its layer 1 and builds the sprite from it; for example, 2 uses
		/// TwoRetrigger. For a count outside 1 to 3 neither switch matches, so the sprite is only
		/// positioned and faded and gets no tile map.
		/// </summary>
		public PhantomSprite GetRetriggerAnimation(int iNumberOfFSAwarded)
		{
			PhantomSprite retVal = new PhantomSprite();
			PhantomSprite particlePhantomSprite = new PhantomSprite();
			
			particlePhantomSprite.CreateFromParticleSystem(pParticleSystem_RetriggerFrame.Clone());
			
			switch(iNumberOfFSAwarded)
			{
				case 1:
					pAEComp_Retrigger_OneRetrigger_AECompData.ReplaceLayerWithPhantomSprite(1, particlePhantomSprite);
					break;
				case 2:
					pAEComp_Retrigger_TwoRetrigger_AECompData.ReplaceLayerWithPhantomSprite(1, particlePhantomSprite);
					break;
				case 3:
					pAEComp_Retrigger_ThreeRetrigger_AECompData.ReplaceLayerWithPhantomSprite(1, particlePhantomSprite);
					break;
			}
			
			switch(iNumberOfFSAwarded)
			{
				case 1:
					retVal.CreateFromAnimatingTileMap(pAEComp_Retrigger_OneRetrigger_AECompData);
					break;
				case 2:
					retVal.CreateFromAnimatingTileMap(pAEComp_Retrigger_TwoRetrigger_AECompData);
					break;
				case 3:
					retVal.CreateFromAnimatingTileMap(pAEComp_Retrigger_ThreeRetrigger_AECompData);
					break;
			}
			
			// The simultaneous flag is set on all three retrigger compositions on every call,
			// after the sprite has already been built from the chosen one.
			pAEComp_Retrigger_OneRetrigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_Retrigger_TwoRetrigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_Retrigger_ThreeRetrigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			retVal.SetMidPosition(pSlotCoords.GetMidPoint((int)HR_Coords_Names.CalcArea));
			retVal.SetFadeLevel(0.0f);
			
			return retVal;
		}
	}
}
