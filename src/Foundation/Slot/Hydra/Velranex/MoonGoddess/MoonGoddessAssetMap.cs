namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MoonGoddess
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Moon goddess asset map.
    /// </summary>
    public class MoonGoddessAssetMap : AssetMap
    {
        #region Members
        /// Phantom Textures.

        /// <summary>
        /// The p texture_ background.
        /// </summary>
        public PhantomTexture pTexture_Background;

        /// <summary>
        /// The p texture_ background overlay.
        /// </summary>
        public PhantomTexture pTexture_BackgroundOverlay;

        /// <summary>
        /// The p texture_ reel back.
        /// </summary>
        public PhantomTexture pTexture_ReelBack;

        /// <summary>
        /// The p texture_ reel shadow.
        /// </summary>
        public PhantomTexture pTexture_ReelShadow;

        /// <summary>
        /// The p texture_ reel divider.
        /// </summary>
        public PhantomTexture pTexture_ReelDivider;

        /// <summary>
        /// The p texture_ wheel bar.
        /// </summary>
        public PhantomTexture pTexture_WheelBar;
        /// <summary>
        /// The p texture_ FS reel divider.
        /// </summary>
        public PhantomTexture pTexture_FSReelDivider;
        /// <summary>
        /// The p texture_ FS background.
        /// </summary>
        public PhantomTexture pTexture_FSBackground;
        /// <summary>
        /// The p texture_ FS background overlay.
        /// </summary>
        public PhantomTexture pTexture_FSBackgroundOverlay;
        /// <summary>
        /// The p texture_ FS moon bar.
        /// </summary>
        public PhantomTexture pTexture_FSMoonBar;
        /// <summary>
        /// The p texture_ FS moon bar wild.
        /// </summary>
        public PhantomTexture pTexture_FSMoonBarWild;
        /// <summary>
        /// The p texture_ FS mini moon.
        /// </summary>
        public PhantomTexture pTexture_FSMiniMoon;

        /// <summary>
        /// The p texture_ FS final spin.
        /// </summary>
        public PhantomTexture pTexture_FSFinalSpin;
        /// <summary>
        /// The p texture_ five of Akind.
        /// </summary>
        public PhantomTexture pTexture_FiveOfAKind;
        /// <summary>
        /// The p texture_ jackpot mini.
        /// </summary>
        public PhantomTexture pTexture_JackpotMini;
        /// <summary>
        /// The p texture_ jackpot minor.
        /// </summary>
        public PhantomTexture pTexture_JackpotMinor;
        /// <summary>
        /// The p texture_ jackpot major.
        /// </summary>
        public PhantomTexture pTexture_JackpotMajor;
        /// <summary>
        /// The p texture_ jackpot mega.
        /// </summary>
        public PhantomTexture pTexture_JackpotMega;
        /// <summary>
        /// The p texture_ jackpot maxi.
        /// </summary>
        public PhantomTexture pTexture_JackpotMaxi;
        /// <summary>
        /// The p texture_ oval.
        /// </summary>
        public PhantomTexture pTexture_Oval;
        /// <summary>
        /// The p texture_ blob.
        /// </summary>
        public PhantomTexture pTexture_Blob;

        /// Phantom Tilemaps.

        /// <summary>
        /// The p tile map_ star transition.
        /// </summary>
        public PhantomTileMap pTileMap_StarTransition;

        /// Animating Tilemaps.

        /// <summary>
        /// The p animation_s_ main.
        /// </summary>
        public AnimatingTileMap[] pAnims_Main;
        /// <summary>
        /// The p animation_s_ free.
        /// </summary>
        public AnimatingTileMap[] pAnims_Free;
        /// <summary>
        /// The p animation_s_ bonus.
        /// </summary>
        public AnimatingTileMap[] pAnims_Bonus;

        /// <summary>
        /// The p animation_ star underlay.
        /// </summary>
        public AnimatingTileMap pAnim_StarUnderlay;

        /// <summary>
        /// The p animation_s_ expanding wild.
        /// </summary>
        public AnimatingTileMap[] pAnims_ExpandingWild;

        /// <summary>
        /// The p animation_ goddess landing.
        /// </summary>
        public AnimatingTileMap pAnim_GoddessLanding;

        /// <summary>
        /// The p animation_ moon landing.
        /// </summary>
        public AnimatingTileMap pAnim_MoonLanding;
        /// <summary>
        /// The p animation_ sparkle moon.
        /// </summary>
        public AnimatingTileMap pAnim_SparkleMoon;

        /// <summary>
        /// The p animation_ wild overlay.
        /// </summary>
        public AnimatingTileMap pAnim_WildOverlay;

        /// <summary>
        /// The p animation_ goddess transition.
        /// </summary>
        public AnimatingTileMap pAnim_GoddessTransition;

        // these are animatingTileMaps because we just need to move to a specific frame and pause
        // if we needed more animation code, we should make an animatingPhantomTexture class
        /// <summary>
        /// The p animation_ wheel pointer.
        /// </summary>
        public AnimatingTileMap pAnim_WheelPointer;
        /// <summary>
        /// The p animation_ JP line.
        /// </summary>
        public AnimatingTileMap pAnim_JPLine;

        /// <summary>
        /// The ae_ spin the wheel.
        /// </summary>
        public AnimatingAEComposition ae_SpinTheWheel;
        /// <summary>
        /// The ae_ total bonus win.
        /// </summary>
        public AnimatingAEComposition ae_TotalBonusWin;
        /// <summary>
        /// The ae_ wild trans.
        /// </summary>
        public AnimatingAEComposition ae_WildTrans;

        /// <summary>
        /// The p texture_ help page.
        /// </summary>
        public PhantomTexture[] pTextures_HelpPage = new PhantomTexture[7];
        /// <summary>
        /// The p texture_ payline marker.
        /// </summary>
        public PhantomTexture[] pTextures_PaylineMarker = new PhantomTexture[2];

        /// <summary>
        /// The p particle_ final spin.
        /// </summary>
        public NewPhantomParticleSystem pParticle_FinalSpin;
        /// <summary>
        /// The p particle_ jackpot.
        /// </summary>
        public NewPhantomParticleSystem pParticle_Jackpot;
        /// <summary>
        /// The p particle_ total bonus.
        /// </summary>
        public NewPhantomParticleSystem pParticle_TotalBonus;
        /// <summary>
        /// The p particle_ mini moon.
        /// </summary>
        public NewPhantomParticleSystem[] pParticles_MiniMoon = new NewPhantomParticleSystem[12];

        /// Fonts.

        /// <summary>
        /// The p font_ FS count.
        /// </summary>
        public PhantomFont pFont_FSCount;
        /// <summary>
        /// The p font_ FS win.
        /// </summary>
        public PhantomFont pFont_FSWin;
        /// <summary>
        /// The p font_ wheel.
        /// </summary>
        public PhantomFont pFont_Wheel;

        /// <summary>
        /// The p sample_ FS reel stop.
        /// </summary>
        public PhantomSample pSample_FSReelStop;
        /// <summary>
        /// The p samples_ moon landing.
        /// </summary>
        public PhantomSample[] pSamples_MoonLanding = new PhantomSample[3];
        /// <summary>
        /// The p sample_ FS collect moon.
        /// </summary>
        public PhantomSample pSample_FSCollectMoon;
        /// <summary>
        /// The p sample_ expanding wild.
        /// </summary>
        public PhantomSample pSample_ExpandingWild;
        /// <summary>
        /// The p samples_ goddess landing.
        /// </summary>
        public PhantomSample[] pSamples_GoddessLanding = new PhantomSample[2];
        /// <summary>
        /// The p sample_ FS stinger.
        /// </summary>
        public PhantomSample pSample_FSStinger;
        /// <summary>
        /// The p sample_ FS mod stinger.
        /// </summary>
        public PhantomSample pSample_FSModStinger;
        /// <summary>
        /// The p sample_ FS outro.
        /// </summary>
        public PhantomSample pSample_FSOutro;
        /// <summary>
        /// The p sample_ FS bangup.
        /// </summary>
        public PhantomSample pSample_FSBangup;
        /// <summary>
        /// The p sample_ FS mod bangup.
        /// </summary>
        public PhantomSample pSample_FSModBangup;
        /// <summary>
        /// The p sample_ FS wild symbol.
        /// </summary>
        public PhantomSample pSample_FSWildSymbol;
        /// <summary>
        /// The p sample_ FS final spin.
        /// </summary>
        public PhantomSample pSample_FSFinalSpin;
        /// <summary>
        /// The p sample_ intro.
        /// </summary>
        public PhantomSample pSample_Intro;
        /// <summary>
        /// The p sample_ FS moons wild.
        /// </summary>
        public PhantomSample pSample_FSMoonsWild;
        /// <summary>
        /// The p samples_ FS moon symbol.
        /// </summary>
        public PhantomSample[] pSamples_FSMoonSymbol = new PhantomSample[5];
        /// <summary>
        /// The p sample_ FS loop.
        /// </summary>
        public PhantomSample pSample_FSLoop;
        /// <summary>
        /// The p sample_ FS mod loop.
        /// </summary>
        public PhantomSample pSample_FSModLoop;
        /// <summary>
        /// The p sample_ wheel wait.
        /// </summary>
        public PhantomSample pSample_WheelWait;
        /// <summary>
        /// The p sample_ wheel trans in.
        /// </summary>
        public PhantomSample pSample_WheelTransIn;
        /// <summary>
        /// The p sample_ wheel win credits.
        /// </summary>
        public PhantomSample pSample_WheelWinCredits;
        /// <summary>
        /// The p sample_ wheel win games.
        /// </summary>
        public PhantomSample pSample_WheelWinGames;
        /// <summary>
        /// The p sample_ wheel win jackpot.
        /// </summary>
        public PhantomSample pSample_WheelWinJackpot;
        /// <summary>
        /// The p samples_ credit.
        /// </summary>
        public PhantomSample[] pSamples_Credit = new PhantomSample[9];
        /// <summary>
        /// The p samples_ reel spin.
        /// </summary>
        public PhantomSample[] pSamples_ReelSpin = new PhantomSample[3];
        /// <summary>
        /// The p sample_ reel stop.
        /// </summary>
        public PhantomSample pSample_ReelStop;
        /// <summary>
        /// The p sample_ wheel spin.
        /// </summary>
        public PhantomSample pSample_WheelSpin;
        /// <summary>
        /// The p sample_ sparkle.
        /// </summary>
        public PhantomSample pSample_Sparkle;

        /// <summary>
        /// The ml_ moon goddess.
        /// </summary>
        public MathLoader ml_MoonGoddess;
        /// <summary>
        /// The cl_ moon goddess.
        /// </summary>
        public CoordLoader cl_MoonGoddess;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RENNOTIA.Foundation.Slot.Hydra.Velranex.MoonGoddess.MoonGoddessAssetMap"/> class.
        /// </summary>
        /// <param name="atlas">Atlas.</param>
        public MoonGoddessAssetMap(Atlas atlas) : base(atlas)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Inits the asset configs.
        /// </summary>
        protected override void InitAssetConfigs()
        {
            // The base configs are added first so shared assets are registered before this game's
            // bundle config is appended.
            base.InitAssetConfigs();

            int i;
            // Every name added below must match a name looked up in InitializeAssets; a key
            // registered here but never fetched is loaded for nothing, and a key fetched but not
            // registered here has nothing to load from.
            var cfg = new AssetConfig("MoonGoddess.unity3d");
            // The counts are the number of numbered JSON files per group; the "Fonts" group with
            // count 1 is what LoadFonts reaches as "Fonts1".
            AssetMapHelper.AddJsonFilesToAssetConfig(cfg, "Alpha", 6);
            AssetMapHelper.AddJsonFilesToAssetConfig(cfg, "Fonts", 1);
            AssetMapHelper.AddJsonFilesToAssetConfig(cfg, "NonAlpha", 4);
            // AE compositions are sized to the view, so viewWidth and viewHeight must already be
            // set when this runs.
            cfg.AddFileToLoad(new WrappedAssetData("SpinTheWheelAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            cfg.AddFileToLoad(new WrappedAssetData("TotalBonusWinAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            cfg.AddFileToLoad(new WrappedAssetData("WildTransAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            // The first string is the lookup key used by GetNewParticleSystem and the second is
            // the source asset, so several keys can share one source.
            cfg.AddFileToLoad(new WrappedAssetData("FinalSpin", "FinalSpin", typeof(NewPhantomParticleSystem)));
            cfg.AddFileToLoad(new WrappedAssetData("Jackpot", "JackpotParticles", typeof(NewPhantomParticleSystem)));
            cfg.AddFileToLoad(new WrappedAssetData("TotalBonus", "TotalBonusWinParticles", typeof(NewPhantomParticleSystem)));
            // Twelve mini-moon emitters share one source asset but get distinct keys "MiniMoon_0"
            // to "MiniMoon_11"; this count must match the loop in LoadParticleFX and the size of
            // pParticles_MiniMoon.
            for (i = 0; i < 12; i++)
            {
                cfg.AddFileToLoad(new WrappedAssetData("MiniMoon_" + i, "FSMiniMoonParticles", typeof(NewPhantomParticleSystem)));
            }
            // These two text assets feed GetMathLoader and GetCoordLoader at the end of
            // InitializeAssets; the names must match exactly.
            cfg.AddFileToLoad(new AssetData("MoonGoddess96", AssetType.Text));
            cfg.AddFileToLoad(new AssetData("MoonGoddess_UNITY", AssetType.Text));
            // Sound keys are the "SND_" names used in LoadSamples; the second string is the audio
            // file behind each key.
            cfg.AddFileToLoad(new AssetData("SND_FSReelStop", "CRReelStopRevised", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_MoonLanding2", "MG_Anticipation_02", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_MoonLanding3", "MG_Anticipation_03b", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSCollectMoon", "MG_CollectMoon", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_ExpandingWild", "MG_ExpandingWild", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSStinger", "MG_FG_CreditStop", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSModStinger", "MG_FG_CreditStopMod", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSOutro", "MG_FG_Outro", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSBangup", "MG_FG_SyncCredit", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSModBangup", "MG_FG_SyncCreditMod", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSWildSymbol", "MG_FG_WildSymbol", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSFinalSpin", "MG_FinalSpin", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_GoddessAnticipation1", "MG_GoddessAnticipation_02", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_GoddessAnticipation2", "MG_GoddessAnticipationlSpinUp", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Intro", "MG_Intro", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_MoonsWild", "MG_MoonsWild", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_MoonSymbol", "MG_MoonSymbol", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSLoop", "MG_Music_FGLoop_01", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_FSModLoop", "MG_Music_FGLoopMod", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_WheelWait", "MG_Wait_02", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_WheelTransIn", "MG_WheelTransIn", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_WheelWinCredits", "MG_WinCredits", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_WheelWinGames", "MG_WinFreeGames", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_WheelWinJackpot", "ProgressiveAlarm", AssetType.Audio));
            // The nine credit keys are numbered 1 to 9 to match the loop in LoadSamples that
            // builds "SND_Credit" + (i + 1).
            cfg.AddFileToLoad(new AssetData("SND_Credit1", "ST1_BG_CR1", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Credit2", "ST1_BG_CR2", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Credit3", "ST1_BG_CR3", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Credit4", "ST1_BG_CR4", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Credit5", "ST1_BG_CR5", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Credit6", "ST1_BG_CR6", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Credit7", "ST1_BG_CR7", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Credit8", "ST1_BG_CR8", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Credit9", "ST1_BG_CR9", AssetType.Audio));
            // Numbered 1 to 3 to match the reel-spin loop in LoadSamples.
            cfg.AddFileToLoad(new AssetData("SND_ReelSpin1", "ST1_BG_ReelSpin1", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_ReelSpin2", "ST1_BG_ReelSpin2", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_ReelSpin3", "ST1_BG_ReelSpin3", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_ReelStop", "ST_BG_ReelStop1-4", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_WheelSpin", "WheelSpin", AssetType.Audio));
            cfg.AddFileToLoad(new AssetData("SND_Sparkle", "Winner_animation", AssetType.Audio));

            // The config only takes effect once added here; nothing before this line registers it.
            assetConfigs.Add(cfg);
        }

        /// <summary>
        /// Populates the string array.
        /// </summary>
        /// <param name="strArray">String array.</param>
        /// <param name="baseName">Base name.</param>
        private void PopulateStringArray(string[] strArray, string baseName)
        {
            // Fills each slot with a 1-based, two-digit-padded frame name: with baseName "XIN",
            // slot 0 becomes "XIN_01" and slot 9 becomes "XIN_10".
            for (int i = 0; i < strArray.Length; i++)
            {
                strArray[i] = baseName + "_";
                // Only indices below 9 get the leading zero, since i + 1 is then a single digit;
                // from 100 frames upward names grow to three digits unpadded.
                if (i < 9)
                {
                    strArray[i] += "0";
                }
                strArray[i] += (i + 1).ToString();
            }
        }

        /// <summary>
        /// Creates the tile map.
        /// </summary>
        /// <returns>The tile map.</returns>
        /// <param name="baseName">Base name.</param>
        /// <param name="frameCount">Frame count.</param>
        private PhantomTileMap CreateTileMap(string baseName, int frameCount)
        {
            var sFrames = new string[frameCount];
            PopulateStringArray(sFrames, baseName);
            return GetPhantomTileMap(sFrames);
        }

        /// <summary>
        /// Createanimating tile map.
        /// </summary>
        /// <returns>The animating tile map.</returns>
        /// <param name="baseName">Base name.</param>
        /// <param name="frameCount">Frame count.</param>
        /// <param name="fps">Fps.</param>
        /// <param name="loops">If set to <c>true</c> loops.</param>
        private AnimatingTileMap CreateAnimatingTileMap(string baseName, int frameCount, float fps, bool loops)
        {
            var sFrames = new string[frameCount];
            PopulateStringArray(sFrames, baseName);
            PhantomTileMap map = GetPhantomTileMap(sFrames);
            // Plays the full range from frame 0 to frameCount - 1, so frameCount must be at least
            // 1.
            return new AnimatingTileMap(map, 0, frameCount - 1, fps, loops);
        }

        /// <summary>
        /// Creates the animating symbol.
        /// </summary>
        /// <returns>The animating symbol.</returns>
        /// <param name="baseName">Base name.</param>
        /// <param name="frameCount">Frame count.</param>
        /// <param name="fps">Fps.</param>
        /// <param name="loops">If set to <c>true</c> loops.</param>
        private AnimatingTileMap CreateAnimatingSymbol(string baseName, int frameCount, float fps, bool loops)
        {
            var sFrames = new string[frameCount];
            PopulateStringArray(sFrames, baseName);
            PhantomTileMap map = GetPhantomTileMap(sFrames);
            // Unlike CreateAnimatingTileMap, this passes the same map twice and frameCount - 1 as
            // an extra frame index, which by the argument order looks like the still frame shown
            // when not animating, with frames 0 to frameCount - 1 played.
            return new AnimatingTileMap(map, map, frameCount - 1, 0, frameCount - 1, fps, loops, 0, 0, 0);
        }

        /// <summary>
        /// Creates the bonus symbol.
        /// </summary>
        /// <returns>The bonus symbol.</returns>
        /// <param name="baseName">Base name.</param>
        private AnimatingTileMap CreateBonusSymbol(string baseName)
        {
            // A bonus symbol has a single frame named exactly baseName, with no "_01" suffix.
            var sFrames = new string[] { baseName };
            PhantomTileMap map = GetPhantomTileMap(sFrames);
            // No second map, zero frame range and no looping: this yields a static tile rather
            // than an animation.
            return new AnimatingTileMap(map, null, 0, 0, 0, 0, false, 0, 0, 0);
        }
        /// <summary>
        /// Initializes the assets.
        /// </summary>
        protected override void InitializeAssets()
        {
            // Reallocates the array, so the instance made by the field initializer is replaced
            // each time assets are initialized.
            pTextures_HelpPage = new PhantomTexture[7];
            for (int i = 0; i < 7; i++)
            {
                // The "0" prefix is fixed, so this naming only holds for up to nine help pages;
                // the seven used here give "HelpScreen01" to "HelpScreen07".
                pTextures_HelpPage[i] = GetPhantomTextureFromJSON("HelpScreen0" + (i + 1).ToString());
            }

            pTexture_Background = GetPhantomTextureFromJSON("Background");
            pTexture_BackgroundOverlay = GetPhantomTextureFromJSON("NeonOverlay");

            pTexture_FSBackground = GetPhantomTextureFromJSON("WheelBackground");
            pTexture_FSBackgroundOverlay = GetPhantomTextureFromJSON("FSNeonOverlay");

            pTexture_FSMoonBar = GetPhantomTextureFromJSON("MoonBar");
            pTexture_FSMoonBarWild = GetPhantomTextureFromJSON("MoonBarWild");

            pTexture_FSMiniMoon = GetPhantomTextureFromJSON("FSMiniMoon");

            pTexture_FSFinalSpin = GetPhantomTextureFromJSON("FinalSpin");

            pTexture_ReelBack = GetPhantomTextureFromJSON("ReelBack");
            pTexture_ReelDivider = GetPhantomTextureFromJSON("ReelDivider");
            pTexture_FSReelDivider = GetPhantomTextureFromJSON("FSReelDivider");
            pTexture_ReelShadow = GetPhantomTextureFromJSON("ReelShadow");

            // Index 0 is used for normal paylines and index 1 for other winning line types by
            // MoonGoddessPaylineRenderer.CreatePayline.
            pTextures_PaylineMarker[0] = GetPhantomTextureFromJSON("RedLight");
            pTextures_PaylineMarker[1] = GetPhantomTextureFromJSON("OrangeLight");

            pTexture_FiveOfAKind = GetPhantomTextureFromJSON("5ofaKind");

            pTexture_JackpotMini = GetPhantomTextureFromJSON("Mini");
            pTexture_JackpotMinor = GetPhantomTextureFromJSON("Minor");
            pTexture_JackpotMajor = GetPhantomTextureFromJSON("Major");
            pTexture_JackpotMega = GetPhantomTextureFromJSON("Mega");
            pTexture_JackpotMaxi = GetPhantomTextureFromJSON("Maxi");

            pTexture_Oval = GetPhantomTextureFromJSON("Oval");
            pTexture_Blob = GetPhantomTextureFromJSON("Blob");

            // Sixteen frames named "StarTransition_01" to "StarTransition_16".
            pTileMap_StarTransition = CreateTileMap("StarTransition", 16);

            pAnim_GoddessTransition = CreateAnimatingTileMap("XIN", 10, 8.0f, false);

            pTexture_WheelBar = GetPhantomTextureFromJSON("Bar");

            // Looping at 12 fps; per the field comment this is moved to a specific frame and
            // paused rather than played through.
            pAnim_WheelPointer = CreateAnimatingTileMap("WheelPointer", 18, 12.0f, true);

            pAnim_JPLine = CreateAnimatingTileMap("JPLine", 7, 8.0f, false);

            pAnim_GoddessLanding = CreateAnimatingTileMap("SparkleFrameAnimSymbol", 12, 16.0f, false);

            pAnim_MoonLanding = CreateAnimatingTileMap("MoonGlowAnimSymbol", 18, 16.0f, false);

            pAnim_SparkleMoon = CreateAnimatingTileMap("MoonSparkleAnimSymbol", 18, 16.0f, false);

            pAnim_StarUnderlay = CreateAnimatingTileMap("StarOverlayAnimSymbol", 24, 16.0f, true);

            pAnim_WildOverlay = CreateAnimatingTileMap("WildAnimSymbol", 23, 16.0f, false);

            // Index 0 is the looping goddess animation; indices 1 to 3 are one-shot high, mid and
            // low variants.
            pAnims_ExpandingWild = new AnimatingTileMap[4];
            pAnims_ExpandingWild[0] = CreateAnimatingTileMap("GoddessLoopAnimSymbol", 36, 16.0f, true);
            pAnims_ExpandingWild[1] = CreateAnimatingTileMap("GoddessHighAnimSymbol", 24, 16.0f, false);
            pAnims_ExpandingWild[2] = CreateAnimatingTileMap("GoddessMidAnimSymbol", 24, 16.0f, false);
            pAnims_ExpandingWild[3] = CreateAnimatingTileMap("GoddessLowAnimSymbol", 24, 16.0f, false);

            // Sized for 12 entries but only indices 0 to 10 are filled here, so index 11 stays
            // null.
            pAnims_Main = new AnimatingTileMap[12];
            pAnims_Main[0] = CreateAnimatingSymbol("GoddessAnimSymbol", 12, 16.0f, false);
            pAnims_Main[1] = CreateAnimatingSymbol("EarthAnimSymbol", 18, 16.0f, false);
            pAnims_Main[2] = CreateAnimatingSymbol("TempleAnimSymbol", 18, 16.0f, false);
            pAnims_Main[3] = CreateAnimatingSymbol("BlueGoldAnimSymbol", 18, 16.0f, false);
            pAnims_Main[4] = CreateAnimatingSymbol("OrangeAnimSymbol", 18, 16.0f, false);
            pAnims_Main[5] = CreateAnimatingSymbol("BlueSilverAnimSymbol", 18, 16.0f, false);
            pAnims_Main[6] = CreateAnimatingSymbol("AAnimSymbol", 18, 16.0f, false);
            pAnims_Main[7] = CreateAnimatingSymbol("KAnimSymbol", 18, 16.0f, false);
            pAnims_Main[8] = CreateAnimatingSymbol("QAnimSymbol", 18, 16.0f, false);
            pAnims_Main[9] = CreateAnimatingSymbol("JAnimSymbol", 18, 16.0f, false);
            pAnims_Main[10] = CreateAnimatingSymbol("MoonAnimSymbol", 24, 16.0f, false);

            // Same order as pAnims_Main from index 1 to 9, so a symbol index selects the matching
            // animation in both sets; indices 0, 10 and 11 differ in free spins.
            pAnims_Free = new AnimatingTileMap[12];
            pAnims_Free[0] = CreateAnimatingSymbol("WildFramedAnimSymbol", 18, 16.0f, false);
            pAnims_Free[1] = CreateAnimatingSymbol("EarthAnimSymbol", 18, 16.0f, false);
            pAnims_Free[2] = CreateAnimatingSymbol("TempleAnimSymbol", 18, 16.0f, false);
            pAnims_Free[3] = CreateAnimatingSymbol("BlueGoldAnimSymbol", 18, 16.0f, false);
            pAnims_Free[4] = CreateAnimatingSymbol("OrangeAnimSymbol", 18, 16.0f, false);
            pAnims_Free[5] = CreateAnimatingSymbol("BlueSilverAnimSymbol", 18, 16.0f, false);
            pAnims_Free[6] = CreateAnimatingSymbol("AAnimSymbol", 18, 16.0f, false);
            pAnims_Free[7] = CreateAnimatingSymbol("KAnimSymbol", 18, 16.0f, false);
            pAnims_Free[8] = CreateAnimatingSymbol("QAnimSymbol", 18, 16.0f, false);
            pAnims_Free[9] = CreateAnimatingSymbol("JAnimSymbol", 18, 16.0f, false);
            pAnims_Free[10] = CreateAnimatingSymbol("MoonSparkleAnimSymbol", 18, 16.0f, false);
            pAnims_Free[11] = CreateAnimatingSymbol("WildMoonAnimSymbol", 18, 16.0f, false);

            // Order follows the jackpot tiers from Maxi down to Mini, then the two blank tiles.
            pAnims_Bonus = new AnimatingTileMap[7];
            pAnims_Bonus[0] = CreateBonusSymbol("WheelTileMaxi");
            pAnims_Bonus[1] = CreateBonusSymbol("WheelTileMega");
            pAnims_Bonus[2] = CreateBonusSymbol("WheelTileMajor");
            pAnims_Bonus[3] = CreateBonusSymbol("WheelTileMinor");
            pAnims_Bonus[4] = CreateBonusSymbol("WheelTileMini");
            pAnims_Bonus[5] = CreateBonusSymbol("BlueBlank");
            pAnims_Bonus[6] = CreateBonusSymbol("RedBlank");

            // These run after the texture and tile-map loads, and the math and coord loaders are
            // fetched last.
            LoadAEComps();
            LoadParticleFX();
            LoadFonts();
            LoadSamples();

            // The coord loader must be loaded before a MoonGoddessPaylineRenderer is constructed,
            // since its constructor reads light rects from cl_MoonGoddess.
            ml_MoonGoddess = GetMathLoader("MoonGoddess96", false, false);
            cl_MoonGoddess = GetCoordLoader("MoonGoddess_UNITY");
        }

        /// <summary>
        /// loads all AE composistions
        /// </summary>
        private void LoadAEComps()
        {
            ae_TotalBonusWin = GetAeComposition("TotalBonusWinAECompData");
            ae_WildTrans = GetAeComposition("WildTransAECompData");
            ae_SpinTheWheel = GetAeComposition("SpinTheWheelAECompData");
            // The spin-the-wheel composition loops; the other two play once.
            ae_SpinTheWheel.SetLoopFlag(true);
        }
        /// <summary>
        /// loads all particleemitters needed
        /// </summary>
        private void LoadParticleFX()
        {
            // Keys match the first argument of the particle WrappedAssetData entries in
            // InitAssetConfigs, not the source asset names.
            pParticle_FinalSpin = GetNewParticleSystem("FinalSpin");
            pParticle_Jackpot = GetNewParticleSystem("Jackpot");
            pParticle_TotalBonus = GetNewParticleSystem("TotalBonus");
            // Count must stay in step with the twelve MiniMoon entries registered in
            // InitAssetConfigs and the array size.
            for (int i = 0; i < 12; i++)
            {
                pParticles_MiniMoon[i] = GetNewParticleSystem("MiniMoon_" + i);
            }
        }

        /// <summary>
        /// loads all needed phantom fonts
        /// </summary>
        private void LoadFonts()
        {
            // All three fonts come from the single "Fonts1" JSON group, told apart by their name
            // prefix.
            pFont_FSCount = GetPhantomFont("Fonts1", "FSCountFont_");
            pFont_FSWin = GetPhantomFont("Fonts1", "FSWinFont_");
            pFont_Wheel = GetPhantomFont("Fonts1", "WheelFont_");
        }

        /// <summary>
        /// Loads the samples.
        /// </summary>
        private void LoadSamples()
        {
            pSample_FSReelStop = GetPhantomSample("SND_FSReelStop");
            // Slots 0 and 1 both use "SND_MoonLanding2", so the first two landings sound the same
            // and only the third differs.
            pSamples_MoonLanding[0] = GetPhantomSample("SND_MoonLanding2");
            pSamples_MoonLanding[1] = GetPhantomSample("SND_MoonLanding2");
            pSamples_MoonLanding[2] = GetPhantomSample("SND_MoonLanding3");
            pSample_FSCollectMoon = GetPhantomSample("SND_FSCollectMoon");
            pSample_ExpandingWild = GetPhantomSample("SND_ExpandingWild");

            pSample_FSStinger = GetPhantomSample("SND_FSStinger");
            pSample_FSModStinger = GetPhantomSample("SND_FSModStinger");
            pSample_FSOutro = GetPhantomSample("SND_FSOutro");
            pSample_FSBangup = GetPhantomSample("SND_FSBangup");
            pSample_FSModBangup = GetPhantomSample("SND_FSModBangup");
            pSample_FSWildSymbol = GetPhantomSample("SND_FSWildSymbol");
            pSample_FSFinalSpin = GetPhantomSample("SND_FSFinalSpin");

            // Builds "SND_GoddessAnticipation1" and "2"; the loop bound must match the array
            // length of 2.
            for (int i = 0; i < 2; i++)
            {
                pSamples_GoddessLanding[i] = GetPhantomSample("SND_GoddessAnticipation" + (i + 1).ToString());
            }

            pSample_Intro = GetPhantomSample("SND_Intro");
            pSample_FSMoonsWild = GetPhantomSample("SND_MoonsWild");
            // All five moon-symbol slots fetch the same key, so each slot holds the same sound.
            for (int i = 0; i < 5; i++)
            {
                pSamples_FSMoonSymbol[i] = GetPhantomSample("SND_MoonSymbol");
            }

            pSample_FSLoop = GetPhantomSample("SND_FSLoop");
            pSample_FSModLoop = GetPhantomSample("SND_FSModLoop");
            pSample_WheelWait = GetPhantomSample("SND_WheelWait");
            pSample_WheelTransIn = GetPhantomSample("SND_WheelTransIn");
            pSample_WheelWinCredits = GetPhantomSample("SND_WheelWinCredits");
            pSample_WheelWinGames = GetPhantomSample("SND_WheelWinGames");
            pSample_WheelWinJackpot = GetPhantomSample("SND_WheelWinJackpot");

            // Keys are 1-based while the array is 0-based: slot 0 holds "SND_Credit1".
            for (int i = 0; i < 9; i++)
            {
                pSamples_Credit[i] = GetPhantomSample("SND_Credit" + (i + 1).ToString());
            }

            for (int i = 0; i < 3; i++)
            {
                pSamples_ReelSpin[i] = GetPhantomSample("SND_ReelSpin" + (i + 1).ToString());
            }

            pSample_ReelStop = GetPhantomSample("SND_ReelStop");
            pSample_WheelSpin = GetPhantomSample("SND_WheelSpin");
            pSample_Sparkle = GetPhantomSample("SND_Sparkle");
        }
        #endregion
    }
}
