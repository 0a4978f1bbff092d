/*
 * Declares and fills every asset handle the HandOfTheDevil game uses. InitAssetConfigs queues the
 * files needed from the HandOfTheDevil.unity3d bundle, and InitializeAssets resolves those entries
 * by name into the public texture, tile map, animation, font, sample and loader fields. The two
 * steps are linked only by string keys, so a name registered in InitAssetConfigs or
 * AddSoundsToConfig has to match the name fetched in InitializeAssets or SetupSounds. Most
 * animations come from a name prefix and a frame count: these become a list of frame names, then a
 * PhantomTileMap, then an AnimatingTileMap that plays a frame range at one shared rate. Several
 * arrays are parallel and aligned by index, such as the 50 card fronts and their opening
 * animations, the 17 reel-symbol slots and the four jackpot tiers, so reordering one means
 * reordering its partner.
 */
using System;
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil
{
    /// <summary>
    /// Game-specific AssetMap that adds one bundle configuration to the base class's configs and
    /// then assigns the public fields below; apart from the arrays created by field initializers,
    /// each field stays null until InitializeAssets assigns it.
    /// </summary>
    public class HandOfTheDevilAssetMap : AssetMap
    {
        #region Bundle Frame Counts      

        /// <summary>
        /// Frame count for the DevilsPickIntro_ sequence; GetAnimatingTileMap uses it both to
        /// generate that many frame names and to set the last frame index, here 4.
        /// </summary>
        public const int FRAME_COUNT_DEVILS_PICK_INTRO = 5;

        /// <summary>
        /// Frame count for DevilsPickOutro_, which gives an animation over frames 0 to 9 when
        /// passed to GetAnimatingTileMap.
        /// </summary>
        public const int FRAME_COUNT_DEVILS_PICK_OUTRO = 10;

        /// <summary>
        /// In this class the value is used only as the numeric argument of the NonAlpha
        /// AddJsonFilesToAssetConfig call in InitAssetConfigs, so editing it also changes that
        /// call; the five PWildAOutro to PWildEOutro assets load as single textures, not as
        /// 25-frame sequences.
        /// </summary>
        public const int FRAME_COUNT_DEVILS_PICK_WILD_OUTRO = 25;

        /// <summary>
        /// Frame count shared by the WildASymbol_ to WildESymbol_ reel tile maps in pTileMaps_Main
        /// slots 12 to 16 and by the five PWildABounce to PWildEBounce animations, so all ten
        /// sequences are built with this many names each.
        /// </summary>
        public const int FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE = 13;

        /// <summary>
        /// Frame count for PressSpinIntro_, played as frames 0 to 7.
        /// </summary>
        public const int FRAME_COUNT_PRESS_SPIN_INTRO = 8;

        /// <summary>
        /// Frame count for PressSpinOutro_, played as frames 0 to 6.
        /// </summary>
        public const int FRAME_COUNT_PRESS_SPIN_OUTRO = 7;

        /// <summary>
        /// Frame count for FireLoop_ and also for the WildLogo_ name list; pAnims_Main[0]
        /// hard-codes its last frame as 29, which matches this value only while it stays 30.
        /// </summary>
        public const int FRAME_COUNT_FIRE_LOOP = 30;

        /// <summary>
        /// Frame count for WinHighLight_, also reused for the CardBack_ names and for the looping
        /// pAnim_CardBack range 0 to 14.
        /// </summary>
        public const int FRAME_COUNT_WINNING_HIGHLIGHT = 15;

        public const int FRAME_COUNT_TALLY_SCREEN = 45;

        /// <summary>
        /// Playback rate passed to every AnimatingTileMap built in this class, so all sequences
        /// advance at the same speed and changing it alters every animation at once.
        /// </summary>
        private const float _STANDARD_FPS = 16.0f;
        #endregion

        #region Texture Declarations

        /// <summary>
        /// Texture fetched by the name Wing in InitializeAssets.
        /// </summary>
        public PhantomTexture pTexture_Wing;        

        /// <summary>
        /// Texture named TwoChanceToWin; the same name is also frame 0 of
        /// pTileMap_DevilsDeckPickInstructions.
        /// </summary>
        public PhantomTexture pTexture_TwoChanceToWin;

        /// <summary>
        /// Texture named PickOneMore; the same name is also frame 1 of
        /// pTileMap_DevilsDeckPickInstructions.
        /// </summary>
        public PhantomTexture pTexture_PickOneMore;

        /// <summary>
        /// Texture named PickWildBackGround, looked up once in InitializeAssets.
        /// </summary>
        public PhantomTexture pTexture_PickWildBackGround;

        /// <summary>
        /// Texture named Heart, looked up once in InitializeAssets.
        /// </summary>
        public PhantomTexture pTexture_Heart;
        #endregion

        #region Tilemap Declarations
        // Tally Anims
        public PhantomTileMap pTileMap_TallyScreen;
        /// <summary>
        /// Twenty-frame tile map from the AnticipationLogoSymbol_ names, animated by
        /// pAnim_AnticipationLogoSymbol.
        /// </summary>
        public PhantomTileMap pTileMap_AnticipationLogoSymbol;
        /// <summary>
        /// Plays frames 0 to 19 of the anticipation logo map once, without looping.
        /// </summary>
        public AnimatingTileMap pAnim_AnticipationLogoSymbol;
        /// <summary>
        /// Plays frames 0 to 7 of pTileMap_TallyScreen, the part built from the eight
        /// TallyScreenIn_ names.
        /// </summary>
        public AnimatingTileMap pAnim_TallyScreenIntro;
        /// <summary>
        /// Loops frame 0 of a separate one-frame tile map built from the single name TallyScreen,
        /// so it shows a still image while it runs.
        /// </summary>
        public AnimatingTileMap pAnim_TallyScreenLoop;
        /// <summary>
        /// Plays frames 8 to 14 of pTileMap_TallyScreen, the seven TallyScreenOut_ names appended
        /// after the intro names.
        /// </summary>
        public AnimatingTileMap pAnim_TallyScreenOutro;

        /// <summary>
        /// Non-looping 15-frame animation over the WinHighLight_ names.
        /// </summary>
        public AnimatingTileMap pAnim_WinHighlight;
        /// <summary>
        /// Looping 30-frame animation over the FireLoop_ names.
        /// </summary>
        public AnimatingTileMap pAnim_FireLoop;

        // Press Spin
        public PhantomTexture pTexture_PressSpin;
        /// <summary>
        /// Texture named BonusReelInPlay, fetched in the Press Spin step of InitializeAssets.
        /// </summary>
        public PhantomTexture pTexture_BonusReelInPlay;
        /// <summary>
        /// Seven-frame PressSpinOutro_ animation, non-looping.
        /// </summary>
        public AnimatingTileMap pAnim_PressSpinOutro;
        /// <summary>
        /// Eight-frame PressSpinIntro_ animation, non-looping.
        /// </summary>
        public AnimatingTileMap pAnim_PressSpinIntro;

        // Reel
        public PhantomTexture pTexture_ReelFrame;
        public PhantomTexture pTexture_ReelPlate;

        public PhantomTexture pTexture_Logo;
        public PhantomTexture pTexture_FiveOfAKind;
        /// <summary>
        /// Four-frame tile map from the ReelPlateFlame_ names, shared with pAnim_ReelPlateFlame.
        /// </summary>
        public PhantomTileMap pTileMap_ReelPlateFlame;
        /// <summary>
        /// Plays the whole flame map; its last frame comes from GetNumFrames minus one rather than
        /// from a constant, so it follows the map's reported length.
        /// </summary>
        public AnimatingTileMap pAnim_ReelPlateFlame;

        // Tally screen congrats
        public PhantomTexture pTexture_MinorCongrats;
        /// <summary>
        /// The four Congrats textures are loaded one by one, and the same four names are also
        /// regrouped into pTileMap_JackpotTallies.
        /// </summary>
        public PhantomTexture pTexture_MegaCongrats;
        public PhantomTexture pTexture_MaxiCongrats;
        public PhantomTexture pTexture_MajorCongrats;

        // Tally screen meters
        public PhantomTexture pTexture_MinorMeter;
        /// <summary>
        /// The four Meter textures are loaded one by one, and their names also form the frames of
        /// pTileMap_JackpotMeters.
        /// </summary>
        public PhantomTexture pTexture_MegaMeter;
        public PhantomTexture pTexture_MaxiMeter;
        public PhantomTexture pTexture_MajorMeter;

        // Doubleup win cards
        public PhantomTexture pTexture_CardBack;
        public PhantomTexture pTexture_CardWin;
        public PhantomTexture pTexture_CardOpening;
        /// <summary>
        /// The four InfoText textures are loaded one by one; the same names form the frames of
        /// pTileMap_JackpotInfotexts in Maxi, Mega, Major, Minor order.
        /// </summary>
        public PhantomTexture pTexture_MinorInfoText;
        public PhantomTexture pTexture_MegaInfoText;
        public PhantomTexture pTexture_MaxiInfoText;
        public PhantomTexture pTexture_MajorInfoText;
        /// <summary>
        /// Fifty card faces, each the final frame of that card's six-name reveal sequence; index i
        /// names the same card as pAnims_CardFrontsOpening[i].
        /// </summary>
        public PhantomTexture[] pTextures_CardFronts;

        // Backgrounds for DoubleUpWinAnimation
        public PhantomTileMap pTileMap_MajorWinner;
        /// <summary>
        /// Twenty-three-frame tile maps from the MaxiWinner_ and MinorWinner_ names; MajorWinner_
        /// fills the field above in the same way.
        /// </summary>
        public PhantomTileMap pTileMap_MaxiWinner;
        public PhantomTileMap pTileMap_MinorWinner;

        /// <summary>
        /// Four frames in the order MaxiInfoText, MegaInfoText, MajorInfoText, MinorInfoText, which
        /// is the same tier order as pAnims_WinnerBanners.
        /// </summary>
        public PhantomTileMap pTileMap_JackpotInfotexts;
        /// <summary>
        /// Four frames from the Congrats names in Maxi, Mega, Major, Minor order.
        /// </summary>
        public PhantomTileMap pTileMap_JackpotTallies;
        /// <summary>
        /// Four frames from the Meter names in Maxi, Mega, Major, Minor order.
        /// </summary>
        public PhantomTileMap pTileMap_JackpotMeters;

        /// <summary>
        /// Two frames: index 0 is TwoChanceToWin and index 1 is PickOneMore.
        /// </summary>
        public PhantomTileMap pTileMap_DevilsDeckPickInstructions;

        // Plain cards
        public PhantomTexture pTexture_DevilsPickReelPlate;
        /// <summary>
        /// Texture named DevilPick, loaded next to the devil's pick reel plate.
        /// </summary>
        public PhantomTexture pTexture_DevilPick;
        /// <summary>
        /// Built by GetAnimatingTileMap from the DevilsPickIntro_ names and does not loop.
        /// </summary>
        public AnimatingTileMap pAnim_DevilsPickIntro;              // 5 frames
        /// <summary>
        /// Built the same way from the DevilsPickOutro_ names, also non-looping.
        /// </summary>
        public AnimatingTileMap pAnim_DevilsPickOutro;              // 10 frames

        // Wild cards
        public PhantomTexture[] pTextures_WildShadow;
        /// <summary>
        /// Five outro textures PWildAOutro to PWildEOutro at indices 0 to 4, in the same A to E
        /// order as pTextures_WildShadow and pAnims_WildBounce.
        /// </summary>
        public PhantomTexture[] pTextures_WildOutro;
        /// <summary>
        /// Five 13-frame bounce animations PWildABounce to PWildEBounce, non-looping, at indices 0
        /// to 4 for A to E.
        /// </summary>
        public AnimatingTileMap[] pAnims_WildBounce;

        // Devil's Deck
        public PhantomTexture pTexture_DevilsDeck;

        // Card animations for DoubleUpWin
        public AnimatingTileMap[] pAnims_CardFrontsOpening;
        /// <summary>
        /// Four non-looping 23-frame banners: 0 Maxi, 1 Mega, 2 Major, 3 Minor, matching the frame
        /// order of the three jackpot tile maps above.
        /// </summary>
        public AnimatingTileMap[] pAnims_WinnerBanners;
        /// <summary>
        /// Loops the 15 CardBack_ frames over the range 0 to 14.
        /// </summary>
        public AnimatingTileMap pAnim_CardBack;
        public AnimatingTileMap pAnim_CardWin;
        /// <summary>
        /// Plays the four CardOpening_ frames in reverse name order.
        /// </summary>
        public AnimatingTileMap pAnim_CardOpening;
        public AnimatingTileMap pAnim_TwoClubsCard;
        public AnimatingTileMap pAnim_TwoDiamondsCard;
        public AnimatingTileMap pAnim_TwoHeartsCard;
        public AnimatingTileMap pAnim_TwoSpadesCard;
        public AnimatingTileMap pAnim_ThreeClubsCard;
        public AnimatingTileMap pAnim_ThreeDiamondsCard;
        public AnimatingTileMap pAnim_ThreeHeartsCard;
        public AnimatingTileMap pAnim_ThreeSpadesCard;
        public AnimatingTileMap pAnim_FourClubsCard;
        public AnimatingTileMap pAnim_FourDiamondsCard;
        public AnimatingTileMap pAnim_FourHeartsCard;
        public AnimatingTileMap pAnim_FourSpadesCard;
        public AnimatingTileMap pAnim_FiveClubsCard;
        public AnimatingTileMap pAnim_FiveDiamondsCard;
        public AnimatingTileMap pAnim_FiveHeartsCard;
        public AnimatingTileMap pAnim_FiveSpadesCard;
        public AnimatingTileMap pAnim_SixClubsCard;
        public AnimatingTileMap pAnim_SixDiamondsCard;
        public AnimatingTileMap pAnim_SixHeartsCard;
        public AnimatingTileMap pAnim_SixSpadesCard;
        public AnimatingTileMap pAnim_SevenClubsCard;
        public AnimatingTileMap pAnim_SevenDiamondsCard;
        public AnimatingTileMap pAnim_SevenHeartsCard;
        public AnimatingTileMap pAnim_SevenSpadesCard;
        public AnimatingTileMap pAnim_EightClubsCard;
        public AnimatingTileMap pAnim_EightHeartsCard;
        public AnimatingTileMap pAnim_EightSpadesCard;
        public AnimatingTileMap pAnim_NineClubsCard;
        public AnimatingTileMap pAnim_NineDiamondsCard;
        public AnimatingTileMap pAnim_NineSpadesCard;
        public AnimatingTileMap pAnim_TenClubsCard;
        public AnimatingTileMap pAnim_TenDiamondsCard;
        public AnimatingTileMap pAnim_TenHeartsCard;
        public AnimatingTileMap pAnim_TenSpadesCard;
        public AnimatingTileMap pAnim_JClubsCard;
        public AnimatingTileMap pAnim_JDiamondsCard;
        public AnimatingTileMap pAnim_JHeartsCard;
        public AnimatingTileMap pAnim_JSpadesCard;
        public AnimatingTileMap pAnim_QClubsCard;
        public AnimatingTileMap pAnim_QDiamondsCard;
        public AnimatingTileMap pAnim_QHeartsCard;
        public AnimatingTileMap pAnim_QSpadesCard;
        public AnimatingTileMap pAnim_KClubsCard;
        public AnimatingTileMap pAnim_KDiamondsCard;
        public AnimatingTileMap pAnim_KHeartsCard;
        public AnimatingTileMap pAnim_KSpadesCard;
        public AnimatingTileMap pAnim_AClubsCard;
        public AnimatingTileMap pAnim_ADiamondsCard;
        public AnimatingTileMap pAnim_AHeartsCard;
        public AnimatingTileMap pAnim_ASpadesCard;

        // Wild Animation     
        public PhantomTileMap pTileMap_WildLogo;
        /// <summary>
        /// Twelve-frame tile map from the WildStack_ names.
        /// </summary>
        public PhantomTileMap pTileMap_WildStack;

        #endregion

        #region Animation Declarations

        /// <summary>
        /// AE composition read from the BigWinAECompData entry, which InitAssetConfigs registers
        /// together with the view size; InitializeAssets sets its loop flag right after the lookup.
        /// </summary>
        public AnimatingAEComposition aeComp_BigWin;

        #endregion

        #region Font Declarations
        /// <summary>
        /// Fonts built from the one Font1 data entry: this one is selected by the JackPotFont_
        /// prefix and the tally font by TallyFont_.
        /// </summary>
        public PhantomFont pFont_JackPotFont;
        public PhantomFont pFont_TallyFont;
        #endregion

        #region Sound Declarations
        public PhantomSample pSample_5ofakind;
        public PhantomSample pSample_5ofakindfg;
        public PhantomSample pSample_Aha;
        /// <summary>
        /// Three samples where index k holds SND_anticipation(k+1); the fourth and fifth
        /// anticipation sounds sit in their own fields below.
        /// </summary>
        public PhantomSample[] pSamples_Anticipations;
        public PhantomSample pSample_anticipation4;
        public PhantomSample pSample_anticipation5;
        public PhantomSample pSample_BeatTheDealer_CardFlip;
        public PhantomSample pSample_BeatTheDealer_NoWin;
        public PhantomSample pSample_BeatTheDealer_Push;
        public PhantomSample pSample_BeatTheDealer_Win;
        public PhantomSample pSample_BetterLuckNextTime;
        public PhantomSample pSample_BigWin;
        public PhantomSample pSample_BigWinBG;
        public PhantomSample pSample_BigWin_2;
        public PhantomSample pSample_bonus_times_short;
        public PhantomSample pSample_bt_short_fadein;
        public PhantomSample pSample_bt_short_fadeout;
        public PhantomSample pSample_buttons;
        public PhantomSample pSample_button_boit;
        public PhantomSample pSample_Button_Click;
        public PhantomSample pSample_CardFlip;
        public PhantomSample pSample_CardIntro;
        public PhantomSample pSample_CardOutro;
        public PhantomSample pSample_CardWait;
        public PhantomSample pSample_CashBurst;
        public PhantomSample pSample_ChestPulse;
        public PhantomSample pSample_ChooseLockingWild;
        public PhantomSample pSample_Click8;
        public PhantomSample pSample_CoinBurst;
        public PhantomSample pSample_CoinCashBurst;
        public PhantomSample pSample_Congratulations;
        public PhantomSample pSample_creditend;
        public PhantomSample pSample_credit;
        public PhantomSample pSample_credit_rack_2500_ms;
        public PhantomSample pSample_Deal_Card;
        public PhantomSample pSample_Deal_Card_Poker;
        public PhantomSample pSample_DoubleUp_Wait;
        public PhantomSample pSample_EvilLaugh;
        public PhantomSample pSample_Excellent;
        public PhantomSample pSample_FGDappleIntro;
        public PhantomSample pSample_FGIntro;
        public PhantomSample pSample_FGLoop;
        public PhantomSample pSample_FGOutro;
        public PhantomSample pSample_FGRollUp;
        public PhantomSample pSample_FGRollUpEnd;
        public PhantomSample pSample_fgstartpressloop;
        public PhantomSample pSample_fgstartpressloop_2;
        public PhantomSample pSample_fgstartpress_1;
        public PhantomSample pSample_fgstartpress_2;
        public PhantomSample pSample_FlameTransition;
        /// <summary>
        /// Two samples: index 0 is SND_GoingToWin and index 1 is SND_LuckWithYou, filled at
        /// separate points in SetupSounds.
        /// </summary>
        public PhantomSample[] pSamples_AnticipationQuips;
        public PhantomSample pSample_GTW_Spin;
        public PhantomSample pSample_Hold_Flip;
        public PhantomSample pSample_HowGoodWasThat;
        public PhantomSample pSample_jackpotcelebration;
        public PhantomSample pSample_LastFreeGame;
        /// <summary>
        /// Five samples in the fixed order Straight, FullHouse, 4oak, StraightFlush, RoyalFlush.
        /// </summary>
        public PhantomSample[] pSamples_PokerHands;
        /// <summary>
        /// Five samples where index k holds SND_LockingMult(k+1)X; for example, index 2 is the 3X
        /// sound.
        /// </summary>
        public PhantomSample[] pSamples_LockingMult;
        public PhantomSample pSample_maxcoin;
        public PhantomSample pSample_PickACard;
        public PhantomSample pSample_PickOneMoreCard;
        public PhantomSample pSample_PreCogBG;
        public PhantomSample pSample_PressSpinToStartFG;
        public PhantomSample pSample_ProgressiveAlarm;
        public PhantomSample pSample_reelstop;
        public PhantomSample pSample_RollUp;
        public PhantomSample pSample_RollUpEnd;
        /// <summary>
        /// Nine samples where index k holds SND_ST1_BG_CR(k+1).
        /// </summary>
        public PhantomSample[] pSamples_Bangups;
        public PhantomSample pSample_ST_BG_ReelStop1;
        public PhantomSample pSample_ST_BG_ReelStop5;
        public PhantomSample pSample_UITouch;
        public PhantomSample pSample_unibtn_max;
        public PhantomSample pSample_UWin2Rollup;
        public PhantomSample pSample_UWin2RollupEnd;
        public PhantomSample pSample_UWinBell;
        public PhantomSample pSample_UWinIntro;
        public PhantomSample pSample_UWinOutro;
        public PhantomSample pSample_UWinRollup;
        public PhantomSample pSample_UWinRollupEnd;
        public PhantomSample pSample_Welcome;
        public PhantomSample pSample_WheelClickLong;
        public PhantomSample pSample_WheelClickMedium;
        public PhantomSample pSample_WheelClickShort;
        public PhantomSample pSample_WheelTouchAndSlide;
        public PhantomSample pSample_WildEvilLaugh;
        public PhantomSample pSample_WildStack;
        public PhantomSample pSample_Winner;
        public PhantomSample pSample_YouWinEvilLaugh;
        public PhantomSample pSample_HOTD_SLOT_INTRO;
        #endregion

        #region Prize Table Declarations
        /// <summary>
        /// Coordinate data read from the HandOfTheDevilCoords text entry.
        /// </summary>
        public CoordLoader cl_HotD;
        /// <summary>
        /// Math data read from the HandOfTheDevil96 text entry, which is the one math config
        /// registered in InitAssetConfigs.
        /// </summary>
        public MathLoader ml_HotD;
        #endregion

        #region Help Screen
        /// <summary>
        /// Nine help pages; InitializeAssets fills index i from HelpScreen_0 followed by i+1, so
        /// the names stay two-digit only up to index 8.
        /// </summary>
        public PhantomTexture[] pTextures_HelpScreen = new PhantomTexture[9];
        #endregion

        #region Anims

        /// <summary>
        /// Seventeen reel-symbol tile maps indexed by symbol slot: 0 and 12 to 16 are wild
        /// variants, 11 is the logo, and 1 to 10 follow tempReelSymbolArray from HeartSymbol to
        /// NineSymbol. The three per-slot arrays share this indexing.
        /// </summary>
        public PhantomTileMap[] pTileMaps_Main = new PhantomTileMap[17];
        /// <summary>
        /// Main per-slot animations; InitializeAssets replaces this array with a new one of the
        /// same length before filling it.
        /// </summary>
        public AnimatingTileMap[] pAnims_Main = new AnimatingTileMap[17];
        /// <summary>
        /// Per-slot entries showing only frame 0 of each symbol map, with null as the second map;
        /// also replaced by a new array in InitializeAssets.
        /// </summary>
        public AnimatingTileMap[] pAnims_Free = new AnimatingTileMap[17];
        #endregion

        #region Background Declarations
        /// <summary>
        /// Four border textures: 0 Top, 1 Left, 2 Bottom, 3 Right.
        /// </summary>
        public PhantomTexture[] pTextures_ReelplateBorders = new PhantomTexture[4];
        #endregion
        /// <summary>
        /// Only forwards the atlas to the AssetMap base; all loading happens in the overrides
        /// below.
        /// </summary>
        public HandOfTheDevilAssetMap(Atlas atlas) : base(atlas) { }

        /// <summary>
        /// Registers one bundle configuration listing the files that InitializeAssets and
        /// SetupSounds look up by name.
        /// </summary>
        protected override void InitAssetConfigs()
        {
            // Keeps the base class's configurations before this game's config is appended.
            base.InitAssetConfigs();

            // Every entry below is attached to this single config for the HandOfTheDevil.unity3d
            // bundle.
            AssetConfig configFromAssetBundle = new AssetConfig("HandOfTheDevil.unity3d");
            // The numeric argument is FRAME_COUNT_DEVILS_PICK_WILD_OUTRO, so editing that
            // frame-count constant also changes the value passed here for the NonAlpha set.
            AssetMapHelper.AddJsonFilesToAssetConfig(configFromAssetBundle, "NonAlpha", HandOfTheDevilAssetMap.FRAME_COUNT_DEVILS_PICK_WILD_OUTRO);
            // The Alpha set gets a literal 18 rather than a named constant.
            AssetMapHelper.AddJsonFilesToAssetConfig(configFromAssetBundle, "Alpha", 18);

            // Font1 is registered as JSON; both fonts in InitializeAssets are built from this one
            // entry.
            configFromAssetBundle.AddFileToLoad(new JsonAssetData("Font1"));
            // Plain-text entry that GetCoordLoader reads back under the same name.
            configFromAssetBundle.AddFileToLoad(new AssetData("HandOfTheDevilCoords", AssetType.Text));
            configFromAssetBundle.AddFileToLoad(new AssetData("HandOfTheDevil96", AssetType.Text)); // just one config for HotD regardless of bet level
            // The Big Win composition is registered with the AnimatingAEComposition type and with
            // the viewWidth and viewHeight values current when this config is built.
            configFromAssetBundle.AddFileToLoad(new WrappedAssetData("BigWinAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));

            // Audio entries go into the same config before it is added to the list, so the sounds
            // come from this bundle too.
            AddSoundsToConfig(configFromAssetBundle);

            // The config is added to assetConfigs once every file has been attached.
            assetConfigs.Add(configFromAssetBundle);
        }

        /// <summary>
        /// Resolves the loaded entries into the public fields. Step order matters where one object
        /// is built from another: for example, the reel tile maps are overwritten before the
        /// animations read their frame counts.
        /// </summary>
        protected override void InitializeAssets()
        {
            // Base assets are set up before any of this game's lookups.
            base.InitializeAssets();

            // One counter, declared outside the loops, is reused by the help-screen, reel-symbol,
            // pAnims_Main and pAnims_Free loops, and each loop resets it.
            int i = 0;

            // Builds the names HelpScreen_01 to HelpScreen_09 from i+1 after the literal 0; a
            // tenth slot would request HelpScreen_010.
            for (; i < pTextures_HelpScreen.Length; i++)
            {
                pTextures_HelpScreen[i] = GetPhantomTextureFromJSON("HelpScreen_0" + (i + 1).ToString());
            }

            // Initialize Textures            
            pTexture_Wing = GetPhantomTextureFromJSON("Wing");

            pTexture_TwoChanceToWin = GetPhantomTextureFromJSON("TwoChanceToWin");

            pTexture_PickOneMore = GetPhantomTextureFromJSON("PickOneMore");

            pTexture_PickWildBackGround = GetPhantomTextureFromJSON("PickWildBackGround");

            pTexture_Heart = GetPhantomTextureFromJSON("Heart");
            // The tally screen map joins 8 TallyScreenIn_ names and 7 TallyScreenOut_ names, so
            // one map holds the intro frames at 0 to 7 and the outro frames at 8 to 14.
            string[] tempTallyScreenInStrArray = AssetMapHelper.CreateStringArrayForAsset("TallyScreenIn_", 8);
            string[] tempTallyScreenStrArray = new string[] { "TallyScreen" };
            string[] tempTallyScreenOutArray = AssetMapHelper.CreateStringArrayForAsset("TallyScreenOut_", 7);
            string[] tempTallyScreenCompleteArray = CombineTwoAssetArrays(tempTallyScreenInStrArray, tempTallyScreenOutArray);
            pTileMap_TallyScreen = GetPhantomTileMap(tempTallyScreenCompleteArray);
            // A separate one-frame map from the single name TallyScreen, used only by the looping
            // tally animation.
            PhantomTileMap tempTallyScreenStr = GetPhantomTileMap(tempTallyScreenStrArray);
            pTileMap_AnticipationLogoSymbol = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("AnticipationLogoSymbol_", 20));
            pAnim_AnticipationLogoSymbol = new AnimatingTileMap(pTileMap_AnticipationLogoSymbol, 0, 19, _STANDARD_FPS, false);
            // The intro range 0 to 7 is hard-coded to match the 8 TallyScreenIn_ names above;
            // changing that count means changing this end index and the outro start too.
            pAnim_TallyScreenIntro = new AnimatingTileMap(pTileMap_TallyScreen, 0, 7, _STANDARD_FPS, false);

            // Start and end are both 0 on the one-frame map and the animation loops, so the same
            // frame keeps showing.
            pAnim_TallyScreenLoop = new AnimatingTileMap(tempTallyScreenStr, 0, 0, _STANDARD_FPS, true);

            // The outro starts at 8, right after the intro names, and ends at the combined length
            // minus one: 8 + 7 - 1 = 14.
            pAnim_TallyScreenOutro = new AnimatingTileMap(pTileMap_TallyScreen, 8, tempTallyScreenCompleteArray.Length - 1, _STANDARD_FPS, false);

            // GetAnimatingTileMap derives the names, the map and the range from the prefix and
            // count; this one does not loop.
            pAnim_WinHighlight = GetAnimatingTileMap("WinHighLight", FRAME_COUNT_WINNING_HIGHLIGHT, _STANDARD_FPS);

            // Same helper with loops set to true.
            pAnim_FireLoop = GetAnimatingTileMap("FireLoop", FRAME_COUNT_FIRE_LOOP, _STANDARD_FPS, true);

            // Seventeen base names, one per reel-symbol slot: slot 0 and slots 12 to 16 all name
            // WildSymbol and slot 11 names LogoSymbol, but slots 11 to 16 are overwritten with
            // multi-frame maps below.
            string[] tempReelSymbolArray = new string[17]{
                "WildSymbol",
                "HeartSymbol",
                "SpadeSymbol", 
                "DiamondSymbol", 
                "ClubSymbol", 
                "AceSymbol", 
                "KingSymbol", 
                "QueenSymbol", 
                "JackSymbol", 
                "TenSymbol", 
                "NineSymbol", 
                "LogoSymbol", 
                "WildSymbol", 
                "WildSymbol", 
                "WildSymbol",
                "WildSymbol", 
                "WildSymbol"
            };

            // Built before pAnims_Main[0], which animates this map; its 30 names come from the
            // fire-loop constant.
            pTileMap_WildLogo = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildLogo_", FRAME_COUNT_FIRE_LOOP));
            // Twelve WildStack_ names.
            pTileMap_WildStack = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildStack_", 12));

            // The first pass gives every slot a one-frame map from tempReelSymbolArray, so no slot
            // is left null.
            for (i = 0; i < pTileMaps_Main.Length; i++)
            {
                string[] tempReelSymbol = new string[] { tempReelSymbolArray[i] };
                pTileMaps_Main[i] = GetPhantomTileMap(tempReelSymbol);
            }

            // Overwrites slots 12 to 16 with the 13-frame WildA to WildE symbol sequences; these
            // lines have to stay after the loop above, or the loop would put one-frame WildSymbol
            // maps back in these slots.
            pTileMaps_Main[12] = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildASymbol_", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE));
            pTileMaps_Main[13] = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildBSymbol_", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE));
            pTileMaps_Main[14] = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildCSymbol_", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE));
            pTileMaps_Main[15] = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildDSymbol_", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE));
            pTileMaps_Main[16] = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildESymbol_", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE));
            // Slot 11 becomes the 20-frame LogoSymbol_ sequence, again after the one-frame pass.
            pTileMaps_Main[11] = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("LogoSymbol_", 20));

            pAnims_Main = new AnimatingTileMap[17];
            pAnims_Free = new AnimatingTileMap[17];

            // Slot 0 animates the WildLogo map, not pTileMaps_Main[0], over frames 0 to 29 without
            // looping; 29 is hard-coded as the fire-loop count minus one.
            pAnims_Main[0] = new AnimatingTileMap(pTileMap_WildLogo, pTileMap_WildLogo, 0, 0, 29, _STANDARD_FPS, false);
            // Covers slots 1 to 10; because i stays below 17, i % pTileMaps_Main.Length equals i,
            // so index is just i.
            for (i = 1; i < 11; i++)
            {
                int index = i % pTileMaps_Main.Length;
                // These slots each hold a one-name map, so the end frame is whatever GetNumFrames
                // reports for that single name, minus one.
                pAnims_Main[index] = new AnimatingTileMap(pTileMaps_Main[index], pTileMaps_Main[index], 0, 0, pTileMaps_Main[index].GetNumFrames() - 1, _STANDARD_FPS);
            }

            // Slots 11 to 16 read their last frame from GetNumFrames, so they pick up the 20-frame
            // logo and 13-frame wild sequences assigned above; each is non-looping.
            pAnims_Main[11] = new AnimatingTileMap(pTileMaps_Main[11], pTileMaps_Main[11], 0, 0, pTileMaps_Main[11].GetNumFrames() - 1, _STANDARD_FPS, false);
            pAnims_Main[12] = new AnimatingTileMap(pTileMaps_Main[12], pTileMaps_Main[12], 0, 0, pTileMaps_Main[12].GetNumFrames() - 1, _STANDARD_FPS, false);
            pAnims_Main[13] = new AnimatingTileMap(pTileMaps_Main[13], pTileMaps_Main[13], 0, 0, pTileMaps_Main[13].GetNumFrames() - 1, _STANDARD_FPS, false);
            pAnims_Main[14] = new AnimatingTileMap(pTileMaps_Main[14], pTileMaps_Main[14], 0, 0, pTileMaps_Main[14].GetNumFrames() - 1, _STANDARD_FPS, false);
            pAnims_Main[15] = new AnimatingTileMap(pTileMaps_Main[15], pTileMaps_Main[15], 0, 0, pTileMaps_Main[15].GetNumFrames() - 1, _STANDARD_FPS, false);
            pAnims_Main[16] = new AnimatingTileMap(pTileMaps_Main[16], pTileMaps_Main[16], 0, 0, pTileMaps_Main[16].GetNumFrames() - 1, _STANDARD_FPS, false);

            // Slot 0 uses the one-frame WildSymbol map, unlike pAnims_Main[0], which uses
            // WildLogo.
            pAnims_Free[0] = new AnimatingTileMap(pTileMaps_Main[0], null, 0, 0, 0, _STANDARD_FPS);
            // Fills slots 1 to 16, where the modulo again leaves index equal to i; each entry
            // shows frame 0 only, even for the multi-frame slots 11 to 16, and passes null as the
            // second map.
            for (i = 1; i < pAnims_Free.Length; i++)
            {
                int index = i % pTileMaps_Main.Length;
                pAnims_Free[index] = new AnimatingTileMap(pTileMaps_Main[index], null, 0, 0, 0, _STANDARD_FPS);
            }

            pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");
            pTexture_ReelPlate = GetPhantomTextureFromJSON("ReelPlate");

            pTexture_Logo = GetPhantomTextureFromJSON("Logo");
            pTexture_FiveOfAKind = GetPhantomTextureFromJSON("FiveOfAKind");
            // The four ReelPlateFlame_ names feed both the stored map and its animation.
            pTileMap_ReelPlateFlame = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("ReelPlateFlame_", 4));
            pAnim_ReelPlateFlame = new AnimatingTileMap(pTileMap_ReelPlateFlame, pTileMap_ReelPlateFlame, 0, 0, pTileMap_ReelPlateFlame.GetNumFrames() - 1, _STANDARD_FPS);

            // Tier textures are loaded one by one here; the same names are regrouped into
            // four-frame tile maps further down.
            pTexture_MinorCongrats = GetPhantomTextureFromJSON("MinorCongrats");
            pTexture_MegaCongrats = GetPhantomTextureFromJSON("MegaCongrats");
            pTexture_MaxiCongrats = GetPhantomTextureFromJSON("MaxiCongrats");
            pTexture_MajorCongrats = GetPhantomTextureFromJSON("MajorCongrats");

            pTexture_MinorMeter = GetPhantomTextureFromJSON("MinorMeter");
            pTexture_MegaMeter = GetPhantomTextureFromJSON("MegaMeter");
            pTexture_MaxiMeter = GetPhantomTextureFromJSON("MaxiMeter");
            pTexture_MajorMeter = GetPhantomTextureFromJSON("MajorMeter");

            pTexture_MinorInfoText = GetPhantomTextureFromJSON("MinorInfoText");
            pTexture_MegaInfoText = GetPhantomTextureFromJSON("MegaInfoText");
            pTexture_MaxiInfoText = GetPhantomTextureFromJSON("MaxiInfoText");
            pTexture_MajorInfoText = GetPhantomTextureFromJSON("MajorInfoText");

            // Twenty-three-frame winner maps kept in fields; the banner animations below build
            // their own maps from the same names.
            pTileMap_MajorWinner = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("MajorWinner_", 23));
            pTileMap_MaxiWinner = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("MaxiWinner_", 23));
            pTileMap_MinorWinner = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("MinorWinner_", 23));

            // Devil's pick screen assets: reel plate, pick texture, and the intro and outro
            // sequences.
            pTexture_DevilsPickReelPlate = GetPhantomTextureFromJSON("DevilsPickReelPlate");
            pTexture_DevilPick = GetPhantomTextureFromJSON("DevilPick");
            pAnim_DevilsPickIntro = GetAnimatingTileMap("DevilsPickIntro",
                FRAME_COUNT_DEVILS_PICK_INTRO, _STANDARD_FPS); // 5 frames
            pAnim_DevilsPickOutro = GetAnimatingTileMap("DevilsPickOutro",
                FRAME_COUNT_DEVILS_PICK_OUTRO, _STANDARD_FPS); // 10 frames

            // Five shadow textures WildAShadow to WildEShadow at indices 0 to 4.
            pTextures_WildShadow = new PhantomTexture[5];
            pTextures_WildShadow[0] = GetPhantomTextureFromJSON("WildAShadow");
            pTextures_WildShadow[1] = GetPhantomTextureFromJSON("WildBShadow");
            pTextures_WildShadow[2] = GetPhantomTextureFromJSON("WildCShadow");
            pTextures_WildShadow[3] = GetPhantomTextureFromJSON("WildDShadow");
            pTextures_WildShadow[4] = GetPhantomTextureFromJSON("WildEShadow");

            // The outro textures use the PWild prefix, unlike the shadow names above.
            pTextures_WildOutro = new PhantomTexture[5];
            pTextures_WildOutro[0] = GetPhantomTextureFromJSON("PWildAOutro");
            pTextures_WildOutro[1] = GetPhantomTextureFromJSON("PWildBOutro");
            pTextures_WildOutro[2] = GetPhantomTextureFromJSON("PWildCOutro");
            pTextures_WildOutro[3] = GetPhantomTextureFromJSON("PWildDOutro");
            pTextures_WildOutro[4] = GetPhantomTextureFromJSON("PWildEOutro");

            // Each bounce uses FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE for both its name list and its
            // end frame, 13 - 1 = 12.
            pAnims_WildBounce = new AnimatingTileMap[5];
            pAnims_WildBounce[0] = GetAnimatingTileMap("PWildABounce", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE, _STANDARD_FPS);
            pAnims_WildBounce[1] = GetAnimatingTileMap("PWildBBounce", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE, _STANDARD_FPS);
            pAnims_WildBounce[2] = GetAnimatingTileMap("PWildCBounce", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE, _STANDARD_FPS);
            pAnims_WildBounce[3] = GetAnimatingTileMap("PWildDBounce", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE, _STANDARD_FPS);
            pAnims_WildBounce[4] = GetAnimatingTileMap("PWildEBounce", FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE, _STANDARD_FPS);

            pTexture_DevilsDeck = GetPhantomTextureFromJSON("DevilsDeck");

            // The three tier name lists share the order Maxi, Mega, Major, Minor, so frame k of
            // each jackpot map and pAnims_WinnerBanners[k] refer to the same tier.
            string[] tempJackpotInfotexts = { "MaxiInfoText", "MegaInfoText", "MajorInfoText", "MinorInfoText" };
            string[] tempTallyScreenCongrats = { "MaxiCongrats", "MegaCongrats", "MajorCongrats", "MinorCongrats" };
            string[] tempTallyScreenMeters = { "MaxiMeter", "MegaMeter", "MajorMeter", "MinorMeter" };
            // Index 0 TwoChanceToWin, index 1 PickOneMore.
            string[] tempDevilsDeckPickInstructions = new string[] { "TwoChanceToWin", "PickOneMore" };

            // The four CardOpening_ names go in front of each card's names, and their reversed
            // copy drives pAnim_CardOpening.
            string[] tempCardOpeningArray = AssetMapHelper.CreateStringArrayForAsset("CardOpening_", 4);
            string[] tempCardOpeningReversedArray = ReverseAssetStringArray(tempCardOpeningArray);

            // Six names per card: the last one becomes that card's static face texture, and all
            // six follow the opening frames in its reveal animation.
            string[] tempTwoClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("TwoClubsCard_", 6);
            string[] tempTwoDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("TwoDiamondsCard_", 6);
            string[] tempTwoHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("TwoHeartsCard_", 6);
            string[] tempTwoSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("TwoSpadesCard_", 6);
            string[] tempThreeClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("ThreeClubsCard_", 6);
            string[] tempThreeDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("ThreeDiamondsCard_", 6);
            string[] tempThreeHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("ThreeHeartsCard_", 6);
            string[] tempThreeSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("ThreeSpadesCard_", 6);
            string[] tempFourClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("FourClubsCard_", 6);
            string[] tempFourDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("FourDiamondsCard_", 6);
            string[] tempFourHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("FourHeartsCard_", 6);
            string[] tempFourSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("FourSpadesCard_", 6);
            string[] tempFiveClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("FiveClubsCard_", 6);
            string[] tempFiveDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("FiveDiamondsCard_", 6);
            string[] tempFiveHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("FiveHeartsCard_", 6);
            string[] tempFiveSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("FiveSpadesCard_", 6);
            string[] tempSixClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("SixClubsCard_", 6);
            string[] tempSixDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("SixDiamondsCard_", 6);
            string[] tempSixHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("SixHeartsCard_", 6);
            string[] tempSixSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("SixSpadesCard_", 6);
            string[] tempSevenClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("SevenClubsCard_", 6);
            string[] tempSevenDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("SevenDiamondsCard_", 6);
            string[] tempSevenHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("SevenHeartsCard_", 6);
            string[] tempSevenSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("SevenSpadesCard_", 6);
            string[] tempEightClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("EightClubsCard_", 6);
            string[] tempEightHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("EightHeartsCard_", 6);
            string[] tempEightSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("EightSpadesCard_", 6);
            string[] tempNineClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("NineClubsCard_", 6);
            string[] tempNineDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("NineDiamondsCard_", 6);
            string[] tempNineSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("NineSpadesCard_", 6);
            string[] tempTenClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("TenClubsCard_", 6);
            string[] tempTenDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("TenDiamondsCard_", 6);
            string[] tempTenHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("TenHeartsCard_", 6);
            string[] tempTenSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("TenSpadesCard_", 6);
            string[] tempJClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("JClubsCard_", 6);
            string[] tempJDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("JDiamondsCard_", 6);
            string[] tempJHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("JHeartsCard_", 6);
            string[] tempJSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("JSpadesCard_", 6);
            string[] tempQClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("QClubsCard_", 6);
            string[] tempQDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("QDiamondsCard_", 6);
            string[] tempQHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("QHeartsCard_", 6);
            string[] tempQSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("QSpadesCard_", 6);
            string[] tempKClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("KClubsCard_", 6);
            string[] tempKDiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("KDiamondsCard_", 6);
            string[] tempKHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("KHeartsCard_", 6);
            string[] tempKSpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("KSpadesCard_", 6);
            string[] tempAClubsCardArray = AssetMapHelper.CreateStringArrayForAsset("AClubsCard_", 6);
            string[] tempADiamondsCardArray = AssetMapHelper.CreateStringArrayForAsset("ADiamondsCard_", 6);
            string[] tempAHeartsCardArray = AssetMapHelper.CreateStringArrayForAsset("AHeartsCard_", 6);
            string[] tempASpadesCardArray = AssetMapHelper.CreateStringArrayForAsset("ASpadesCard_", 6);

            // Four 23-frame name lists for the winner banners, Mega included.
            string[] tempMaxiWinnerArray = AssetMapHelper.CreateStringArrayForAsset("MaxiWinner_", 23);
            string[] tempMegaWinnerArray = AssetMapHelper.CreateStringArrayForAsset("MegaWinner_", 23);
            string[] tempMajorWinnerArray = AssetMapHelper.CreateStringArrayForAsset("MajorWinner_", 23);
            string[] tempMinorWinnerArray = AssetMapHelper.CreateStringArrayForAsset("MinorWinner_", 23);

            // Suits take unequal blocks: hearts 0 to 11 (Two to Eight, then Ten to Ace), spades 12
            // to 24, diamonds 25 to 36 (Two to Seven, then Nine to Ace), and clubs 37 to 49. An
            // index therefore cannot be computed as suit times 13 plus rank.
            pTextures_CardFronts = new PhantomTexture[50];
            // Length - 1 picks the sixth and last name of each card's sequence, that is, index 5.
            pTextures_CardFronts[0] = GetPhantomTextureFromJSON(tempTwoHeartsCardArray[tempTwoHeartsCardArray.Length - 1]);
            pTextures_CardFronts[1] = GetPhantomTextureFromJSON(tempThreeHeartsCardArray[tempThreeHeartsCardArray.Length - 1]);
            pTextures_CardFronts[2] = GetPhantomTextureFromJSON(tempFourHeartsCardArray[tempFourHeartsCardArray.Length - 1]);
            pTextures_CardFronts[3] = GetPhantomTextureFromJSON(tempFiveHeartsCardArray[tempFiveHeartsCardArray.Length - 1]);
            pTextures_CardFronts[4] = GetPhantomTextureFromJSON(tempSixHeartsCardArray[tempSixHeartsCardArray.Length - 1]);
            pTextures_CardFronts[5] = GetPhantomTextureFromJSON(tempSevenHeartsCardArray[tempSevenHeartsCardArray.Length - 1]);
            pTextures_CardFronts[6] = GetPhantomTextureFromJSON(tempEightHeartsCardArray[tempEightHeartsCardArray.Length - 1]);
            pTextures_CardFronts[7] = GetPhantomTextureFromJSON(tempTenHeartsCardArray[tempTenHeartsCardArray.Length - 1]);
            pTextures_CardFronts[8] = GetPhantomTextureFromJSON(tempJHeartsCardArray[tempJHeartsCardArray.Length - 1]);
            pTextures_CardFronts[9] = GetPhantomTextureFromJSON(tempQHeartsCardArray[tempQHeartsCardArray.Length - 1]);
            pTextures_CardFronts[10] = GetPhantomTextureFromJSON(tempKHeartsCardArray[tempKHeartsCardArray.Length - 1]);
            pTextures_CardFronts[11] = GetPhantomTextureFromJSON(tempAHeartsCardArray[tempAHeartsCardArray.Length - 1]);
            pTextures_CardFronts[12] = GetPhantomTextureFromJSON(tempTwoSpadesCardArray[tempTwoSpadesCardArray.Length - 1]);
            pTextures_CardFronts[13] = GetPhantomTextureFromJSON(tempThreeSpadesCardArray[tempThreeSpadesCardArray.Length - 1]);
            pTextures_CardFronts[14] = GetPhantomTextureFromJSON(tempFourSpadesCardArray[tempFourSpadesCardArray.Length - 1]);
            pTextures_CardFronts[15] = GetPhantomTextureFromJSON(tempFiveSpadesCardArray[tempFiveSpadesCardArray.Length - 1]);
            pTextures_CardFronts[16] = GetPhantomTextureFromJSON(tempSixSpadesCardArray[tempSixSpadesCardArray.Length - 1]);
            pTextures_CardFronts[17] = GetPhantomTextureFromJSON(tempSevenSpadesCardArray[tempSevenSpadesCardArray.Length - 1]);
            pTextures_CardFronts[18] = GetPhantomTextureFromJSON(tempEightSpadesCardArray[tempEightSpadesCardArray.Length - 1]);
            pTextures_CardFronts[19] = GetPhantomTextureFromJSON(tempNineSpadesCardArray[tempNineSpadesCardArray.Length - 1]);
            pTextures_CardFronts[20] = GetPhantomTextureFromJSON(tempTenSpadesCardArray[tempTenSpadesCardArray.Length - 1]);
            pTextures_CardFronts[21] = GetPhantomTextureFromJSON(tempJSpadesCardArray[tempJSpadesCardArray.Length - 1]);
            pTextures_CardFronts[22] = GetPhantomTextureFromJSON(tempQSpadesCardArray[tempQSpadesCardArray.Length - 1]);
            pTextures_CardFronts[23] = GetPhantomTextureFromJSON(tempKSpadesCardArray[tempKSpadesCardArray.Length - 1]);
            pTextures_CardFronts[24] = GetPhantomTextureFromJSON(tempASpadesCardArray[tempASpadesCardArray.Length - 1]);
            pTextures_CardFronts[25] = GetPhantomTextureFromJSON(tempTwoDiamondsCardArray[tempTwoDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[26] = GetPhantomTextureFromJSON(tempThreeDiamondsCardArray[tempThreeDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[27] = GetPhantomTextureFromJSON(tempFourDiamondsCardArray[tempFourDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[28] = GetPhantomTextureFromJSON(tempFiveDiamondsCardArray[tempFiveDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[29] = GetPhantomTextureFromJSON(tempSixDiamondsCardArray[tempSixDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[30] = GetPhantomTextureFromJSON(tempSevenDiamondsCardArray[tempSevenDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[31] = GetPhantomTextureFromJSON(tempNineDiamondsCardArray[tempNineDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[32] = GetPhantomTextureFromJSON(tempTenDiamondsCardArray[tempTenDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[33] = GetPhantomTextureFromJSON(tempJDiamondsCardArray[tempJDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[34] = GetPhantomTextureFromJSON(tempQDiamondsCardArray[tempQDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[35] = GetPhantomTextureFromJSON(tempKDiamondsCardArray[tempKDiamondsCardArray.Length - 1]);
            pTextures_CardFronts[36] = GetPhantomTextureFromJSON(tempADiamondsCardArray[tempADiamondsCardArray.Length - 1]);
            pTextures_CardFronts[37] = GetPhantomTextureFromJSON(tempTwoClubsCardArray[tempTwoClubsCardArray.Length - 1]);
            pTextures_CardFronts[38] = GetPhantomTextureFromJSON(tempThreeClubsCardArray[tempThreeClubsCardArray.Length - 1]);
            pTextures_CardFronts[39] = GetPhantomTextureFromJSON(tempFourClubsCardArray[tempFourClubsCardArray.Length - 1]);
            pTextures_CardFronts[40] = GetPhantomTextureFromJSON(tempFiveClubsCardArray[tempFiveClubsCardArray.Length - 1]);
            pTextures_CardFronts[41] = GetPhantomTextureFromJSON(tempSixClubsCardArray[tempSixClubsCardArray.Length - 1]);
            pTextures_CardFronts[42] = GetPhantomTextureFromJSON(tempSevenClubsCardArray[tempSevenClubsCardArray.Length - 1]);
            pTextures_CardFronts[43] = GetPhantomTextureFromJSON(tempEightClubsCardArray[tempEightClubsCardArray.Length - 1]);
            pTextures_CardFronts[44] = GetPhantomTextureFromJSON(tempNineClubsCardArray[tempNineClubsCardArray.Length - 1]);
            pTextures_CardFronts[45] = GetPhantomTextureFromJSON(tempTenClubsCardArray[tempTenClubsCardArray.Length - 1]);
            pTextures_CardFronts[46] = GetPhantomTextureFromJSON(tempJClubsCardArray[tempJClubsCardArray.Length - 1]);
            pTextures_CardFronts[47] = GetPhantomTextureFromJSON(tempQClubsCardArray[tempQClubsCardArray.Length - 1]);
            pTextures_CardFronts[48] = GetPhantomTextureFromJSON(tempKClubsCardArray[tempKClubsCardArray.Length - 1]);
            pTextures_CardFronts[49] = GetPhantomTextureFromJSON(tempAClubsCardArray[tempAClubsCardArray.Length - 1]);

            // Jackpot maps are built from the tier name lists, one frame per tier.
            pTileMap_JackpotInfotexts = GetPhantomTileMap(tempJackpotInfotexts);
            pTileMap_JackpotTallies = GetPhantomTileMap(tempTallyScreenCongrats);
            pTileMap_JackpotMeters = GetPhantomTileMap(tempTallyScreenMeters);

            pTileMap_DevilsDeckPickInstructions = GetPhantomTileMap(tempDevilsDeckPickInstructions);

            // The CardBack_ names use the 15 from FRAME_COUNT_WINNING_HIGHLIGHT.
            PhantomTileMap tempCardBackTileMap = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("CardBack_",
                FRAME_COUNT_WINNING_HIGHLIGHT));
            // Map over the reversed opening names, used only by pAnim_CardOpening.
            PhantomTileMap tempCardOpeningReversedTileMap = GetPhantomTileMap(tempCardOpeningReversedArray);

            // Each card map is the four opening names followed by the card's six names, ten frames
            // in all; for the Two of Clubs, frames 0 to 3 are CardOpening_ and frames 4 to 9 are
            // TwoClubsCard_.
            PhantomTileMap tempTwoClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempTwoClubsCardArray));
            PhantomTileMap tempTwoDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempTwoDiamondsCardArray));
            PhantomTileMap tempTwoHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempTwoHeartsCardArray));
            PhantomTileMap tempTwoSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempTwoSpadesCardArray));
            PhantomTileMap tempThreeClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempThreeClubsCardArray));
            PhantomTileMap tempThreeDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempThreeDiamondsCardArray));
            PhantomTileMap tempThreeHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempThreeHeartsCardArray));
            PhantomTileMap tempThreeSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempThreeSpadesCardArray));
            PhantomTileMap tempFourClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempFourClubsCardArray));
            PhantomTileMap tempFourDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempFourDiamondsCardArray));
            PhantomTileMap tempFourHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempFourHeartsCardArray));
            PhantomTileMap tempFourSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempFourSpadesCardArray));
            PhantomTileMap tempFiveClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempFiveClubsCardArray));
            PhantomTileMap tempFiveDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempFiveDiamondsCardArray));
            PhantomTileMap tempFiveHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempFiveHeartsCardArray));
            PhantomTileMap tempFiveSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempFiveSpadesCardArray));
            PhantomTileMap tempSixClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempSixClubsCardArray));
            PhantomTileMap tempSixDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempSixDiamondsCardArray));
            PhantomTileMap tempSixHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempSixHeartsCardArray));
            PhantomTileMap tempSixSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempSixSpadesCardArray));
            PhantomTileMap tempSevenClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempSevenClubsCardArray));
            PhantomTileMap tempSevenDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempSevenDiamondsCardArray));
            PhantomTileMap tempSevenHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempSevenHeartsCardArray));
            PhantomTileMap tempSevenSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempSevenSpadesCardArray));
            PhantomTileMap tempEightClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempEightClubsCardArray));
            PhantomTileMap tempEightHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempEightHeartsCardArray));
            PhantomTileMap tempEightSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempEightSpadesCardArray));
            PhantomTileMap tempNineClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempNineClubsCardArray));
            PhantomTileMap tempNineDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempNineDiamondsCardArray));
            PhantomTileMap tempNineSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempNineSpadesCardArray));
            PhantomTileMap tempTenClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempTenClubsCardArray));
            PhantomTileMap tempTenDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempTenDiamondsCardArray));
            PhantomTileMap tempTenHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempTenHeartsCardArray));
            PhantomTileMap tempTenSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempTenSpadesCardArray));
            PhantomTileMap tempJClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempJClubsCardArray));
            PhantomTileMap tempJDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempJDiamondsCardArray));
            PhantomTileMap tempJHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempJHeartsCardArray));
            PhantomTileMap tempJSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempJSpadesCardArray));
            PhantomTileMap tempQClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempQClubsCardArray));
            PhantomTileMap tempQDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempQDiamondsCardArray));
            PhantomTileMap tempQHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempQHeartsCardArray));
            PhantomTileMap tempQSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempQSpadesCardArray));
            PhantomTileMap tempKClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempKClubsCardArray));
            PhantomTileMap tempKDiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempKDiamondsCardArray));
            PhantomTileMap tempKHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempKHeartsCardArray));
            PhantomTileMap tempKSpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempKSpadesCardArray));
            PhantomTileMap tempAClubsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempAClubsCardArray));
            PhantomTileMap tempADiamondsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempADiamondsCardArray));
            PhantomTileMap tempAHeartsCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempAHeartsCardArray));
            PhantomTileMap tempASpadesCardTileMap = GetPhantomTileMap(CombineTwoAssetArrays(tempCardOpeningArray, tempASpadesCardArray));
            // Banner maps built from the 23-name lists above.
            PhantomTileMap tempMaxiWinnerTileMap = GetPhantomTileMap(tempMaxiWinnerArray);
            PhantomTileMap tempMegaWinnerTileMap = GetPhantomTileMap(tempMegaWinnerArray);
            PhantomTileMap tempMajorWinnerTileMap = GetPhantomTileMap(tempMajorWinnerArray);
            PhantomTileMap tempMinorWinnerTileMap = GetPhantomTileMap(tempMinorWinnerArray);

            // Order is 0 Maxi, 1 Mega, 2 Major, 3 Minor; each banner plays frames 0 to 22 once.
            pAnims_WinnerBanners = new AnimatingTileMap[4];
            pAnims_WinnerBanners[0] = new AnimatingTileMap(tempMaxiWinnerTileMap, tempMaxiWinnerTileMap, 0, 0, tempMaxiWinnerArray.Length - 1, _STANDARD_FPS, false);
            pAnims_WinnerBanners[1] = new AnimatingTileMap(tempMegaWinnerTileMap, tempMegaWinnerTileMap, 0, 0, tempMegaWinnerArray.Length - 1, _STANDARD_FPS, false);
            pAnims_WinnerBanners[2] = new AnimatingTileMap(tempMajorWinnerTileMap, tempMajorWinnerTileMap, 0, 0, tempMajorWinnerArray.Length - 1, _STANDARD_FPS, false);
            pAnims_WinnerBanners[3] = new AnimatingTileMap(tempMinorWinnerTileMap, tempMinorWinnerTileMap, 0, 0, tempMinorWinnerArray.Length - 1, _STANDARD_FPS, false);

            // Fifty slots that match pTextures_CardFronts index for index.
            pAnims_CardFrontsOpening = new AnimatingTileMap[50];

            // End frame 3 comes from the forward array, which has the same length as the reversed
            // one.
            pAnim_CardOpening = new AnimatingTileMap(tempCardOpeningReversedTileMap,
                tempCardOpeningReversedTileMap, 0, 0, tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            // Loops frames 0 to 14 of the card back.
            pAnim_CardBack = new AnimatingTileMap(tempCardBackTileMap,
                tempCardBackTileMap, 0, 0, FRAME_COUNT_WINNING_HIGHLIGHT - 1,
                _STANDARD_FPS, loops: true);

            // The range ends at 6 + 4 - 1 = 9, the last of the ten combined frames; each entry
            // below follows this pattern in the pTextures_CardFronts order.
            pAnims_CardFrontsOpening[0] = new AnimatingTileMap(tempTwoHeartsCardTileMap,
                tempTwoHeartsCardTileMap, 0, 0, tempTwoHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[1] = new AnimatingTileMap(tempThreeHeartsCardTileMap,
                tempThreeHeartsCardTileMap, 0, 0, tempThreeHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[2] = new AnimatingTileMap(tempFourHeartsCardTileMap,
                tempFourHeartsCardTileMap, 0, 0, tempFourHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
               _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[3] = new AnimatingTileMap(tempFiveHeartsCardTileMap,
                tempFiveHeartsCardTileMap, 0, 0, tempFiveHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[4] = new AnimatingTileMap(tempSixHeartsCardTileMap,
                tempSixHeartsCardTileMap, 0, 0, tempSixHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[5] = new AnimatingTileMap(tempSevenHeartsCardTileMap,
                tempSevenHeartsCardTileMap, 0, 0, tempSevenHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[6] = new AnimatingTileMap(tempEightHeartsCardTileMap,
                tempEightHeartsCardTileMap, 0, 0, tempEightHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[7] = new AnimatingTileMap(tempTenHeartsCardTileMap,
                tempTenHeartsCardTileMap, 0, 0, tempTenHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[8] = new AnimatingTileMap(tempJHeartsCardTileMap,
                tempJHeartsCardTileMap, 0, 0, tempJHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[9] = new AnimatingTileMap(tempQHeartsCardTileMap,
                tempQHeartsCardTileMap, 0, 0, tempQHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[10] = new AnimatingTileMap(tempKHeartsCardTileMap,
                tempKHeartsCardTileMap, 0, 0, tempKHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[11] = new AnimatingTileMap(tempAHeartsCardTileMap,
                tempAHeartsCardTileMap, 0, 0, tempAHeartsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            // The spades block starts here at 12 and runs to 24 with all thirteen ranks.
            pAnims_CardFrontsOpening[12] = new AnimatingTileMap(tempTwoSpadesCardTileMap,
                tempTwoSpadesCardTileMap, 0, 0, tempTwoSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[13] = new AnimatingTileMap(tempThreeSpadesCardTileMap,
                tempThreeSpadesCardTileMap, 0, 0, tempThreeSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[14] = new AnimatingTileMap(tempFourSpadesCardTileMap,
                tempFourSpadesCardTileMap, 0, 0, tempFourSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[15] = new AnimatingTileMap(tempFiveSpadesCardTileMap,
                tempFiveSpadesCardTileMap, 0, 0, tempFiveSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[16] = new AnimatingTileMap(tempSixSpadesCardTileMap,
                tempSixSpadesCardTileMap, 0, 0, tempSixSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[17] = new AnimatingTileMap(tempSevenSpadesCardTileMap,
                tempSevenSpadesCardTileMap, 0, 0, tempSevenSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[18] = new AnimatingTileMap(tempEightSpadesCardTileMap,
                tempEightSpadesCardTileMap, 0, 0, tempEightSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[19] = new AnimatingTileMap(tempNineSpadesCardTileMap,
                tempNineSpadesCardTileMap, 0, 0, tempNineSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[20] = new AnimatingTileMap(tempTenSpadesCardTileMap,
                tempTenSpadesCardTileMap, 0, 0, tempTenSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[21] = new AnimatingTileMap(tempJSpadesCardTileMap,
                tempJSpadesCardTileMap, 0, 0, tempJSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[22] = new AnimatingTileMap(tempQSpadesCardTileMap,
                tempQSpadesCardTileMap, 0, 0, tempQSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[23] = new AnimatingTileMap(tempKSpadesCardTileMap,
                tempKSpadesCardTileMap, 0, 0, tempKSpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);
            
            pAnims_CardFrontsOpening[24] = new AnimatingTileMap(tempASpadesCardTileMap,
                tempASpadesCardTileMap, 0, 0, tempASpadesCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            // The diamonds block runs from 25 to 36.
            pAnims_CardFrontsOpening[25] = new AnimatingTileMap(tempTwoDiamondsCardTileMap,
                tempTwoDiamondsCardTileMap, 0, 0, tempTwoDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[26] = new AnimatingTileMap(tempThreeDiamondsCardTileMap,
                tempThreeDiamondsCardTileMap, 0, 0, tempThreeDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[27] = new AnimatingTileMap(tempFourDiamondsCardTileMap,
                tempFourDiamondsCardTileMap, 0, 0, tempFourDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[28] = new AnimatingTileMap(tempFiveDiamondsCardTileMap,
                tempFiveDiamondsCardTileMap, 0, 0, tempFiveDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[29] = new AnimatingTileMap(tempSixDiamondsCardTileMap,
                tempSixDiamondsCardTileMap, 0, 0, tempSixDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[30] = new AnimatingTileMap(tempSevenDiamondsCardTileMap,
                tempSevenDiamondsCardTileMap, 0, 0, tempSevenDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            // Slot 31 is the Nine of diamonds, which follows the Seven at 30.
            pAnims_CardFrontsOpening[31] = new AnimatingTileMap(tempNineDiamondsCardTileMap,
                tempNineDiamondsCardTileMap, 0, 0, tempNineDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[32] = new AnimatingTileMap(tempTenDiamondsCardTileMap,
                tempTenDiamondsCardTileMap, 0, 0, tempTenDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[33] = new AnimatingTileMap(tempJDiamondsCardTileMap,
                tempJDiamondsCardTileMap, 0, 0, tempJDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[34] = new AnimatingTileMap(tempQDiamondsCardTileMap,
                tempQDiamondsCardTileMap, 0, 0, tempQDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[35] = new AnimatingTileMap(tempKDiamondsCardTileMap,
                tempKDiamondsCardTileMap, 0, 0, tempKDiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[36] = new AnimatingTileMap(tempADiamondsCardTileMap,
                tempADiamondsCardTileMap, 0, 0, tempADiamondsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            // The clubs block runs from 37 to 49 with all thirteen ranks.
            pAnims_CardFrontsOpening[37] = new AnimatingTileMap(tempTwoClubsCardTileMap,
                tempTwoClubsCardTileMap, 0, 0, tempTwoClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[38] = new AnimatingTileMap(tempThreeClubsCardTileMap,
                tempThreeClubsCardTileMap, 0, 0, tempThreeClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[39] = new AnimatingTileMap(tempFourClubsCardTileMap,
                tempFourClubsCardTileMap, 0, 0, tempFourClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[40] = new AnimatingTileMap(tempFiveClubsCardTileMap,
                tempFiveClubsCardTileMap, 0, 0, tempFiveClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[41] = new AnimatingTileMap(tempSixClubsCardTileMap,
                tempSixClubsCardTileMap, 0, 0, tempSixClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[42] = new AnimatingTileMap(tempSevenClubsCardTileMap,
                tempSevenClubsCardTileMap, 0, 0, tempSevenClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[43] = new AnimatingTileMap(tempEightClubsCardTileMap,
                tempEightClubsCardTileMap, 0, 0, tempEightClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[44] = new AnimatingTileMap(tempNineClubsCardTileMap,
                tempNineClubsCardTileMap, 0, 0, tempNineClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[45] = new AnimatingTileMap(tempTenClubsCardTileMap,
                tempTenClubsCardTileMap, 0, 0, tempTenClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[46] = new AnimatingTileMap(tempJClubsCardTileMap,
                tempJClubsCardTileMap, 0, 0, tempJClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[47] = new AnimatingTileMap(tempQClubsCardTileMap,
                tempQClubsCardTileMap, 0, 0, tempQClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[48] = new AnimatingTileMap(tempKClubsCardTileMap,
                tempKClubsCardTileMap, 0, 0, tempKClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            pAnims_CardFrontsOpening[49] = new AnimatingTileMap(tempAClubsCardTileMap,
                tempAClubsCardTileMap, 0, 0, tempAClubsCardArray.Length + tempCardOpeningArray.Length - 1,
                _STANDARD_FPS, false);

            // Wild Animations
            pTileMap_WildLogo = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildLogo_", FRAME_COUNT_FIRE_LOOP));
            pTileMap_WildStack = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildStack_", 12));

            // Press Spin
            pTexture_PressSpin = GetPhantomTextureFromJSON("PressSpin");
            // Press Spin group: two single textures plus the 8-frame intro and 7-frame outro
            // animations.
            pTexture_BonusReelInPlay = GetPhantomTextureFromJSON("BonusReelInPlay");
            pAnim_PressSpinIntro = GetAnimatingTileMap("PressSpinIntro", FRAME_COUNT_PRESS_SPIN_INTRO, _STANDARD_FPS);
            pAnim_PressSpinOutro = GetAnimatingTileMap("PressSpinOutro", FRAME_COUNT_PRESS_SPIN_OUTRO, _STANDARD_FPS);

            // Backgrounds
            pTextures_ReelplateBorders[0] = GetPhantomTextureFromJSON("TopBackground");
            // Index 1 is Left; Right is stored at 3 before Bottom is stored at 2, so the array
            // position, not the line order, decides each side.
            pTextures_ReelplateBorders[1] = GetPhantomTextureFromJSON("LeftBackground");
            pTextures_ReelplateBorders[3] = GetPhantomTextureFromJSON("RightBackground");
            pTextures_ReelplateBorders[2] = GetPhantomTextureFromJSON("BottomBackground");

            //Fonts
            pFont_JackPotFont = GetPhantomFont("Font1", "JackPotFont_");
            // Same Font1 entry as the jackpot font above, selected by the TallyFont_ prefix
            // instead.
            pFont_TallyFont = GetPhantomFont("Font1", "TallyFont_");

            // AE Comp Declrations

            aeComp_BigWin = GetAeComposition("BigWinAECompData");
            // The loop flag is set right after the lookup of the BigWinAECompData entry that
            // InitAssetConfigs registered with the view size.
            aeComp_BigWin.SetLoopFlag(true);

            // Fills every sound field from the SND_ keys that AddSoundsToConfig registered.
            SetupSounds();

            // Prizetables
            cl_HotD = GetCoordLoader("HandOfTheDevilCoords");
            // Math loader over the HandOfTheDevil96 text entry; the coordinates were read just
            // above from HandOfTheDevilCoords.
            ml_HotD = GetMathLoader("HandOfTheDevil96", false, false);
        }

        /// <summary>
        /// Looks up each audio entry by its SND_ key; a key has to be registered in
        /// AddSoundsToConfig for its lookup to find loaded data.
        /// </summary>
        private void SetupSounds()
        {
            // The quip array is created first because its two slots are filled at separate points
            // further down.
            pSamples_AnticipationQuips = new PhantomSample[2];
            pSample_5ofakind = GetPhantomSample("SND_5ofakind");
            pSample_5ofakindfg = GetPhantomSample("SND_5ofakindfg");
            pSample_Aha = GetPhantomSample("SND_Aha");
            // Index k holds anticipation k+1, covering 1 to 3.
            pSamples_Anticipations = new PhantomSample[3];
            pSamples_Anticipations[0] = GetPhantomSample("SND_anticipation1");
            pSamples_Anticipations[1] = GetPhantomSample("SND_anticipation2");
            pSamples_Anticipations[2] = GetPhantomSample("SND_anticipation3");
            pSample_anticipation4 = GetPhantomSample("SND_anticipation4");
            pSample_anticipation5 = GetPhantomSample("SND_anticipation5");
            pSample_BeatTheDealer_CardFlip = GetPhantomSample("SND_BeatTheDealer_CardFlip");
            pSample_BeatTheDealer_NoWin = GetPhantomSample("SND_BeatTheDealer_NoWin");
            pSample_BeatTheDealer_Push = GetPhantomSample("SND_BeatTheDealer_Push");
            pSample_BeatTheDealer_Win = GetPhantomSample("SND_BeatTheDealer_Win");
            pSample_BetterLuckNextTime = GetPhantomSample("SND_BetterLuckNextTime");
            pSample_BigWin = GetPhantomSample("SND_BigWin");
            pSample_BigWinBG = GetPhantomSample("SND_BigWinBG");
            pSample_BigWin_2 = GetPhantomSample("SND_BigWin_2");
            pSample_bonus_times_short = GetPhantomSample("SND_bonus_times_short");
            pSample_bt_short_fadein = GetPhantomSample("SND_bt_short_fadein");
            pSample_bt_short_fadeout = GetPhantomSample("SND_bt_short_fadeout");
            pSample_buttons = GetPhantomSample("SND_buttons");
            pSample_button_boit = GetPhantomSample("SND_button_boit");
            pSample_Button_Click = GetPhantomSample("SND_Button_Click");
            pSample_CardFlip = GetPhantomSample("SND_CardFlip");
            pSample_CardIntro = GetPhantomSample("SND_CardIntro");
            pSample_CardOutro = GetPhantomSample("SND_CardOutro");
            pSample_CardWait = GetPhantomSample("SND_CardWait");
            pSample_CashBurst = GetPhantomSample("SND_CashBurst");
            pSample_ChestPulse = GetPhantomSample("SND_ChestPulse");
            pSample_ChooseLockingWild = GetPhantomSample("SND_ChooseLockingWild");
            pSample_Click8 = GetPhantomSample("SND_Click8");
            pSample_CoinBurst = GetPhantomSample("SND_CoinBurst");
            pSample_CoinCashBurst = GetPhantomSample("SND_CoinCashBurst");
            pSample_Congratulations = GetPhantomSample("SND_Congratulations");
            // Some keys contain hyphens, such as SND_credit-end and SND_jackpot-celebration, while
            // the field names drop them.
            pSample_creditend = GetPhantomSample("SND_credit-end");
            pSample_credit = GetPhantomSample("SND_credit");
            pSample_credit_rack_2500_ms = GetPhantomSample("SND_credit_rack_2500_ms");
            pSample_Deal_Card = GetPhantomSample("SND_Deal_Card");
            pSample_Deal_Card_Poker = GetPhantomSample("SND_Deal_Card_Poker");
            pSample_DoubleUp_Wait = GetPhantomSample("SND_DoubleUp_Wait");
            pSample_EvilLaugh = GetPhantomSample("SND_EvilLaugh");
            pSample_Excellent = GetPhantomSample("SND_Excellent");
            pSample_FGDappleIntro = GetPhantomSample("SND_FGDappleIntro");
            pSample_FGIntro = GetPhantomSample("SND_FGIntro");
            pSample_FGLoop = GetPhantomSample("SND_FGLoop");
            pSample_FGOutro = GetPhantomSample("SND_FGOutro");
            pSample_FGRollUp = GetPhantomSample("SND_FGRollUp");
            pSample_FGRollUpEnd = GetPhantomSample("SND_FGRollUpEnd");
            pSample_fgstartpressloop = GetPhantomSample("SND_fgstartpressloop");
            pSample_fgstartpressloop_2 = GetPhantomSample("SND_fgstartpressloop_2");
            pSample_fgstartpress_1 = GetPhantomSample("SND_fgstartpress_1");
            pSample_fgstartpress_2 = GetPhantomSample("SND_fgstartpress_2");
            pSample_FlameTransition = GetPhantomSample("SND_FlameTransition");
            // Quip slot 0; slot 1 is filled after the poker hands.
            pSamples_AnticipationQuips[0] = GetPhantomSample("SND_GoingToWin");
            pSample_GTW_Spin = GetPhantomSample("SND_GTW_Spin");
            pSample_Hold_Flip = GetPhantomSample("SND_Hold_Flip");
            pSample_HowGoodWasThat = GetPhantomSample("SND_HowGoodWasThat");
            pSample_jackpotcelebration = GetPhantomSample("SND_jackpot-celebration");
            pSample_LastFreeGame = GetPhantomSample("SND_LastFreeGame");
            // Indices 0 to 4 map to 1X to 5X.
            pSamples_LockingMult = new PhantomSample[5];
            pSamples_LockingMult[0] = GetPhantomSample("SND_LockingMult1X");
            pSamples_LockingMult[1] = GetPhantomSample("SND_LockingMult2X");
            pSamples_LockingMult[2] = GetPhantomSample("SND_LockingMult3X");
            pSamples_LockingMult[3] = GetPhantomSample("SND_LockingMult4X");
            pSamples_LockingMult[4] = GetPhantomSample("SND_LockingMult5X");
            // Poker hand order: 0 Straight, 1 FullHouse, 2 4oak, 3 StraightFlush, 4 RoyalFlush.
            pSamples_PokerHands = new PhantomSample[5];
            pSamples_PokerHands[0] = GetPhantomSample("SND_Straight");
            pSamples_PokerHands[1] = GetPhantomSample("SND_FullHouse");
            pSamples_PokerHands[2] = GetPhantomSample("SND_4oak");
            pSamples_PokerHands[3] = GetPhantomSample("SND_StraightFlush");
            pSamples_PokerHands[4] = GetPhantomSample("SND_RoyalFlush");
            pSamples_AnticipationQuips[1] = GetPhantomSample("SND_LuckWithYou");
            pSample_maxcoin = GetPhantomSample("SND_maxcoin");
            pSample_PickACard = GetPhantomSample("SND_PickACard");
            pSample_PickOneMoreCard = GetPhantomSample("SND_PickOneMoreCard");
            pSample_PreCogBG = GetPhantomSample("SND_PreCogBG");
            pSample_PressSpinToStartFG = GetPhantomSample("SND_PressSpinToStartFG");
            pSample_ProgressiveAlarm = GetPhantomSample("SND_ProgressiveAlarm");
            pSample_reelstop = GetPhantomSample("SND_reelstop");
            pSample_RollUp = GetPhantomSample("SND_RollUp");
            pSample_RollUpEnd = GetPhantomSample("SND_RollUpEnd");
            // Nine bangups with keys SND_ST1_BG_CR1 to SND_ST1_BG_CR9, built from i+1; exactly
            // nine are registered, so growing the array needs matching registrations.
            pSamples_Bangups = new PhantomSample[9];
            for (int i = 0; i < pSamples_Bangups.Length; i++)
            {
                pSamples_Bangups[i] = GetPhantomSample("SND_ST1_BG_CR" + (i + 1).ToString());
            }
            pSample_ST_BG_ReelStop1 = GetPhantomSample("SND_ST_BG_ReelStop1");
            pSample_ST_BG_ReelStop5 = GetPhantomSample("SND_ST_BG_ReelStop5");
            pSample_UITouch = GetPhantomSample("SND_UITouch");
            pSample_unibtn_max = GetPhantomSample("SND_unibtn_max");
            pSample_UWin2Rollup = GetPhantomSample("SND_UWin2Rollup");
            pSample_UWin2RollupEnd = GetPhantomSample("SND_UWin2RollupEnd");
            pSample_UWinBell = GetPhantomSample("SND_UWinBell");
            pSample_UWinIntro = GetPhantomSample("SND_UWinIntro");
            pSample_UWinOutro = GetPhantomSample("SND_UWinOutro");
            pSample_UWinRollup = GetPhantomSample("SND_UWinRollup");
            pSample_UWinRollupEnd = GetPhantomSample("SND_UWinRollupEnd");
            pSample_Welcome = GetPhantomSample("SND_Welcome");
            pSample_WheelClickLong = GetPhantomSample("SND_WheelClickLong");
            pSample_WheelClickMedium = GetPhantomSample("SND_WheelClickMedium");
            pSample_WheelClickShort = GetPhantomSample("SND_WheelClickShort");
            pSample_WheelTouchAndSlide = GetPhantomSample("SND_WheelTouchAndSlide");
            pSample_WildEvilLaugh = GetPhantomSample("SND_WildEvilLaugh");
            pSample_WildStack = GetPhantomSample("SND_WildStack");
            pSample_Winner = GetPhantomSample("SND_Winner");
            pSample_YouWinEvilLaugh = GetPhantomSample("SND_YouWinEvilLaugh");
            pSample_HOTD_SLOT_INTRO = GetPhantomSample("SND_HOTD_SLOT_INTRO");
         }

        #region Helper Functions
        /// <summary>
        /// Registers the audio entries on the given config. The first argument is the key that
        /// SetupSounds passes to GetPhantomSample, and the second is the same name without the SND_
        /// prefix. Each key that SetupSounds fetches appears in this list.
        /// </summary>
        private void AddSoundsToConfig(AssetConfig assetConfigFromBundle)
        {
            // Keys are listed roughly alphabetically, so the poker hand sounds are spread through
            // the list rather than kept in pSamples_PokerHands order.
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_4oak", "4oak", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_5ofakind", "5ofakind", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_5ofakindfg", "5ofakindfg", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Aha", "Aha", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_anticipation1", "anticipation1", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_anticipation2", "anticipation2", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_anticipation3", "anticipation3", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_anticipation4", "anticipation4", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_anticipation5", "anticipation5", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BeatTheDealer_CardFlip", "BeatTheDealer_CardFlip", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BeatTheDealer_NoWin", "BeatTheDealer_NoWin", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BeatTheDealer_Push", "BeatTheDealer_Push", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BeatTheDealer_Win", "BeatTheDealer_Win", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BetterLuckNextTime", "BetterLuckNextTime", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BigWin", "BigWin", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BigWinBG", "BigWinBG", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_BigWin_2", "BigWin_2", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_bonus_times_short", "bonus_times_short", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_bt_short_fadein", "bt_short_fadein", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_bt_short_fadeout", "bt_short_fadeout", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_buttons", "buttons", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_button_boit", "button_boit", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Button_Click", "Button_Click", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CardFlip", "CardFlip", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CardIntro", "CardIntro", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CardOutro", "CardOutro", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CardWait", "CardWait", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CashBurst", "CashBurst", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ChestPulse", "ChestPulse", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ChooseLockingWild", "ChooseLockingWild", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Click8", "Click8", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CoinBurst", "CoinBurst", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_CoinCashBurst", "CoinCashBurst", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Congratulations", "Congratulations", AssetType.Audio));
            // The hyphen is part of the key, and SetupSounds fetches SND_credit-end with it.
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_credit-end", "credit-end", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_credit", "credit", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_credit_rack_2500_ms", "credit_rack_2500_ms", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Deal_Card", "Deal_Card", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Deal_Card_Poker", "Deal_Card_Poker", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_DoubleUp_Wait", "DoubleUp_Wait", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_EvilLaugh", "EvilLaugh", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Excellent", "Excellent", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_FGDappleIntro", "FGDappleIntro", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_FGIntro", "FGIntro", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_FGLoop", "FGLoop", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_FGOutro", "FGOutro", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_FGRollUp", "FGRollUp", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_FGRollUpEnd", "FGRollUpEnd", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_fgstartpressloop", "fgstartpressloop", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_fgstartpressloop_2", "fgstartpressloop_2", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_fgstartpress_1", "fgstartpress_1", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_fgstartpress_2", "fgstartpress_2", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_FlameTransition", "FlameTransition", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_FullHouse", "FullHouse", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_GoingToWin", "GoingToWin", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_GTW_Spin", "GTW_Spin", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Hold_Flip", "Hold_Flip", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_HowGoodWasThat", "HowGoodWasThat", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_jackpot-celebration", "jackpot-celebration", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_LastFreeGame", "LastFreeGame", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_LockingMult1X", "LockingMult1X", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_LockingMult2X", "LockingMult2X", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_LockingMult3X", "LockingMult3X", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_LockingMult4X", "LockingMult4X", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_LockingMult5X", "LockingMult5X", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_LuckWithYou", "LuckWithYou", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_maxcoin", "maxcoin", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_PickACard", "PickACard", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_PickOneMoreCard", "PickOneMoreCard", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_PreCogBG", "PreCogBG", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_PressSpinToStartFG", "PressSpinToStartFG", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ProgressiveAlarm", "ProgressiveAlarm", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_reelstop", "reelstop", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_RollUp", "RollUp", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_RollUpEnd", "RollUpEnd", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_RoyalFlush", "RoyalFlush", AssetType.Audio));
            // Nine bangup keys, one per pSamples_Bangups slot.
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST1_BG_CR1", "ST1_BG_CR1", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST1_BG_CR2", "ST1_BG_CR2", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST1_BG_CR3", "ST1_BG_CR3", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST1_BG_CR4", "ST1_BG_CR4", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST1_BG_CR5", "ST1_BG_CR5", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST1_BG_CR6", "ST1_BG_CR6", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST1_BG_CR7", "ST1_BG_CR7", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST1_BG_CR8", "ST1_BG_CR8", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST1_BG_CR9", "ST1_BG_CR9", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Straight", "Straight", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_StraightFlush", "StraightFlush", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST_BG_ReelStop1", "ST_BG_ReelStop1", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_ST_BG_ReelStop5", "ST_BG_ReelStop5", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_UITouch", "UITouch", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_unibtn_max", "unibtn_max", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_UWin2Rollup", "UWin2Rollup", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_UWin2RollupEnd", "UWin2RollupEnd", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_UWinBell", "UWinBell", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_UWinIntro", "UWinIntro", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_UWinOutro", "UWinOutro", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_UWinRollup", "UWinRollup", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_UWinRollupEnd", "UWinRollupEnd", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Welcome", "Welcome", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_WheelClickLong", "WheelClickLong", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_WheelClickMedium", "WheelClickMedium", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_WheelClickShort", "WheelClickShort", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_WheelTouchAndSlide", "WheelTouchAndSlide", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_WildEvilLaugh", "WildEvilLaugh", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_WildStack", "WildStack", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_Winner", "Winner", AssetType.Audio));
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_YouWinEvilLaugh", "YouWinEvilLaugh", AssetType.Audio));
            // Registered last, matching the last lookup in SetupSounds.
            assetConfigFromBundle.AddFileToLoad(new AssetData("SND_HOTD_SLOT_INTRO", "HOTD_SLOT_INTRO", AssetType.Audio));
        }

        /// <summary>
        /// Turns a prefix and frame count into names via CreateStringArrayForAsset with an
        /// underscore appended. It wraps them in one tile map used for both tile-map parameters and
        /// plays frames 0 to size - 1. For FireLoop with 30 and loops true, the range is 0 to 29.
        /// Loops defaults to false.
        /// </summary>
        private AnimatingTileMap GetAnimatingTileMap(string assetName, int size, float animSpeed, bool loops = false)
        {
            // The underscore is added here, so callers pass the bare prefix such as
            // PressSpinIntro.
            string[] tempAssetArray = AssetMapHelper.CreateStringArrayForAsset(assetName + "_", size);
            PhantomTileMap tempBgTileMap = GetPhantomTileMap(tempAssetArray);
            // The end frame is derived from size, so size 0 would give an end frame of -1; each
            // call in this class passes a positive count.
            return new AnimatingTileMap(tempBgTileMap, tempBgTileMap, 0, 0, size - 1, animSpeed, loops);
        }

        /// <summary>
        /// Joins two name lists, first then second; with 4 opening names and 6 card names it
        /// returns 10, with the card names at 4 to 9. An empty first array yields a copy of the
        /// second, and a null argument throws when its Length is read.
        /// </summary>
        private string[] CombineTwoAssetArrays(string[] firstFrames, string[] secondFrames)
        {
            int i = 0;
            int total = firstFrames.Length + secondFrames.Length;
            string[] combineArr = new string[total];
            // The counter carries over into the second loop, so writing resumes at
            // firstFrames.Length.
            for (; i < firstFrames.Length; i++)
            {
                combineArr[i] = firstFrames[i];
            }
            for (; i < total; i++)
            {
                // Subtracting firstFrames.Length maps the output position back to an index in the
                // second array; for example, position 4 reads secondFrames[0].
                combineArr[i] = secondFrames[i - firstFrames.Length];
            }
            return combineArr;
        }

        /// <summary>
        /// Copies the names into a PhantomArrayList, reverses that list and reads it back into a
        /// new array, so the input array itself is not written to; an empty input yields an empty
        /// array.
        /// </summary>
        private string[] ReverseAssetStringArray(string[] originalFrames)
        {
            string[] reversedFrames = new string[originalFrames.Length];

            // The list is created with the input length as its size argument.
            PhantomArrayList<string> arrayForReversing = new 
                PhantomArrayList<string>(originalFrames.Length);

            for (int i = 0; i < originalFrames.Length; i++)
            {
                arrayForReversing.PushBack(originalFrames[i]);
            }

            // Reversing between the two copies is what makes At(i) return the element from the
            // opposite end, so CardOpening names 0 to 3 come back as 3 to 0.
            arrayForReversing.Reverse();

            for (int i = 0; i < reversedFrames.Length; i++)
            {
                reversedFrames[i] = arrayForReversing.At(i);
            }

            return reversedFrames;
        }
        #endregion
    }
}
