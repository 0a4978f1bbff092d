/*
 * Declares and loads every texture, tile map, animation, particle system, font, sound, coordinate
 * table and math table the game scene uses, and exposes each one as a public field. Loading
 * happens in two passes that must run in order. InitAssetConfigs registers each file by key in one
 * asset config, and InitializeAssets later looks the same keys up and stores the results in the
 * fields. A key added in one pass but not the other leaves its field unset or its file unused, so
 * the two lists have to change together. Fields hold null, or arrays of nulls, until
 * InitializeAssets runs.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD 
{
	/// <summary>
	/// Subclass of AssetMap whose two overrides extend the base registration and lookup passes
	/// rather than replace them, since each one calls the base version first.
	/// </summary>
	public class PlayboyHotZoneHDAssetMap : AssetMap
	{
		/// <summary>
		/// Whole-plate and info textures, looked up in InitializeAssets under the JSON names
		/// ReelPlateBase, ReelPlateFreeGame and BonusReelsText.
		/// </summary>
		public PhantomTexture pTexture_BaseReelPlate;
		public PhantomTexture pTexture_FGReelPlate;
		public PhantomTexture pTexture_InfoTextFS;
		
		/// <summary>
		/// Help background. The piece arrays below are allocated at their final sizes of 12, 3, 5
		/// and 5, and InitializeAssets fills every slot by fixed index, so changing a page's piece
		/// count means changing both the array size and its assignments.
		/// </summary>
		public PhantomTexture pTexture_HelpScreenBG;
		
		public PhantomTexture[] pTextures_PG1_HelpPieces = new PhantomTexture[12];
		public PhantomTexture[] pTextures_PG2_HelpPieces = new PhantomTexture[3];
		public PhantomTexture[] pTextures_PG3_HelpPieces = new PhantomTexture[5];
		public PhantomTexture[] pTextures_PG4_HelpPieces = new PhantomTexture[5];
		
		/// <summary>
		/// Built from the thirteen names in sMainTextures; HotZoneShape is the thirteenth name, at
		/// position 12, and that is the index pAnims_Symbols[12] passes together with this map.
		/// </summary>
		public PhantomTileMap pTileMap_MainStaticSymbols;
		
		/// <summary>
		/// Created with 14 slots in InitializeAssets, which assigns indices 0 to 12.
		/// </summary>
		public AnimatingTileMap[] pAnims_Symbols;
		
		/// <summary>
		/// Per-symbol compositions, each fetched under the same key it was registered with as a
		/// WrappedAssetData in InitAssetConfigs.
		/// </summary>
		public AnimatingAEComposition pAEC_Symbol_Wild;
		public AnimatingAEComposition pAEC_Symbol_BonusHit;
		public AnimatingAEComposition pAEC_Symbol_BonusTrigger;
		
		public AnimatingAEComposition pAEC_Symbol_Bunnies;
		public AnimatingAEComposition pAEC_Symbol_DollarSign;
		public AnimatingAEComposition pAEC_Symbol_Cherry;
		public AnimatingAEComposition pAEC_Symbol_Ace;
		public AnimatingAEComposition pAEC_Symbol_King;
		public AnimatingAEComposition pAEC_Symbol_Queen;
		public AnimatingAEComposition pAEC_Symbol_Jack;
		public AnimatingAEComposition pAEC_Symbol_Ten;
		public AnimatingAEComposition pAEC_Symbol_Nine;
		
		public AnimatingAEComposition pAEC_SymbolFS_BonusWild;
		
		public AnimatingAEComposition pAEC_YouWon;
		public AnimatingAEComposition pAEC_YouWon_FreeGames;
		
		/// <summary>
		/// The front transition is read from the FreeGamesBunny composition data, and the out
		/// transition from the TransOut data.
		/// </summary>
		public AnimatingAEComposition pAEC_Transition_BunnyFront;
		public AnimatingAEComposition pAEC_TransitionOut_Bunny;
		
		public AnimatingAEComposition pAEC_BigWinButtAnim;
		public AnimatingAEComposition pAEC_BigWinHipCheckAnim;
		public AnimatingAEComposition pAEC_BigWinCorkPop;
		public AnimatingAEComposition pAEC_FiveOfAKind;
		
		public NewPhantomParticleSystem pParticleSys_WildMorph;
		public NewPhantomParticleSystem pParticleSys_CorkParticles;
		
		/// <summary>
		/// Template systems: InitializeAssets configures them, then fills the five-slot arrays
		/// beside them with clones configured the same way.
		/// </summary>
		public NewPhantomParticleSystem pParticleSys_FrameSparks;
		public NewPhantomParticleSystem[] pParticleSystems_FrameSparks = new NewPhantomParticleSystem[5];
		public NewPhantomParticleSystem pParticleSys_BonusSnow;
		public NewPhantomParticleSystem[] pParticleSystems_BonusSnows = new NewPhantomParticleSystem[5];
		
		public NewPhantomParticleSystem pParticleSys_TransOutBubbles;
		public NewPhantomParticleSystem pParticleSys_TransInBunnySparkles;
		
		/// <summary>
		/// Read from the Font JSON entry, with TallyFont_ passed as the second argument.
		/// </summary>
		public PhantomFont pFont_Tally;
		
		// Main Samples
		public PhantomSample pSample_5OfAKind_C;
		/// <summary>
		/// Filled with three entries, the Anticipation_01, _02 and _03 sounds, in that order.
		/// </summary>
		public PhantomSample[] pSamples_BonusLandings;
		public PhantomSample pSample_Big_Win_Hip_Check;
		public PhantomSample pSample_BIG_WIN_MartiniGlass;
		public PhantomSample pSample_Bunny_In_Out_Whoosh;
		public PhantomSample pSample_CorkPop;
		public PhantomSample pSample_fgtrans;
		public PhantomSample pSample_FG_Audio;
		public PhantomSample pSample_HotZone01;
		public PhantomSample pSample_HotZone04;
		/// <summary>
		/// Five credit sounds, ordered by the number in their keys from 0 up to 15.162.
		/// </summary>
		public PhantomSample[] pSamples_Bangups;
		public PhantomSample pSample_ProgressiveAlarm_5Sec;
		public PhantomSample pSample_ProgressiveAlarm;
		/// <summary>
		/// Two entries: ReelSpin001, then ReelSpin003.
		/// </summary>
		public PhantomSample[] pSamples_ReelSpin;
		public PhantomSample pSample_reelspinStart;
		public PhantomSample pSample_reelstop;
		public PhantomSample pSample_SJSFGRack;
		public PhantomSample pSample_SJSFGRackEnd;
		public PhantomSample pSample_Intro;
		
		/// <summary>
		/// Parsed from the coords text asset registered in InitAssetConfigs.
		/// </summary>
		public CoordLoader pCoords;
		/// <summary>
		/// Parsed from the second text asset, registered next to the coords file.
		/// </summary>
		public MathLoader pMaths;
		
		/// <summary>
		/// The constructor only hands the atlas to the base map, cast to ILoader. All loading work
		/// is in the two overrides below.
		/// </summary>
		public PlayboyHotZoneHDAssetMap( Atlas atlas ) : base((ILoader)atlas)
		{
		}
		
		/// <summary>
		/// Registration pass: builds one asset config listing every file this game needs and
		/// appends it to assetConfigs. The loaded objects are picked up later, by key, in
		/// InitializeAssets.
		/// </summary>
		protected override void InitAssetConfigs()
		{
			// Called first so that whatever the base map registers is kept alongside this game's
			// config.
			base.InitAssetConfigs();
			AssetConfig config = new AssetConfig("PlayboyHotZoneHD.unity3d");
			// Adds JSON files through the helper for the AlphaAssets and NonAlphaAssets names,
			// passing 2 and 3 as its count argument.
			AssetMapHelper.AddJsonFilesToAssetConfig( config, "AlphaAssets" , 2);
			AssetMapHelper.AddJsonFilesToAssetConfig( config, "NonAlphaAssets" , 3);
			
			// The Font JSON entry that GetPhantomFont reads in InitializeAssets.
			config.AddFileToLoad( new JsonAssetData("Font") );
			
			// Plain text assets; GetCoordLoader and GetMathLoader parse them later under these
			// same names.
			config.AddFileToLoad( new AssetData("PlayboyHotZoneHDCoords", AssetType.Text) );
			config.AddFileToLoad( new AssetData("PlayboyHotZone94", AssetType.Text) );
			
			// Compositions are registered with the view width and height passed along. Every key
			// here must match a GetAeComposition call in InitializeAssets.
			config.AddFileToLoad( new WrappedAssetData("PlayboyHZAnim_FiveOfAKind_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboyHZAnim_PopTheCorkBigWin_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboyHZTheEnd_TransOut_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboyHZWin_BigWinButtCheck_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboyHZWin_BigWinHipCheck_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			
			config.AddFileToLoad( new WrappedAssetData("Playboy_YouWon_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("Playboy_YouWonFreeGames_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_WildSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_BonusSymbolHit_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_BonusSymbolTrigger_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_BunniesSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_DollarSignSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_CherrySymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_AceSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_KingSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_QueenSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_JackSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_TenSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_NineSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			
			config.AddFileToLoad( new WrappedAssetData("PlayboySymbols_FGBonusWildSymbol_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			
			config.AddFileToLoad( new WrappedAssetData("PlayboyHZWin_FreeGamesBunny_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight) );
			
			// Particle systems are wrapped without view dimensions, and GetNewParticleSystem looks
			// them up by these same names.
			config.AddFileToLoad( new WrappedAssetData("YellowFrameSparks", typeof(NewPhantomParticleSystem)) );
			
			config.AddFileToLoad( new WrappedAssetData("WildMorph", typeof(NewPhantomParticleSystem)) );
			config.AddFileToLoad( new WrappedAssetData("TransOutBubbles", typeof(NewPhantomParticleSystem)) );
			config.AddFileToLoad( new WrappedAssetData("PopCorkBubbles", typeof(NewPhantomParticleSystem)) );
			config.AddFileToLoad( new WrappedAssetData("FreeGamesBunnySparkles", typeof(NewPhantomParticleSystem)) );
			config.AddFileToLoad( new WrappedAssetData("BonusSnow", typeof(NewPhantomParticleSystem)) );
			
			// Samples
			config.AddFileToLoad( new AssetData("SND_5OfAKind_C", "5OfAKind_C", AssetType.Audio) );
			// Each audio entry pairs a lookup key carrying the SND_ prefix with a second name.
			// InitializeAssets fetches every sound by its SND_ key.
			config.AddFileToLoad( new AssetData("SND_Anticipation_01", "Anticipation_01", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_Anticipation_02", "Anticipation_02", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_Anticipation_03", "Anticipation_03", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_Big_Win_Hip_Check", "Big_Win_Hip_Check", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_BIG_WIN_MartiniGlass", "BIG_WIN_MartiniGlass", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_Bunny_In_Out_Whoosh", "Bunny_In_Out_Whoosh", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_CorkPop", "CorkPop", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_fgtrans", "fgtrans", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_FG_Audio", "FG_Audio", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_HotZone01", "HotZone01", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_HotZone04", "HotZone04", AssetType.Audio) );
			// The five credit sounds are registered here in string order but stored in
			// pSamples_Bangups in numeric order; for example, 3.792 goes to slot 2 and 10.106 to
			// slot 3.
			config.AddFileToLoad( new AssetData("SND_HZ_BaseGameCredit_0_Sec", "HZ_BaseGameCredit_0_Sec", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_HZ_BaseGameCredit_1.269_Sec", "HZ_BaseGameCredit_1.269_Sec", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_HZ_BaseGameCredit_10.106_Sec", "HZ_BaseGameCredit_10.106_Sec", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_HZ_BaseGameCredit_15.162_Sec", "HZ_BaseGameCredit_15.162_Sec", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_HZ_BaseGameCredit_3.792_Sec", "HZ_BaseGameCredit_3.792_Sec", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_ProgressiveAlarm_5Sec", "ProgressiveAlarm_5Sec", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_ProgressiveAlarm", "ProgressiveAlarm", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_ReelSpin001", "ReelSpin001", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_ReelSpin003", "ReelSpin003", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_reelspinStart", "reelspinStart", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_reelstop", "reelstop", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_SJSFGRack", "SJSFGRack", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_SJSFGRackEnd", "SJSFGRackEnd", AssetType.Audio) );
			config.AddFileToLoad( new AssetData("SND_PBHZ_SLOT_INTRO", "PBHZ_SLOT_INTRO", AssetType.Audio) );
			
			// Without this line, the config built above never becomes part of assetConfigs.
			assetConfigs.Add( config );
		}
		
		/// <summary>
		/// Lookup pass: fills each public field from the files registered in InitAssetConfigs,
		/// using the same keys.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			
			pTexture_BaseReelPlate = GetPhantomTextureFromJSON( "ReelPlateBase" );
			pTexture_FGReelPlate = GetPhantomTextureFromJSON( "ReelPlateFreeGame" );
			pTexture_InfoTextFS = GetPhantomTextureFromJSON( "BonusReelsText" );
			
			pTexture_HelpScreenBG = GetPhantomTextureFromJSON( "HelpBackground" );
			// Pieces are stored in page order, so slot n holds piece n+1; for example, slot 11
			// holds HelpPage01Piece12.
			pTextures_PG1_HelpPieces[0] = GetPhantomTextureFromJSON( "HelpPage01Piece01" );
			pTextures_PG1_HelpPieces[1] = GetPhantomTextureFromJSON( "HelpPage01Piece02" );
			pTextures_PG1_HelpPieces[2] = GetPhantomTextureFromJSON( "HelpPage01Piece03" );
			pTextures_PG1_HelpPieces[3] = GetPhantomTextureFromJSON( "HelpPage01Piece04" );
			pTextures_PG1_HelpPieces[4] = GetPhantomTextureFromJSON( "HelpPage01Piece05" );
			pTextures_PG1_HelpPieces[5] = GetPhantomTextureFromJSON( "HelpPage01Piece06" );
			pTextures_PG1_HelpPieces[6] = GetPhantomTextureFromJSON( "HelpPage01Piece07" );
			pTextures_PG1_HelpPieces[7] = GetPhantomTextureFromJSON( "HelpPage01Piece08" );
			pTextures_PG1_HelpPieces[8] = GetPhantomTextureFromJSON( "HelpPage01Piece09" );
			pTextures_PG1_HelpPieces[9] = GetPhantomTextureFromJSON( "HelpPage01Piece10" );
			pTextures_PG1_HelpPieces[10] = GetPhantomTextureFromJSON( "HelpPage01Piece11" );
			pTextures_PG1_HelpPieces[11] = GetPhantomTextureFromJSON( "HelpPage01Piece12" );
			
			pTextures_PG2_HelpPieces[0] = GetPhantomTextureFromJSON( "HelpPage02Piece01" );
			pTextures_PG2_HelpPieces[1] = GetPhantomTextureFromJSON( "HelpPage02Piece02" );
			pTextures_PG2_HelpPieces[2] = GetPhantomTextureFromJSON( "HelpPage02Piece03" );
			
			pTextures_PG3_HelpPieces[0] = GetPhantomTextureFromJSON( "HelpPage03Piece01" );
			pTextures_PG3_HelpPieces[1] = GetPhantomTextureFromJSON( "HelpPage03Piece02" );
			pTextures_PG3_HelpPieces[2] = GetPhantomTextureFromJSON( "HelpPage03Piece03" );
			pTextures_PG3_HelpPieces[3] = GetPhantomTextureFromJSON( "HelpPage03Piece04" );
			pTextures_PG3_HelpPieces[4] = GetPhantomTextureFromJSON( "HelpPage03Piece05" );
			
			pTextures_PG4_HelpPieces[0] = GetPhantomTextureFromJSON( "HelpPage04Piece01" );
			pTextures_PG4_HelpPieces[1] = GetPhantomTextureFromJSON( "HelpPage04Piece02" );
			pTextures_PG4_HelpPieces[2] = GetPhantomTextureFromJSON( "HelpPage04Piece03" );
			pTextures_PG4_HelpPieces[3] = GetPhantomTextureFromJSON( "HelpPage04Piece04" );
			pTextures_PG4_HelpPieces[4] = GetPhantomTextureFromJSON( "HelpPage04Piece05" );
			
			// Each key matches a WrappedAssetData registered with type AnimatingAEComposition.
			pAEC_Symbol_Wild = GetAeComposition( "PlayboySymbols_WildSymbol_AECompData" );
			pAEC_Symbol_BonusHit = GetAeComposition( "PlayboySymbols_BonusSymbolHit_AECompData" );
			pAEC_Symbol_BonusTrigger = GetAeComposition( "PlayboySymbols_BonusSymbolTrigger_AECompData" );
			pAEC_Symbol_Bunnies = GetAeComposition( "PlayboySymbols_BunniesSymbol_AECompData" );
			pAEC_Symbol_DollarSign = GetAeComposition( "PlayboySymbols_DollarSignSymbol_AECompData" );
			pAEC_Symbol_Cherry = GetAeComposition( "PlayboySymbols_CherrySymbol_AECompData" );
			pAEC_Symbol_Ace = GetAeComposition( "PlayboySymbols_AceSymbol_AECompData" );
			pAEC_Symbol_King = GetAeComposition( "PlayboySymbols_KingSymbol_AECompData" );
			pAEC_Symbol_Queen = GetAeComposition( "PlayboySymbols_QueenSymbol_AECompData" );
			pAEC_Symbol_Jack = GetAeComposition( "PlayboySymbols_JackSymbol_AECompData" );
			pAEC_Symbol_Ten = GetAeComposition( "PlayboySymbols_TenSymbol_AECompData" );
			pAEC_Symbol_Nine = GetAeComposition( "PlayboySymbols_NineSymbol_AECompData" );
			
			pAEC_SymbolFS_BonusWild = GetAeComposition( "PlayboySymbols_FGBonusWildSymbol_AECompData" );
			
			pAEC_Transition_BunnyFront = GetAeComposition( "PlayboyHZWin_FreeGamesBunny_AECompData" );
			pAEC_TransitionOut_Bunny = GetAeComposition( "PlayboyHZTheEnd_TransOut_AECompData" );
			
			pAEC_BigWinButtAnim = GetAeComposition( "PlayboyHZWin_BigWinButtCheck_AECompData" );
			pAEC_BigWinHipCheckAnim = GetAeComposition( "PlayboyHZWin_BigWinHipCheck_AECompData" );
			pAEC_BigWinCorkPop = GetAeComposition( "PlayboyHZAnim_PopTheCorkBigWin_AECompData" );
			pAEC_FiveOfAKind = GetAeComposition( "PlayboyHZAnim_FiveOfAKind_AECompData" );
			
			pAEC_YouWon = GetAeComposition( "Playboy_YouWon_AECompData" );
			pAEC_YouWon_FreeGames = GetAeComposition( "Playboy_YouWonFreeGames_AECompData" );
			
			// Lookups use the registration names, which differ from the field names; for example,
			// PopCorkBubbles fills pParticleSys_CorkParticles.
			pParticleSys_WildMorph = GetNewParticleSystem( "WildMorph" );
			pParticleSys_CorkParticles = GetNewParticleSystem( "PopCorkBubbles" );
			pParticleSys_FrameSparks = GetNewParticleSystem( "YellowFrameSparks" );
			pParticleSys_BonusSnow = GetNewParticleSystem( "BonusSnow" );
			pParticleSys_TransOutBubbles = GetNewParticleSystem( "TransOutBubbles" );
			pParticleSys_TransInBunnySparkles = GetNewParticleSystem( "FreeGamesBunnySparkles" );
			
			// The templates are configured before cloning, so the loops below start from
			// configured systems.
			pParticleSys_FrameSparks.ActivateFullOffset();
			pParticleSys_FrameSparks.ActivateNewStyleClipping();
			pParticleSys_BonusSnow.ActivateFullOffset();
			pParticleSys_BonusSnow.ActivateNewStyleClipping();
			// Each clone gets the same two calls as its template, so all five match it whether or
			// not Clone carries those settings over. The two loops fill every slot of their
			// arrays.
			for( int i = 0; i < pParticleSystems_FrameSparks.Length; i++ )
			{
				pParticleSystems_FrameSparks[i] = pParticleSys_FrameSparks.Clone();
				pParticleSystems_FrameSparks[i].ActivateFullOffset();
				pParticleSystems_FrameSparks[i].ActivateNewStyleClipping();
			}
			for( int i = 0; i < pParticleSystems_BonusSnows.Length; i++ )
			{
				pParticleSystems_BonusSnows[i] = pParticleSys_BonusSnow.Clone();
				pParticleSystems_BonusSnows[i].ActivateFullOffset();
				pParticleSystems_BonusSnows[i].ActivateNewStyleClipping();
			}
			
			// The order of these names sets the tile positions that pAnims_Symbols relies on for
			// index 12.
			string[] sMainTextures = new string[]{ "WildSymbol", "BunniesSymbol", "DollarSignSymbol", "CherrySymbol", "AceSymbol", "KingSymbol", "QueenSymbol", "JackSymbol", "TenSymbol", "NineSymbol", "BonusSymbol", "FGBonusWildSymbol", "HotZoneShape" };
			pTileMap_MainStaticSymbols = GetPhantomTileMap( sMainTextures );
			
			// Fourteen slots. Every assigned entry passes the same trailing 0, 0 and 16f, and its
			// third argument equals its slot index.
			pAnims_Symbols = new AnimatingTileMap[14];
			// Entries 0 to 11 pass null for both tile maps.
			pAnims_Symbols[0] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 0, 0, 0, 16f);
			pAnims_Symbols[1] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 1, 0, 0, 16f);
			pAnims_Symbols[2] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 2, 0, 0, 16f);
			pAnims_Symbols[3] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 3, 0, 0, 16f);
			pAnims_Symbols[4] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 4, 0, 0, 16f);
			pAnims_Symbols[5] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 5, 0, 0, 16f);
			pAnims_Symbols[6] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 6, 0, 0, 16f);
			pAnims_Symbols[7] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 7, 0, 0, 16f);
			pAnims_Symbols[8] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 8, 0, 0, 16f);
			pAnims_Symbols[9] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 9, 0, 0, 16f);
			pAnims_Symbols[10] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 10, 0, 0, 16f);
			pAnims_Symbols[11] = new AnimatingTileMap((PhantomTileMap)null, (PhantomTileMap)null, 11, 0, 0, 16f);
			// Only entry 12 is given a tile map, pTileMap_MainStaticSymbols, as its first
			// argument.
			pAnims_Symbols[12] = new AnimatingTileMap( pTileMap_MainStaticSymbols, (PhantomTileMap)null, 12, 0, 0, 16f );
			
			pFont_Tally = GetPhantomFont( "Font", "TallyFont_" );
			
			// Single sounds are fetched by the SND_ keys registered above; the pooled arrays
			// follow.
			pSample_5OfAKind_C = GetPhantomSample( "SND_5OfAKind_C" );
			pSample_Big_Win_Hip_Check = GetPhantomSample( "SND_Big_Win_Hip_Check" );
			pSample_BIG_WIN_MartiniGlass = GetPhantomSample( "SND_BIG_WIN_MartiniGlass" );
			pSample_Bunny_In_Out_Whoosh = GetPhantomSample( "SND_Bunny_In_Out_Whoosh" );
			pSample_CorkPop = GetPhantomSample( "SND_CorkPop" );
			pSample_fgtrans = GetPhantomSample( "SND_fgtrans" );
			pSample_FG_Audio = GetPhantomSample( "SND_FG_Audio" );
			pSample_HotZone01 = GetPhantomSample( "SND_HotZone01" );
			pSample_HotZone04 = GetPhantomSample( "SND_HotZone04" );
			pSample_Intro = GetPhantomSample( "SND_PBHZ_SLOT_INTRO" );
			pSample_reelspinStart = GetPhantomSample( "SND_reelspinStart" );
			pSample_reelstop = GetPhantomSample( "SND_reelstop" );
			pSample_SJSFGRack = GetPhantomSample( "SND_SJSFGRack" );
			pSample_SJSFGRackEnd = GetPhantomSample( "SND_SJSFGRackEnd" );
			pSample_ProgressiveAlarm_5Sec = GetPhantomSample( "SND_ProgressiveAlarm_5Sec" );
			pSample_ProgressiveAlarm = GetPhantomSample( "SND_ProgressiveAlarm" );
			
			// Sized to the five credit sounds that were registered.
			pSamples_Bangups = new PhantomSample[5];
			pSamples_Bangups[0] = GetPhantomSample( "SND_HZ_BaseGameCredit_0_Sec" );
			pSamples_Bangups[1] = GetPhantomSample( "SND_HZ_BaseGameCredit_1.269_Sec" );
			pSamples_Bangups[2] = GetPhantomSample( "SND_HZ_BaseGameCredit_3.792_Sec" );
			pSamples_Bangups[3] = GetPhantomSample( "SND_HZ_BaseGameCredit_10.106_Sec" );
			pSamples_Bangups[4] = GetPhantomSample( "SND_HZ_BaseGameCredit_15.162_Sec" );
			
			pSamples_BonusLandings = new PhantomSample[3];
			pSamples_BonusLandings[0] = GetPhantomSample( "SND_Anticipation_01" );
			pSamples_BonusLandings[1] = GetPhantomSample( "SND_Anticipation_02" );
			pSamples_BonusLandings[2] = GetPhantomSample( "SND_Anticipation_03" );
			
			pSamples_ReelSpin = new PhantomSample[2];
			pSamples_ReelSpin[0] = GetPhantomSample( "SND_ReelSpin001" );
			pSamples_ReelSpin[1] = GetPhantomSample( "SND_ReelSpin003" );
			
			// Coordinates and maths are parsed from the two text assets. The two false flags are
			// passed to GetMathLoader as they stand.
			pCoords = GetCoordLoader( "PlayboyHotZoneHDCoords" );
			pMaths = GetMathLoader( "PlayboyHotZone94", false, false );
		}
	}
}
