/*
 * Runs one slot game on the Hydra base class. The Init overrides build the asset maps, the math
 * model, two symbol arrays, a main and a free-spin reel set, sprites, paycharts and celebrations,
 * and the Update and Render overrides drive them each frame. As reels land, HandleBonusHit counts
 * scatters that can still make three into iBonusSymbolCount. AddPrePayBonusRoundsToQueue and
 * AddPostPayBonusRoundsToQueue turn that count and the free-spin state into BonusInformation
 * entries whose iUniqueID selects a branch: 0 five of a kind, 1 transition in, 2 free spins, 3
 * transition out, 4 retrigger. InitBonus starts a round and UpdateBonus advances it, with
 * pSprite_GameTimer's queued dummy actions as the clock, iBonusSubstate as the step marker, and
 * ActivateReelSet swapping reel sets and backgrounds midway through each transition. The scatter
 * pay travels in iFreeSpinWinOffset and i64SpoofOffset so the displayed win includes it, and
 * ResetSpinBasedVariables clears all per-spin state.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD {
    public class MajesticStagHDSlotGame : HydraReelSlotGame {
        #region Enums and Variables

        #region Enum BonusSubStates
        /// <summary>
        /// Step markers stored as an int in iBonusSubstate. The first four steps run in order for
        /// bonus ID 1 and the last three for bonus ID 3. UpdateBonus moves to the next step only
        /// once pSprite_GameTimer has finished its queued actions, so each step's animations play
        /// out before the next one begins.
        /// </summary>
        protected enum BonusSubStates
        {
            SHOW_TRANS_IN,
            WAIT_FOR_TRANS_IN,
            WAIT_IN_FS_TEXT_STATE,
            TRANSITION_OUT_OF_FS,

            SHOW_TRANS_OUT_FROM_FS,
            WAIT_FOR_TRANS_OUT_FROM_FS,
            TRANSITION_OUT_OF_TRANS_OUT_FROM_FS
        }
        #endregion

        #region Reel Specific Variables
        /// <summary>
        /// Both divisors are handed to every HydraSlotReel built in InitReelSet.
        /// </summary>
        protected const float fGameWindupRiseDivisor = 1.5f;
        protected const float fGameWindupDurationDivisor = 6.0f;
        #endregion

        #region Constants
        // Main
        protected const float fCountupDuration = 2000.0f;
        /// <summary>
        /// One looping delay is shared by all three coin particle systems registered in
        /// InitCelebrations.
        /// </summary>
        protected const float fParticlesLoopingDelay = 2250.0f;
        /// <summary>
        /// Used as fTimeToShowTriggered for the transition-in and retrigger bonuses when
        /// bIsReel5Bonus is set, so a trigger completed on the last reel is held a little longer
        /// before the bonus starts. Otherwise that time is 0.
        /// </summary>
        protected const float fReel5BonusHoldTime = 550.0f;
        /// <summary>
        /// Fade-in time of the black box at the start of every transition. It is also returned by
        /// GetTransitionOutOfFreeSpinModeDuration, and in the transition-out bonus it is subtracted
        /// from the particle duration.
        /// </summary>
        protected const float fBlackBoxFadeDuration = 500.0f;
        /// <summary>
        /// Zero, so free-spin music both starts and stops with no fade.
        /// </summary>
        protected const float fFSMusicFadeDuration = 0.0f;
        /// <summary>
        /// Added to fCountupDuration to set how long the final tally stays up: 500 + 2000 = 2500 ms
        /// of waiting in the SHOW_TRANS_OUT_FROM_FS step.
        /// </summary>
        protected const float fFSCountupEndHoldTime = 500f;
        /// <summary>
        /// The retrigger banner's timer runs for this hold plus the scale-in time, 2000 + 300 =
        /// 2300 ms.
        /// </summary>
        protected const float fFSRetriggerHoldTime = 2000f;
        protected const float fFSRetriggerScaleInTime = 300f;
        /// <summary>
        /// The touch-to-start backdrop jumps to this opacity with a zero-length fade and later
        /// fades from it back to 0.
        /// </summary>
        protected const float fTouchToStartOverlayOpacity = 0.5f;

        // Bonus
        // Debounce to fix oddness caused by reel symbol stopping button potentially being up
        protected const float fWaitForReelDebounceDuration = 350f;

        #endregion

        #region Symbol Variables
        /// <summary>
        /// Fifteen symbols each, indexed by symbol id. Main feeds reel set 0 and Free feeds reel
        /// set 1. SetFSWildMultipliers later replaces multiplier-wild entries directly in
        /// individual free reels, not in these arrays.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;
        private HydraSymbol[] pSymbols_Free;
        #endregion

        #region Other Asset Maps
        // Models, Textures, SFX...
        private MajesticStagHDAssetMap assetMap_MajesticStagHD;
        /// <summary>
        /// Created and registered in InitializeAssetMaps. Nearly every other Init method reads
        /// textures, animations and coordinates from these maps.
        /// </summary>
        private HydraVelranexAssetMap assetMap_VelranexBase;
        #endregion

        #region Sprites & SpriteLists
        // GENERAL
        protected PhantomSprite pSprite_Transition = new PhantomSprite();
        /// <summary>
        /// Serves as the bonus clock. QueueDummyAction reserves a span of time and UpdateBonus
        /// waits on ActionsComplete. It is updated in UpdateGameOverlayLayer but not drawn there.
        /// </summary>
        protected PhantomSprite pSprite_GameTimer = new PhantomSprite();

        // Background/Layers
        protected PhantomSprite pSprite_BG_Bkg;
        /// <summary>
        /// BG_Bkg is the main-game background and FG_Bkg the free-spin one. ActivateReelSet sets
        /// one to fade 1 and the other to 0.
        /// </summary>
        protected PhantomSprite pSprite_FG_Bkg;
        protected PhantomSprite pSprite_Bkg;
        protected PhantomSprite pSprite_Logo = new PhantomSprite();
        protected PhantomSprite pSprite_BonusReelsInPlay = new PhantomSprite();
        /// <summary>
        /// One animating sprite per help screen, built in InitPhantomSprites. Its length also sets
        /// the page count in InitPaycharts.
        /// </summary>
        protected PhantomSprite[] pSprite_Paycharts;
        protected PhantomSprite pSprite_FiveOfAKind;
        protected PhantomSprite pSprite_FreeGamesText = new PhantomSprite();
        protected PhantomSprite pSprite_CreditsText = new PhantomSprite();
        protected PhantomSprite pSprite_MoreFreeGamesText = new PhantomSprite();
        /// <summary>
        /// Full-screen tinted backdrop behind the touch-to-start prompt, shown while the game waits
        /// for input before free spins begin.
        /// </summary>
        protected PhantomSprite pSprite_TouchToStartBGOverlay;
        protected PhantomSprite pSprite_TouchToStart;
        /// <summary>
        /// The three tally panels start hidden. Bonus IDs 1, 3 and 4 fade them in and out, each
        /// paired with a text sprite holding the number.
        /// </summary>
        protected PhantomSprite pSprite_TallyFreeGames;
        protected PhantomSprite pSprite_TallyCredits;
        protected PhantomSprite pSprite_TallyMoreFreeGames;

        // Bonus
        private PhantomArrayList<MajesticStagHDNumberIncrementer> pList_Actions = new PhantomArrayList<MajesticStagHDNumberIncrementer>();

        /// <summary>
        /// Scatter anticipation sprites added in HandleBonusHit. The list is cleared each spin,
        /// then updated and drawn in the symbol overlay layer.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pList_BonusHitSprites;
        #endregion

        #region Misc Variables
        // GENERAL
        private int iBonusSymbolCount = 0;
        /// <summary>
        /// Shared by the transition-in and transition-out sequences. InitBonus sets its starting
        /// value whenever either bonus begins.
        /// </summary>
        private int iBonusSubstate = (int)BonusSubStates.SHOW_TRANS_IN;
        /// <summary>
        /// Scatter pay added to the win that UpdateGame broadcasts. It is set when free spins
        /// trigger and zeroed by ResetSpinBasedVariables.
        /// </summary>
        private long i64SpoofOffset = 0;
        /// <summary>
        /// Set when a retrigger is queued, so AddPostPayBonusRoundsToQueue does not queue the
        /// transition out on that spin, even if the spin count reads zero.
        /// </summary>
        private bool bHasRetriggered = false;
        /// <summary>
        /// Set in HandleBonusHit when a scatter that plays the trigger sound lands on the reel
        /// named Reel5Numbers.FIVE.
        /// </summary>
        private bool bIsReel5Bonus = false;

        // Bonus
        private bool bClearWinningLine = false;
        #endregion

        #region Credit Accumulator
        /// <summary>
        /// Counts the free-spin total into pSprite_CreditsText during the transition out. It is
        /// reset at the start of that bonus.
        /// </summary>
        CreditAccumulator pCreditAccumulator_Tally;
        #endregion Credit Accumulator

        #region FS Multiplier Cheats

        /// <summary>
        /// -1 means the cheat multiplier is off. Other values come from the button handlers' cycles
        /// and are passed to the math model.
        /// </summary>
        private int iCheatFSReel2MultiplierValue = -1;
        private int iCheatFSReel4MultiplierValue = -1;
        /// <summary>
        /// Button indices captured right after each AddCustomCheat, so CheatRefreshButtons can
        /// relabel the right button.
        /// </summary>
        private int iCheatFSReel2MultiplierButtonIdx;
        private int iCheatFSReel4MultiplierButtonIdx;
        /// <summary>
        /// Cycle positions: index 0 corresponds to -1 (off), so the default 0 matches the default
        /// value of -1.
        /// </summary>
        private int iCheatFSReel2MultiplierIdx;
        private int iCheatFSReel4MultiplierIdx;
        #endregion FS Multiplier Cheats

        #endregion

        #region Overridden Methods

        #region MANDATED BY HYDRA / ABSTRACT / ETC

        #region General Slot Game Configuration

        public override string GetSlotName() {
            return "Majestic Stag HD";
        }

        public override PhantomSample GetStoryboardMusicSample() {
            return null;
        }

        public override PhantomSample GetIntroMusic() {
            return assetMap_MajesticStagHD.pSample_GameIntro;
        }

        #endregion General Slot Game Configuration

        // Init Methods

        #region Math / Symbols / Reels / Paylines

        public override void InitPreAssetVariables() {
            base.InitPreAssetVariables();

            // Done here because it's always the same for this game,
            // Needed for setup config data
            // Default extended to 50 but this game uses 50 always
            this.m_iNumberOfPaylines = 50;
            // The bet count is pinned to the payline count. InitCelebrations multiplies every
            // celebration threshold by m_iNumberOfPaylines, so this value scales them all.
            this.m_iPaylinesBetCount = 50;
            m_iBetPerLine = CONFIG_defaultBetPerLine;
        }

        /// <summary>
        /// The base maps are initialised first, then both game maps are built from the same atlas
        /// and added to the manager.
        /// </summary>
        protected override void InitializeAssetMaps() {
            // call base
            base.InitializeAssetMaps();

            // one per map
            assetMap_MajesticStagHD = new MajesticStagHDAssetMap(atlas);
            assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);

            // add to manager
            assetMapManager.Add(assetMap_MajesticStagHD);
            assetMapManager.Add(assetMap_VelranexBase);
        }

        /// <summary>
        /// InitSymbolLists reads symbol pays and InitReelSets reads reel probabilities from this
        /// model, so the model and its math loader must be set up before either runs.
        /// </summary>
        public override void InitMathModel() {
            base.InitMathModel();

            this.mathModel = new MajesticStagHDMathModel();
            this.mathModel.SetMathLoader(this.assetMap_MajesticStagHD.mathLoader);
            this.mathModel.InitMathVars();
        }

        protected override void InitSymbolLists() {
            // One symbol size is shared by every symbol in both arrays.
            PhantomRect symbolRect = assetMap_MajesticStagHD.coordLoader.GetRect((int)SymbolRects.SYMBOL_DIMENS);

            // REGULAR SYMBOLS
            pSymbols_Main = new HydraSymbol[15];
            pSymbols_Free = new HydraSymbol[15];

            int i = 0;
            // Each pass builds two separate HydraSymbol objects for one id, one from the main
            // animations and one from the free animations, so the two reel sets never share a
            // symbol instance.
            for (i = 0; i < 15; i++) {
                // MAIN
                HydraSymbol sym;
                // In the main set only id 0 is built unclipped. All other ids use the clipped
                // HydraSymbol.
                if (i == 0) {
                    sym = new HydraSymbolUnclipped(i, assetMap_MajesticStagHD.pAnims_MainSymbols[i], symbolRect.w, symbolRect.h, false);
                    sym.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
                }
                else {
                    sym = new HydraSymbol(i, assetMap_MajesticStagHD.pAnims_MainSymbols[i], symbolRect.w, symbolRect.h);
                    // The scatter gets a five-entry zero pay table, so it never pays on a line.
                    // Its pay comes from GetBonusScatterPay in the bonus code.
                    if (i != (int)SymbolIds.SCATTER) {
                        sym.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
                    }
                    else {
                        // Scatters have no normal pay - handled outside of the paylines
                        sym.SetSymbolPay(new int[5]);
                    }
                }

                // Wild
                if (i == (int)SymbolIds.WILD) {
                    sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_Sym_Wild);
                }

                // Special to bonus game only
                if (i == (int)SymbolIds.SCATTER) {
                    sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_BG_Sym_Scatter_Hit);
                }
                // Both multiplier wilds start with the 1x animation. SetFSWildMultipliers swaps in
                // the 2x or 5x animation per free spin when the model's multiplier calls for it.
                if ((i == (int)SymbolIds.TWO_X_WILD) || (i == (int)SymbolIds.FIVE_X_WILD)) {
                    sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_FG_Sym_1x);
                }
                pSymbols_Main[i] = sym;

                // FREE
                if (i == (int)SymbolIds.WILD) {
                    // In the free set it is the wild, not id 0, that is built unclipped.
                    sym = new HydraSymbolUnclipped(i, assetMap_MajesticStagHD.pAnims_FreeSymbols[i], symbolRect.w, symbolRect.h, false);
                    sym.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
                }
                else {
                    sym = new HydraSymbol(i, assetMap_MajesticStagHD.pAnims_FreeSymbols[i], symbolRect.w, symbolRect.h);
                    if (i != (int)SymbolIds.SCATTER) {
                        sym.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
                    }
                    else {
                        // Scatters have no normal pay - handled outside of the paylines
                        sym.SetSymbolPay(new int[5]);
                    }
                }

                // Wild
                if (i == (int)SymbolIds.WILD) {
                    sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_Sym_Wild);
                }

                // Special to bonus game only
                if (i == (int)SymbolIds.SCATTER) {
                    sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_FG_Sym_Scatter_Hit);
                }
                if ((i == (int)SymbolIds.TWO_X_WILD) || (i == (int)SymbolIds.FIVE_X_WILD)) {
                    sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_FG_Sym_1x);
                }
                pSymbols_Free[i] = sym;
            }

            // Wild and bonus flags are set after the loop on both arrays. HandleBonusHit,
            // SetTriggerBonusPayline and SetBonusScatterWinningLine find scatters through
            // IsBonusSymbol.
            pSymbols_Main[(int)SymbolIds.WILD].SetWildBehavior(true, true);
            pSymbols_Main[(int)SymbolIds.WILD].SetRenderBehavior(true, true);
            pSymbols_Main[(int)SymbolIds.SCATTER].SetIsBonusSymbol(true);

            pSymbols_Free[(int)SymbolIds.WILD].SetWildBehavior(true, true);
            pSymbols_Free[(int)SymbolIds.WILD].SetRenderBehavior(true, true);
            pSymbols_Free[(int)SymbolIds.SCATTER].SetIsBonusSymbol(true);
        }

        public override void InitPaylineRenderer() {
            base.InitPaylineRenderer();

            // Payline shapes and colours both come from this one config, which InitReelSets then
            // hands to both reel sets.
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50Lines_PawnStars"));
        }

        #endregion Math / Symbols / Reels / Paylines

        #region Sprites

        public override void InitPhantomSprites() {
            base.InitPhantomSprites();

            // The black box starts invisible at scale 1 with 1 x 1 desired dimensions. Every
            // transition fades it up to hide the swap of reel sets, tallies and backgrounds.
            this.pSprite_BlackBox.SetScale(1);
            this.pSprite_BlackBox.SetDesiredDimensions(1, 1.0f);
            this.pSprite_BlackBox.SetFadeLevel(0);

            // Visible at start because the main reel set is shown first. ActivateReelSet hides it
            // during free spins.
            pSprite_Logo.CreateFromPhantomTexture(assetMap_MajesticStagHD.pTexture_Info_02_Logo);
            pSprite_Logo.SetMidPosition(assetMap_MajesticStagHD.coordLoader.GetMidPoint(14));
            pSprite_Logo.SetFadeLevel(1);

            // Starts hidden and is shown by ActivateReelSet while the free reel set is active.
            pSprite_BonusReelsInPlay.CreateFromPhantomTexture(assetMap_MajesticStagHD.pTexture_Info_03_BonsReelsInPlay);
            pSprite_BonusReelsInPlay.SetMidPosition(assetMap_MajesticStagHD.coordLoader.GetMidPoint((int)SpriteRects.BONUS_REELS_IN_PLAY));
            pSprite_BonusReelsInPlay.SetFadeLevel(0);

            // Backgrounds
            pSprite_BG_Bkg = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_BG_Bkg, 1f);
            pSprite_FG_Bkg = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_FG_Bkg, 0f);
            pSprite_Bkg = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_Bkg, 1f);
            pSprite_FiveOfAKind = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_FiveOfAKind, 0f);

            // Touch To Start
            // This uses press to spin AE comp
            pSprite_TouchToStart = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_PressToSpin, 0);
            // Built from the base colored-box texture, centred, full-size and invisible.
            // UpdateBonus raises it to fTouchToStartOverlayOpacity.
            pSprite_TouchToStartBGOverlay = new PhantomSprite(this.assetMap_HydraBase.pTexture_coloredBox);
            pSprite_TouchToStartBGOverlay.SetFadeLevel(0);
            pSprite_TouchToStartBGOverlay.SetMidPositionXY(0.5f, 0.5f);
            pSprite_TouchToStartBGOverlay.SetScale(1);
            pSprite_TouchToStartBGOverlay.SetDesiredDimensions(1, 1.0f);

            // One sprite per help screen, all created visible at fade 1.
            pSprite_Paycharts = new PhantomSprite[assetMap_MajesticStagHD.ae_HelpScreens.Length];
            for (int pay = 0; pay < (int)assetMap_MajesticStagHD.ae_HelpScreens.Length; pay++) {
                pSprite_Paycharts[pay] = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_HelpScreens[pay], 1f);
            }

            // BONUS

            // BonusHits
            pList_BonusHitSprites = new PhantomArrayList<PhantomSprite>();

            // Transition
            pSprite_Transition.CreateFromParticleSystem(assetMap_MajesticStagHD.pParticle_Transition);
            pSprite_Transition.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
            pSprite_Transition.SetFadeLevel(0);

            // Tallies
            pSprite_TallyFreeGames = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_TallyFreeGames, 0f);
            pSprite_TallyCredits = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_TallyCredits, 0f);
            pSprite_TallyMoreFreeGames = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_TallyMoreFreeGames, 0f);

            // Tally Text
            pSprite_FreeGamesText.CreateFromText(String.Empty, assetMap_MajesticStagHD.pTallyFont);
            pSprite_FreeGamesText.SetMidPosition(assetMap_MajesticStagHD.coordLoader.GetMidPoint((int)SpriteRects.TALLY_FREE_NUM));
            pSprite_FreeGamesText.SetFadeLevel(0);
            pSprite_FreeGamesText.SetDrawWithinWidth(assetMap_MajesticStagHD.coordLoader.GetRect((int)SpriteRects.TALLY_FREE_NUM).w);

            pSprite_CreditsText.CreateFromText(String.Empty, assetMap_MajesticStagHD.pTallyFont);
            pSprite_CreditsText.SetMidPosition(assetMap_MajesticStagHD.coordLoader.GetMidPoint((int)SpriteRects.TALLY_CREDITS_NUM));
            pSprite_CreditsText.SetFadeLevel(0);
            pSprite_CreditsText.SetDrawWithinWidth(assetMap_MajesticStagHD.coordLoader.GetRect((int)SpriteRects.TALLY_CREDITS_NUM).w);

            pSprite_MoreFreeGamesText.CreateFromText(String.Empty, assetMap_MajesticStagHD.pTallyFont);
            pSprite_MoreFreeGamesText.SetMidPosition(assetMap_MajesticStagHD.coordLoader.GetMidPoint((int)SpriteRects.TALLY_MORE_FREE_NUM));
            pSprite_MoreFreeGamesText.SetFadeLevel(0);
            pSprite_MoreFreeGamesText.SetDrawWithinWidth(assetMap_MajesticStagHD.coordLoader.GetRect((int)SpriteRects.TALLY_MORE_FREE_NUM).w);

            // The accumulator owns the credits text from here on. Its Add and Reset calls in
            // InitBonus drive what pSprite_CreditsText shows.
            pCreditAccumulator_Tally = new CreditAccumulator(pSprite_CreditsText);
            pCreditAccumulator_Tally.SetUsesAbbreviatedMoneyString(true);
        }

        #endregion Sprites

        #region Reels

        /// <summary>
        /// Set 0 is built before set 1, and InitReelSet appends to pListReelSets, so each list
        /// index equals its set id. Lookups through MachineReelSets rely on that order. Only set 0
        /// starts active and visible.
        /// </summary>
        protected override void InitReelSets() {
            // Main
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (this.mathModel as MajesticStagHDMathModel).GetReelProbsForSet(0));
            this.pListReelSets.At(0).SetIsActive(true);
            this.pListReelSets.At(0).SetIsVisible(true);

            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (this.mathModel as MajesticStagHDMathModel).GetReelProbsForSet(1));
            // Both sets broadcast line info, overriding the false default that InitReelSet sets.
            this.pListReelSets.At(0).SetDoBroadcastLineInfo(true);
            this.pListReelSets.At(1).SetDoBroadcastLineInfo(true);
        }

        /// <summary>
        /// Builds one reel set and appends it to pListReelSets. The reel count comes from the
        /// length of reelProbs, one probability strip per reel. Each set starts inactive and
        /// hidden, and its callers decide which one to show.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
            int i;
            int numOfReels = reelProbs.Length;

            HydraReelSet hydraReelSetImage = new HydraReelSet();
            // Every reel set reports landings to HandleReelLandedEvent, which chains reel stops
            // and counts scatters. Payout multipliers come from GetMultiplierForPayout.
            hydraReelSetImage.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            hydraReelSetImage.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            hydraReelSetImage.SetReelSetID(iSetID);
            hydraReelSetImage.AttachPaylineShapes(paylines);
            hydraReelSetImage.AttachPaylineColors(paylineColors);
            hydraReelSetImage.SetBetPerLine(betPerLine);
            hydraReelSetImage.SetPaylinesBetCount(m_iPaylinesBetCount);
            hydraReelSetImage.SetShouldStopAnimationsWhenCyclingPaylines(true);

            //Was null for all reels in the legacy game
            hydraReelSetImage.AttachPaylineRenderer(new HydraPaylineRenderer(null, null));

            // Start off inactive
            hydraReelSetImage.SetIsActive(false);
            hydraReelSetImage.SetIsVisible(false);

            hydraReelSetImage.SetDoBroadcastLineInfo(false);

            // Each reel gets its index, the set's symbol array, its own probability strip and its
            // screen rectangle from GetRectForReel. Windup before spinning is turned off for every
            // reel.
            for (i = 0; i < numOfReels; i++) {
                HydraSlotReel reelImage = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(i));
                reelImage.SetWindupDurationDivisor(fGameWindupDurationDivisor);
                reelImage.SetWindupRiseDivisor(fGameWindupRiseDivisor);

                reelImage.SetDoesReelWindUpBeforeSpinning(false);

                hydraReelSetImage.Add(reelImage);
            }

            // Init runs only after all reels are added, then the set is appended, so its list
            // index is the number of sets added before it.
            hydraReelSetImage.Init();
            pListReelSets.Add(hydraReelSetImage);
        }

        #endregion

        public override void InitPaycharts() {
            // One background sprite object is created and added to every page, so all pages share
            // the same instance.
            PhantomSprite pay = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_HelpScreenBackground, new PhantomPoint(0.5f, 0.5f));

            m_pPaychartObject = new HydraPaychart();

            // For each Paychart
            for (int i = 0; i < (int)pSprite_Paycharts.Length; i++) {
                // add a Paychart page line up's with what was expected
                m_pPaychartObject.AddPaychartPageSprite(pay);

                // Add helpscreen animations
                // Use animating tilemaps stuff to render paycharts
                m_pPaychartObject.AddElementAnimatingTileMap(assetMap_MajesticStagHD.ae_HelpScreens[i], new PhantomRect(0, 0, 1, 1), i, false, (int)PaychartCreateFlags.IS_FULLPHANTOM);
            }
        }

        #region Paychart Events

        /// <summary>
        /// Each paychart navigation handler runs the base behaviour first and then plays the shared
        /// button click.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e) {
            base.HandleShowPaycharts(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e) {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e) {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e) {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        #endregion Paychart Events

        #region Celebrations

        public override void InitCelebrations() {
            base.InitCelebrations();

            // The celebration manager is rebuilt here from the cash-display flag. Its current
            // value is read each frame in UpdateGame for the displayed win.
            pSlotCelebrationManager = new HydraSlotCelebrations(m_bShowAsCash);

            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);

            // Ratio that helps define if you trigger celebs
            // Stores thresholds
            int[] w1 = new int[9]
			{
			 0 * m_iNumberOfPaylines,
			 2 * m_iNumberOfPaylines,
			 5 * m_iNumberOfPaylines,
			 8 * m_iNumberOfPaylines,
			 12 * m_iNumberOfPaylines,
			 25 * m_iNumberOfPaylines,
			 50 * m_iNumberOfPaylines,
			 100 * m_iNumberOfPaylines,
			 250 * m_iNumberOfPaylines
			};

            // stores time's
            float[] d = new float[9]
			{
				670f,
				2610f,
				3215f,
				5090f,
				10180f,
				23035f,
				33742f,
				76606f,
				181604f
			};

            // Amounts and durations pair by index. With 50 paylines the amounts are 0, 100, 250,
            // 400, 600, 1250, 2500, 5000 and 12500, so for example an amount of 250 pairs with a
            // 3215 ms countup.
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(w1, d);
            // Five thresholds are set by index, 0 through 4, on the celebration manager.
            pSlotCelebrationManager.SetThreshold(0, 1e-20f);
            pSlotCelebrationManager.SetThreshold(1, 10);
            pSlotCelebrationManager.SetThreshold(2, 25);
            pSlotCelebrationManager.SetThreshold(3, 100);
            pSlotCelebrationManager.SetThreshold(4, 3.402823e+31f);

            // Particles
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_VelranexBase.pParticle_Coins.Clone(), (int)CoinParticlesID.BRONZE_COINS);
            // Each particle id gets its own Clone, so the bronze and silver systems, built from
            // the same coin asset, run as separate instances.
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_VelranexBase.pParticle_Coins.Clone(), (int)CoinParticlesID.SILVER_COINS);
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_VelranexBase.pParticle_CoinsAndBills.Clone(), (int)CoinParticlesID.GOLD_COINS_BILL);

            // Loop
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay((int)CoinParticlesID.BRONZE_COINS, true, fParticlesLoopingDelay);
            // All three particle systems loop with the same fParticlesLoopingDelay.
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay((int)CoinParticlesID.SILVER_COINS, true, fParticlesLoopingDelay);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay((int)CoinParticlesID.GOLD_COINS_BILL, true, fParticlesLoopingDelay);

            // SFX
            pSlotCelebrationManager.InitBaseSamples(assetMap_MajesticStagHD.pSamples_Bangup);

			// The free-spin loop, bangup and stinger registered here are started in UpdateBonus
			// after the intro sample and stopped in InitBonus case 3.
			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_MajesticStagHD.pSample_FS_Loop, assetMap_MajesticStagHD.pSample_FS_Bangup, assetMap_MajesticStagHD.pSample_FS_Stinger);
            pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(fFSMusicFadeDuration);
        }

        #endregion

        #endregion MANDATED BY HYDRA / ABSTRACT / ETC

        // Overside Methods

        #region Event Listeners

        public override void AddSlotEventListeners() {
            // Each listener added here is removed in RemoveSlotEventListeners, and both keep the
            // base registrations by calling base first.
            base.AddSlotEventListeners();

            // SLOT
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
            // HandleClearWinningLine restores symbol fades only after HandleShowWinningLine has
            // set bClearWinningLine.
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLine);
        }

        public override void RemoveSlotEventListeners() {
            base.RemoveSlotEventListeners();

            // SLOT
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLine);
        }

        #endregion Event Listeners

        #region Math & Reel Related

        protected override void ResetSpinBasedVariables() {
            // Runs before each spin's reels land, so the scatter count built up by HandleBonusHit
            // starts from zero every spin.
            base.ResetSpinBasedVariables();
            iBonusSymbolCount = 0;

            // Zeroing the offset here means the scatter pay stays in the broadcast win only until
            // the next spin starts.
            i64SpoofOffset = 0;
            bHasRetriggered = false;
            bIsReel5Bonus = false;

            // Anticipation sprites from the previous spin are dropped, so the symbol overlay draws
            // only this spin's scatter hits.
            pList_BonusHitSprites.Clear();

            // Ok to refresh math in FS
            if (m_bDoingFreeSpins) {
                // Rebuilds the multiplier wilds on the free reel set from the model's current
                // multipliers, so each free spin can show different multipliers.
                SetFSWildMultipliers();
            }
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            // Bonus Check
            if (iBonusSymbolCount >= 3) {
                // Free Spin Check
                if (m_bDoingFreeSpins) {
                    // Three or more scatters during free spins count as a retrigger. The flag
                    // stops AddPostPayBonusRoundsToQueue from queuing the transition out on the
                    // same spin.
                    bHasRetriggered = true;
                    AddRetriggerBonusToQueue(theQueue);
                }
                else {
                    // Set bonus pay
                    iFreeSpinWinOffset = (this.mathModel as MajesticStagHDMathModel).GetBonusScatterPay(iBonusSymbolCount) * this.GetTotalBetAmount(false);
                    // Scatter pay is the model's pay for the scatter count times the total bet.
                    // For example, a pay of 5 at a total bet of 100 gives 500. The same figure
                    // goes into the spoof offset so UpdateGame shows it at once.
                    i64SpoofOffset = iFreeSpinWinOffset;

                    // The transition in (ID 1) is queued before the free-spin task (ID 2), so the
                    // intro and reel swap play before free spins run.
                    AddTransInToQueue(theQueue);
                    AddFreeSpinBonusToQueue(theQueue);
                }
            }

            // 5 of a kind!
            if (GetIsFiveOfAKindOnReels()) {
                // Checked on every spin, with or without scatters, so a five-of-a-kind banner can
                // follow a scatter bonus in the same queue.
                AddFiveOfAKindBonusToQueue(theQueue);
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            // Trans Back "Out"
            if (m_bDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered) {
                // The transition out is queued only on the spin that used the last free spin and
                // did not retrigger.
                AddTransOutToQueue(theQueue);
            }
        }

        #endregion Math & Reel Related

        #region Bonus ID System

        public override void InitBonus() {
            float iDuration;
            // One timestamp anchors every queued action in the chosen branch, so their relative
            // offsets stay exact however long the setup calls take.
            float iStartTime = PhantomUtil.PhantomGetTimeMS();

            base.InitBonus();

            switch (GetCurrentBonusID()) {
                // Five of a kind fades the banner in, starts its animation and sound together,
                // then stops and hides it after the tile map's own duration. UpdateBonus waits for
                // those actions to finish.
                case 0: // Five of a kind
                    pSprite_FiveOfAKind.QueueFade(iStartTime, 0, 1, 0);
                    pSprite_FiveOfAKind.QueueStartAnimation(iStartTime);
                    pSprite_FiveOfAKind.QueuePlaySound(iStartTime, assetMap_MajesticStagHD.pSample_FiveOfAKind);

                    iDuration = pSprite_FiveOfAKind.GetAnimatingTileMap().GetAnimationDuration();

                    pSprite_FiveOfAKind.QueueStopAnimation(iStartTime + iDuration);
                    pSprite_FiveOfAKind.QueueFade(iStartTime + iDuration, 1, 0, 0);
                    break;
                case 1: // Transition IN
                    // Starts cycling the current reel set's paylines, so the scatter line added in
                    // AddTransInToQueue shows while the bell plays. The game timer waits the
                    // bell's length before the first substate runs.
                    StartPaylineCycling(GetAppropriateReelSetId());
                    iBonusSubstate = (int)BonusSubStates.SHOW_TRANS_IN;

                    // Could also be a layer override!  Synced to AE runDefscript values
                    assetMap_HydraBase.pSAmple_ZBELL_03a2.Play();
                    iDuration = assetMap_HydraBase.pSAmple_ZBELL_03a2.GetSampleLength();

                    pSprite_GameTimer.QueueDummyAction(iStartTime, iDuration);
                    break;
                case 3: // Transition OUT
                    // Clears lines, resets the tally and stops free-spin music before the
                    // transition, so nothing from the last free spin shows through the tally.
                    ClearWinningLines();
                    pCreditAccumulator_Tally.Reset();

                    ClearWinningLinesOnActiveSets();

                    pSlotCelebrationManager.StopFreeSpinMusic(fFSMusicFadeDuration);

                    assetMap_MajesticStagHD.pSample_FS_Outro.Play();
                    assetMap_MajesticStagHD.pSample_FS_Orb_Whoosh.Play();

                    iBonusSubstate = (int)BonusSubStates.SHOW_TRANS_OUT_FROM_FS;

                    pSprite_Transition.QueueFade(iStartTime, 0, 1, 0);
                    pSprite_Transition.QueueStartAnimation(iStartTime);
                    pSprite_BlackBox.QueueFade(iStartTime, 0, 1, fBlackBoxFadeDuration);

                    // The black box fade time is taken off the particle estimate. For an estimate
                    // of 3000 ms, iDuration is 2500 and the tally delay is 1250.
                    iDuration = pSprite_Transition.GetNewPhantomParticleSystem().GetEstimatedDuration() - fBlackBoxFadeDuration;

                    float iTransOutTallyDelay = iDuration / 2; // Turn cleanup so time in is time out, yellow box tally fully revealed

                    // The total tallied is the scatter pay that triggered free spins plus
                    // everything won during them.
                    long iTotalFreeSpinWin = iFreeSpinWinOffset + m_i64FreeSpinWinAmount;

                    // The main reel set is activated on the same delay at which the tally panel
                    // fades in, while the black box still covers the swap. This also ends payline
                    // cycling on the main set.
                    HydraTime.StartTimer(iTransOutTallyDelay, false, -1, ActivateMainReelSet); // Must update payline cycling

                    pSprite_TallyCredits.QueueFade(iStartTime + iTransOutTallyDelay, 0, 1, 0);
                    // The countup starts 750 ms after the panel appears and runs for
                    // fCountupDuration. With a 1250 ms delay it runs from 2000 to 4000 ms.
                    pCreditAccumulator_Tally.Add(iTotalFreeSpinWin, fCountupDuration, iStartTime + iTransOutTallyDelay + 750);
                    pSprite_CreditsText.QueueFade(iStartTime + iTransOutTallyDelay + 750, 0, 1, 0);

                    // Tally starts revealing
                    pSprite_BlackBox.QueueFade(iStartTime + iTransOutTallyDelay, 1, 0, iTransOutTallyDelay);

                    // Trans begins to fade
                    pSprite_Transition.QueueFade(iStartTime + iDuration, 1, 0, 0);
                    // The game timer covers the whole transition. The SHOW_TRANS_OUT_FROM_FS step
                    // then adds a 2500 ms hold, so with the example above the second transition
                    // starts at 5000 ms, after the countup has finished.
                    pSprite_Transition.QueueStopAnimation(iStartTime + iDuration);

                    pSprite_GameTimer.QueueDummyAction(iStartTime, iDuration);
                    break;
                case 4: // Retrigger
                    // The award comes from the most recent entry on the bonus stack, which
                    // AddRetriggerBonusToQueue filled from GetFreeSpinRetriggerAwards.
                    int moreSpinsAwarded = m_CurrentBonusStack.Last().iFreeSpinCount;

                    pSprite_MoreFreeGamesText.SetText(moreSpinsAwarded.ToString());

                    pSprite_TallyMoreFreeGames.QueueFade(iStartTime, 0, 1, 0);
                    // The panel scales from 0 to 1 over fFSRetriggerScaleInTime, and the number
                    // appears only after the scale-in ends.
                    pSprite_TallyMoreFreeGames.QueueScale(iStartTime, 0, 1, fFSRetriggerScaleInTime);
                    pSprite_MoreFreeGamesText.QueueFade(iStartTime + fFSRetriggerScaleInTime, 0, 1, 0);

                    // The timer holds for 2300 ms, scale-in plus hold, before UpdateBonus grants
                    // the spins and hides the banner.
                    pSprite_GameTimer.QueueDummyAction(iStartTime, fFSRetriggerHoldTime + fFSRetriggerScaleInTime);
                    break;
                default:
                    break;
            }
        }

        public override void UpdateBonus() {
            float iDuration;
            float iDuration2;
            float iStartTime = PhantomUtil.PhantomGetTimeMS();

            base.UpdateBonus();

            switch (GetCurrentBonusID()) {
                case 0: // Five of a KIND
                    // CheckPayoutStatus runs only once every queued banner action, including the
                    // final fade-out, has finished.
                    if (pSprite_FiveOfAKind.ActionsComplete()) {
                        CheckPayoutStatus();
                    }
                    break;
                case 1: // Transition IN
                    if (pSprite_GameTimer.ActionsComplete()) {
                        switch (iBonusSubstate) {
                            case (int)BonusSubStates.SHOW_TRANS_IN:
                                // The free-spin award shown on the tally is looked up from the
                                // same scatter count that was used to queue the free-spin task.
                                int iNumOfFS = (this.mathModel as MajesticStagHDMathModel).GetFreeSpinAwards(iBonusSymbolCount);

                                iBonusSubstate = (int)BonusSubStates.WAIT_FOR_TRANS_IN;

                                // The intro sample is queued on the game timer so it starts with
                                // the transition. The free-spin music is started separately once
                                // the sample's length has passed.
                                pSprite_GameTimer.QueuePlaySound(iStartTime, assetMap_MajesticStagHD.pSample_FS_Intro, false);

                                iDuration = assetMap_MajesticStagHD.pSample_FS_Intro.GetSampleLength();

                                HydraTime.StartTimer(iDuration, false, -1, pSlotCelebrationManager.StartFreeSpinMusic);

                                pSprite_Transition.QueueFade(iStartTime, 0, 1, 0);
                                pSprite_Transition.QueueStartAnimation(iStartTime);
                                pSprite_Transition.QueuePlaySound(iStartTime, assetMap_MajesticStagHD.pSample_FS_Orb_Whoosh);
                                pSprite_BlackBox.QueueFade(iStartTime, 0, 1, fBlackBoxFadeDuration);

                                // Timing within the step: black box in over 500 ms, tally and
                                // number shown at half the particle estimate, black box out over
                                // the second half, particle stopped at the full estimate.
                                iDuration = pSprite_Transition.GetNewPhantomParticleSystem().GetEstimatedDuration();

                                iDuration2 = iDuration / 2;

                                pSprite_TallyFreeGames.QueueFade(iStartTime + iDuration2, 0, 1, 0);

                                pSprite_FreeGamesText.SetText(iNumOfFS.ToString());
                                pSprite_FreeGamesText.QueueFade(iStartTime + iDuration2, 0, 1, 0);

                                pSprite_BlackBox.QueueFade(iStartTime + iDuration2, 1, 0, iDuration2);

                                // Trans begins to fade
                                pSprite_Transition.QueueFade(iStartTime + iDuration, 1, 0, 0);
                                // The timer waits the particle estimate plus 1000 ms, so the tally
                                // stays readable for a second after the transition before the next
                                // step starts.
                                pSprite_Transition.QueueStopAnimation(iStartTime + iDuration);

                                // Add additional time for the update to transition out of the bonus
                                pSprite_GameTimer.QueueDummyAction(iStartTime, iDuration + 1000f);
                                break;
                            case (int)BonusSubStates.WAIT_FOR_TRANS_IN:
                                // A second transition hides the tally. At its midpoint the free
                                // reel set is activated and the touch-to-start prompt appears, all
                                // under the black box.
                                iBonusSubstate = (int)BonusSubStates.WAIT_IN_FS_TEXT_STATE;

                                pSprite_Transition.QueueFade(iStartTime, 0, 1, 0);
                                pSprite_Transition.QueueStartAnimation(iStartTime);
                                pSprite_Transition.QueuePlaySound(iStartTime, assetMap_MajesticStagHD.pSample_FS_Orb_Whoosh);
                                pSprite_BlackBox.QueueFade(iStartTime, 0, 1, fBlackBoxFadeDuration);

                                iDuration = pSprite_Transition.GetNewPhantomParticleSystem().GetEstimatedDuration();

                                iDuration2 = iDuration / 2;

                                // The reel set swap is timed to the black box's peak, half the
                                // estimate. For example, with a 3000 ms estimate it happens at
                                // 1500 ms.
                                HydraTime.StartTimer(iDuration2, false, -1, ActivateFreeReelSet);
                                pSprite_TallyFreeGames.QueueFade(iStartTime + iDuration2, 1, 0, 0);
                                pSprite_FreeGamesText.QueueFade(iStartTime + iDuration2, 1, 0, 0);
                                pSprite_TouchToStartBGOverlay.QueueFade(iStartTime + iDuration2, 0, fTouchToStartOverlayOpacity, 0);
                                pSprite_TouchToStart.QueueFade(iStartTime + iDuration2, 0, 1, 0);
                                pSprite_BlackBox.QueueFade(iStartTime + iDuration2, 1, 0, iDuration2);

                                // Trans begins to fade
                                pSprite_Transition.QueueFade(iStartTime + iDuration, 1, 0, 0);
                                pSprite_Transition.QueueStopAnimation(iStartTime + iDuration);

                                // Must be unlocked AFTER the reel set activates
                                pSprite_TouchToStart.QueueStartAnimation(iStartTime + iDuration);

                                // The touch-to-start animation begins at the full estimate, after
                                // the reel set has been activated at the half point.
                                pSprite_GameTimer.QueueDummyAction(iStartTime, iDuration);
                                break;
                            case (int)BonusSubStates.WAIT_IN_FS_TEXT_STATE:
                                // Simulated Input Down/Up
                                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) {
                                    // The step waits on each update until a mouse button release
                                    // is seen or insta-spins are on. No new dummy action is
                                    // queued, so the next update goes straight to
                                    // TRANSITION_OUT_OF_FS.
                                    iBonusSubstate = (int)BonusSubStates.TRANSITION_OUT_OF_FS;

                                    // Queue Fade out on those spirts
                                    pSprite_TouchToStartBGOverlay.QueueFade(iStartTime, fTouchToStartOverlayOpacity, 0, 0);

                                    pSprite_TouchToStart.QueueFade(iStartTime, 1, 0, 0);
                                    pSprite_TouchToStart.QueueStopAnimation(iStartTime);
                                }
                                break;
                            case (int)BonusSubStates.TRANSITION_OUT_OF_FS:
                                // Ends the transition-in bonus, letting the queued free-spin task
                                // run next.
                                CheckPayoutStatus();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case 3: // Transition OUT
                    if (pSprite_GameTimer.ActionsComplete()) {
                        switch (iBonusSubstate) {
                            case (int)BonusSubStates.SHOW_TRANS_OUT_FROM_FS:
                                // The first pass only waits the 2500 ms hold so the countup
                                // started in InitBonus can finish on screen.
                                iBonusSubstate = (int)BonusSubStates.WAIT_FOR_TRANS_OUT_FROM_FS;

                                // Display Total 
                                pSprite_GameTimer.QueueDummyAction(iStartTime, fFSCountupEndHoldTime + fCountupDuration);
                                break;
                            case (int)BonusSubStates.WAIT_FOR_TRANS_OUT_FROM_FS:
                                // The closing transition hides the tally panel and number at its
                                // midpoint behind the black box.
                                iBonusSubstate = (int)BonusSubStates.TRANSITION_OUT_OF_TRANS_OUT_FROM_FS;

                                pSprite_Transition.QueueFade(iStartTime, 0, 1, 0);
                                pSprite_Transition.QueueStartAnimation(iStartTime);
                                pSprite_Transition.QueuePlaySound(iStartTime, assetMap_MajesticStagHD.pSample_FS_Orb_Whoosh);
                                pSprite_BlackBox.QueueFade(iStartTime, 0, 1, fBlackBoxFadeDuration);

                                iDuration = pSprite_Transition.GetNewPhantomParticleSystem().GetEstimatedDuration();

                                iDuration2 = iDuration / 2;

                                pSprite_TallyCredits.QueueFade(iStartTime + iDuration2, 1, 0, 0);
                                pSprite_CreditsText.QueueFade(iStartTime + iDuration2, 1, 0, 0);

                                pSprite_BlackBox.QueueFade(iStartTime + iDuration2, 1, 0, iDuration2);

                                // Trans begins to fade
                                pSprite_Transition.QueueFade(iStartTime + iDuration, 1, 0, 0);
                                pSprite_Transition.QueueStopAnimation(iStartTime + iDuration);

                                pSprite_GameTimer.QueueDummyAction(iStartTime, iDuration);
                                break;
                            case (int)BonusSubStates.TRANSITION_OUT_OF_TRANS_OUT_FROM_FS:
                                // Any number incrementers left are dropped before payout
                                // continues.
                                pList_Actions.Clear();
                                CheckPayoutStatus();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case 4: // Retrigger
                    if (pSprite_GameTimer.ActionsComplete()) {
                        // The retriggered spins are added only after the banner's hold has fully
                        // elapsed, then the banner fades out in the same frame that payout
                        // resumes.
                        AdjustNumberOfFreeSpins(m_CurrentBonusStack.Last().iFreeSpinCount, true);

                        pSprite_TallyMoreFreeGames.QueueFade(iStartTime, 1, 0, 0);
                        pSprite_MoreFreeGamesText.QueueFade(iStartTime, 1, 0, 0);

                        CheckPayoutStatus();
                    }
                    break;
                default:
                    break;
            }

            // Game layers are updated every frame during any bonus, including IDs with no branch
            // here.
            UpdateGameLayers();
        }

        /// <summary>
        /// The base transition out of free-spin mode lasts as long as the black box fade-in.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration() {
            return fBlackBoxFadeDuration;
        }

        #endregion Bonus ID System

        #region Update

        public override void UpdateGame() {
            // The action queue, timers and slot logic update before the dash info is built, so the
            // broadcast reflects this frame's state.
            pHydraActionQueue.Update(this);
            UpdateTimers();
            UpdateSlot();

            long playerWinAmount = 0;
            if (pSlotCelebrationManager != null) {
                // The displayed win is the celebration countup plus the scatter pay offset, or 0
                // while no celebration manager exists.
                playerWinAmount = pSlotCelebrationManager.GetCurrentValue() + i64SpoofOffset;
            }

            // Spin and bet controls are reported enabled only while input is on and the reels are
            // showing. Cash-out also requires OkToFireCashOut.
            SlotEventDispatcher.Broadcast(new SlotEventDashInfo(m_iPaylinesBetCount, m_iBetPerLine, this.GetTotalBetAmount(true),
              m_iCredits, playerWinAmount, m_iNumberOfFreeSpins,
              !bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS,
              m_eRenderState == RenderStates.SHOWING_REELS, false, m_strEncouragementText,
              !m_bDoingSkillStop,
              !bInputDisabled && OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS,
              m_eGameState == GameStates.SPINNING_REELS, m_iNumberOfPaylines));

            // Update the reel plates
            for (int borderID = 0; borderID < (int)ReelPlateBorderStates.TOTAL_COUNT; borderID++) {
                // Reel plate borders are updated here, once for each of
                // ReelPlateBorderStates.TOTAL_COUNT entries.
                pSprites_ReelPlateBorders[borderID].Update();
            }

            this.pSprite_IntroMusicController.Update();
        }

        public override void HandleReelLandedEvent(int reelSetID, int reelID) {
            // Scatter handling runs first, so its return value can suppress the normal stop sound
            // for a reel that triggered the bonus sound.
            HydraReelSet set = GetReelSet(reelSetID);
            bool hasBonusHit = HandleBonusHit(reelSetID, reelID);

            // Play a reel stop
            float fTotalTime = 150.0f;

            // Sets the timer on the reel below
            if (reelID < set.GetNumberOfReels() - 1) {
                // Each landing schedules the next reel to stop 150 ms later, so reels stop one
                // after another. The last reel schedules nothing.
                set.StopReel(reelID + 1, fTotalTime);
            }

            // Added for stop change
            if (!hasBonusHit) {
                // Index 4 plays the fifth-reel stop sound and every earlier reel shares the other
                // one.
                if (reelID == 4) {
                    assetMap_MajesticStagHD.pSample_ReelStop5.Play();
                }
                else {
                    assetMap_MajesticStagHD.pSample_ReelStop1_4.Play();
                }
            }
        }

        #endregion

        #region Bonus Overides

        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line) {
            // Offset needs to be added in to keep display info accurate.
            line.creditsWon = m_i64FreeSpinWinAmount + iFreeSpinWinOffset;
            // The credit amount includes the triggering scatter pay, so the bonus line shows the
            // full free-spin result.
            line.text = GetFreeSpinsPaidText(line.creditsWon);
            line.winningLineType = WinningLineTypes.BONUS;

            // The scatter positions are read from reel set 0 and the line is added to set 0, so
            // the summary shows on the main reels after free spins.
            SetTriggerBonusPayline(line, 0);

            pListReelSets.At(0).AddWinningLine(line);
        }

        /// <summary>
        /// Blinks each symbol in the current winning line whose tile map exists, and sets
        /// bClearWinningLine so the next clear event restores their fades.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e) {
            SlotEventShowWinningLine args = e as SlotEventShowWinningLine;
            WinningLineInfo line = args.winningLines.At(args.currentShowingIndex);
            HydraSymbol hydraSymbol;
            float iStartTime = PhantomUtil.PhantomGetTimeMS();

            // Only the first winningSymbolCount symbols of the line's symbol list are visited.
            for (int i = 0; i < line.winningSymbolCount; i++) {
                hydraSymbol = line.GetSymbolsInPayline().At(i);
                if (hydraSymbol.GetAnimatingTileMap() != null) {
                    // Hack to fix issue with this under the hood blink
                    bClearWinningLine = true;
                    BlinkSymbol(hydraSymbol.pSprite_Controller, iStartTime);
                }
            }
        }

        #endregion Bonus Overides

        #region UpdateGameLayers

        public override void UpdateReelPlateLayer() {
            // Update order matches RenderReelPlateLayer: base plate, logo and banner, then the two
            // background comps.
            pSprite_Bkg.Update();
            pSprite_Logo.Update();
            pSprite_BonusReelsInPlay.Update();
            // Moved here from reel layer because we need reels under them now
            pSprite_BG_Bkg.Update();
            pSprite_FG_Bkg.Update();
        }

        #endregion UpdateGameLayers

        #region UpdateGameSymbolOverlayLayer

        public override void UpdateSymbolOverlayLayer() {
            // Every anticipation sprite from this spin is updated, including ones whose queued
            // fade has already hidden them.
            for (int i = 0; i < pList_BonusHitSprites.Size(); i++) {
                pList_BonusHitSprites.At(i).Update();
            }
        }

        #endregion UpdateGameSymbolOverlayLayer

        #region UpdateGameOverlayLayer

        public override void UpdateGameOverlayLayer() {
            // Finished incrementers are removed in place. The --i makes the loop revisit the index
            // that the next element has shifted into. For example, after removing item 2 of 4, the
            // old item 3 becomes item 2 and is still updated.
            for (int i = 0; i < pList_Actions.Size(); i++) {
                pList_Actions.At(i).Update();
                if (pList_Actions.At(i).IsComplete()) {
                    pList_Actions.RemoveAt(i);
                    --i;
                }
            }

            // The tally countup advances here each frame. PENNY is the denomination it is updated
            // with.
            pCreditAccumulator_Tally.Update(SlotMachineDenominations.PENNY, false);

            pSprite_FiveOfAKind.Update();
            pSprite_TallyFreeGames.Update();
            pSprite_FreeGamesText.Update();
            pSprite_TallyCredits.Update();
            pSprite_CreditsText.Update();
            pSprite_TallyMoreFreeGames.Update();
            pSprite_MoreFreeGamesText.Update();
            pSprite_TouchToStartBGOverlay.Update();
            pSprite_TouchToStart.Update();
            pSprite_BlackBox.Update();
            pSprite_Transition.Update();
            pSprite_GameTimer.Update();
        }

        #endregion UpdateGameOverlayLayer

        #region Render Functions
        public override void RenderReelPlateLayer() {
            // Draw order sets the stacking: later draws cover earlier ones, so the two background
            // comps sit above the base plate and logo.
            pSprite_Bkg.Draw();
            pSprite_Logo.Draw();
            pSprite_BonusReelsInPlay.Draw();
            // Moved here from reel layer because we need reels under them now
            pSprite_BG_Bkg.Draw();
            pSprite_FG_Bkg.Draw();
        }

        public override void RenderSymbolOverlayLayer() {
            for (int i = 0; i < pList_BonusHitSprites.Size(); i++) {
                pList_BonusHitSprites.At(i).Draw();
            }
        }

        public override void RenderGameOverlay() {
            base.RenderGameOverlay();

            // The black box and transition are drawn after the tallies and prompt, so they cover
            // those while a transition runs.
            pSprite_FiveOfAKind.Draw();
            pSprite_TallyFreeGames.Draw();
            pSprite_FreeGamesText.Draw();
            pSprite_TallyCredits.Draw();
            pSprite_CreditsText.Draw();
            pSprite_TallyMoreFreeGames.Draw();
            pSprite_MoreFreeGamesText.Draw();
            pSprite_TouchToStartBGOverlay.Draw();
            pSprite_TouchToStart.Draw();
            pSprite_BlackBox.Draw();
            pSprite_Transition.Draw();
        }

        public override void RenderBonusRound() {
            // During bonuses the same game layers are drawn on top of the base bonus render, so
            // reels and overlays stay visible.
            base.RenderBonusRound();
            RenderGameLayers();
        }

        #endregion Render Functions

        #region Cheat Button Functions

        protected override void InitCheatWindow() {
            base.InitCheatWindow();

            // Bonus landing data
            int[][][] landingData = new int[2][][];

            // Init
            for (int iSetId = 0; iSetId < 2; iSetId += 1) {
                // Landing data is shaped [set][reel][stop], with one stop per reel for both sets.
                landingData[iSetId] = new int[5][];

                for (int iReelId = 0; iReelId < 5; iReelId += 1) {
                    landingData[iSetId][iReelId] = new int[1];
                }
            }

            // Main
            HydraReelSet set = pListReelSets.At(0);
            // Scatter stops are forced on reels 0, 2 and 4, giving three scatters, while reels 1
            // and 3 get stop 0. The same pattern is used for the free set.
            landingData[0][0][0] = set.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)SymbolIds.SCATTER);
            landingData[0][1][0] = 0;
            landingData[0][2][0] = set.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)SymbolIds.SCATTER);
            landingData[0][3][0] = 0;
            landingData[0][4][0] = set.GetReel(4).GetRandomReelStopForDesiredLandingSymbol((int)SymbolIds.SCATTER);

            // Free
            set = pListReelSets.At(1);
            landingData[1][0][0] = set.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)SymbolIds.SCATTER);
            landingData[1][1][0] = 0;
            landingData[1][2][0] = set.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)SymbolIds.SCATTER);
            landingData[1][3][0] = 0;
            landingData[1][4][0] = set.GetReel(4).GetRandomReelStopForDesiredLandingSymbol((int)SymbolIds.SCATTER);

            // The forced landings for both sets go to the free-spin cheat button.
            pCheatWindow.ActivateFreeSpinCheat(landingData);

            pCheatWindow.AddCustomCheat("Find Bonus", CheatFindBonuses, true);
            pCheatWindow.AddCustomCheat("Find FS Wilds", CheatFindFSWilds, true);
            pCheatWindow.AddCustomCheat("FS Reel2 Wild:", CheatReel2Multiplier, true);
            // Each index is read straight after its AddCustomCheat, so it refers to that button.
            iCheatFSReel2MultiplierButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("FS Reel4 Wild:", CheatReel4Multiplier, true);
            iCheatFSReel4MultiplierButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Last Free Spin", CheatSetToLastFreeSpin, true);
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);

            // Button labels start out showing the current multiplier state, which is OFF for both.
            CheatRefreshButtons();
        }

        #region CheatFindBonusSymbols(..)

        /// <summary>
        /// Forces a scatter on every reel of whichever reel set is current, moving each reel to its
        /// chosen stop right away as well as setting the cheat landing.
        /// </summary>
        private void CheatFindBonuses(ButtonEvent e) {
            int iReelSet = GetAppropriateReelSetId();

            HydraReelSet rSet = pListReelSets.At(iReelSet);

            // One landing row per reel. The five rows are then filled by hand.
            int[][] landingData = new int[rSet.GetNumberOfReels()][];

            landingData[0] = new int[1]; landingData[1] = new int[1]; landingData[2] = new int[1]; landingData[3] = new int[1]; landingData[4] = new int[1];

            for (int i = 0; i < rSet.GetNumberOfReels(); i += 1) {
                landingData[i][0] = rSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol((int)SymbolIds.SCATTER);

                rSet.GetReel(i).SetReelPosition(landingData[i][0]);
            }

            rSet.CheatAllReels(landingData);
            rSet.SetReelsToCheat();
        }

        /// <summary>
        /// Forces the 2x wild on reel index 1 and the 5x wild on reel index 3 of the free set. The
        /// other rows keep stop 0.
        /// </summary>
        private void CheatFindFSWilds(ButtonEvent e) {
            HydraReelSet rSet = pListReelSets.At(1);
            int[][] landingData = new int[rSet.GetNumberOfReels()][];

            landingData[0] = new int[1]; landingData[1] = new int[1]; landingData[2] = new int[1]; landingData[3] = new int[1]; landingData[4] = new int[1];

            landingData[1][0] = rSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol((int)SymbolIds.TWO_X_WILD);
            rSet.GetReel(1).SetReelPosition(landingData[1][0]);

            landingData[3][0] = rSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol((int)SymbolIds.FIVE_X_WILD);
            rSet.GetReel(3).SetReelPosition(landingData[3][0]);

            rSet.CheatAllReels(landingData);
            rSet.SetReelsToCheat();
        }

        /// <summary>
        /// Each press steps the index 0→1→2→0 and maps it through { -1, 1, 2 }. Starting from the
        /// default, presses give 1, then 2, then -1 (off).
        /// </summary>
        private void CheatReel2Multiplier(ButtonEvent e) {
            int[] mulNums = new int[] { -1, 1, 2 };

            iCheatFSReel2MultiplierIdx += 1;
            if (iCheatFSReel2MultiplierIdx > 2)
                iCheatFSReel2MultiplierIdx = 0;

            // The chosen value is passed straight to the math model, which SetFSWildMultipliers
            // reads at the next free spin's reset.
            iCheatFSReel2MultiplierValue = mulNums[iCheatFSReel2MultiplierIdx];

            (this.mathModel as MajesticStagHDMathModel).SetCheatReel2Multiplier(iCheatFSReel2MultiplierValue);

            CheatRefreshButtons();
        }

        /// <summary>
        /// Same cycle as reel 2 but with values { -1, 1, 5 }: presses give 1, 5, then -1.
        /// </summary>
        private void CheatReel4Multiplier(ButtonEvent e) {
            int[] mulNums = new int[] { -1, 1, 5 };

            iCheatFSReel4MultiplierIdx += 1;
            if (iCheatFSReel4MultiplierIdx > 2)
                iCheatFSReel4MultiplierIdx = 0;

            iCheatFSReel4MultiplierValue = mulNums[iCheatFSReel4MultiplierIdx];

            (this.mathModel as MajesticStagHDMathModel).SetCheatReel4Multiplier(iCheatFSReel4MultiplierValue);

            CheatRefreshButtons();
        }

        /// <summary>
        /// Lowers the remaining free spins to one, and only while free spins are running with more
        /// than one left.
        /// </summary>
        private void CheatSetToLastFreeSpin(ButtonEvent e) {
            if (m_bDoingFreeSpins && m_iNumberOfFreeSpins > 1)
                m_iNumberOfFreeSpins = 1;
        }

        /// <summary>
        /// Credits are set equal to the maximum total bet amount.
        /// </summary>
        private void CheatKillBankRoll(ButtonEvent e) {
            m_iCredits = this.GetMaxTotalBetAmount(true);
        }

        #endregion

        /// <summary>
        /// Labels read "FS Reel2 Wild: OFF" or, for example, "FS Reel2 Wild: 2x". The colour flag
        /// is false when the value is -1 and true otherwise.
        /// </summary>
        private void CheatRefreshButtons() {
            // Multiplier

            string strAffix = (iCheatFSReel2MultiplierValue == -1) ? "OFF" : iCheatFSReel2MultiplierValue + "x";
            pCheatWindow.SetCheatText(iCheatFSReel2MultiplierButtonIdx, "FS Reel2 Wild: " + strAffix);

            if (iCheatFSReel2MultiplierValue == -1)
                pCheatWindow.SetCheatTextColor(iCheatFSReel2MultiplierButtonIdx, false);
            else
                pCheatWindow.SetCheatTextColor(iCheatFSReel2MultiplierButtonIdx, true);

            strAffix = (iCheatFSReel4MultiplierValue == -1) ? "OFF" : iCheatFSReel4MultiplierValue + "x";
            pCheatWindow.SetCheatText(iCheatFSReel4MultiplierButtonIdx, "FS Reel4 Wild: " + strAffix);

            if (iCheatFSReel4MultiplierValue == -1)
                pCheatWindow.SetCheatTextColor(iCheatFSReel4MultiplierButtonIdx, false);
            else
                pCheatWindow.SetCheatTextColor(iCheatFSReel4MultiplierButtonIdx, true);
        }

        #endregion Cheat Button Functions

        #region Helper Functions

        #region GetRectForReel(..)

        /// <summary>
        /// Maps reel index 0–4 to its layout rectangle. Any other index returns a
        /// default-constructed PhantomRect.
        /// </summary>
        private PhantomRect GetRectForReel(int iReelID) {
            var rect = new PhantomRect();

            switch (iReelID) {
                case 0:
                    rect = assetMap_MajesticStagHD.coordLoader.GetRect((int)SlotReelIndicators.REEL_1);
                    break;
                case 1:
                    rect = assetMap_MajesticStagHD.coordLoader.GetRect((int)SlotReelIndicators.REEL_2);
                    break;
                case 2:
                    rect = assetMap_MajesticStagHD.coordLoader.GetRect((int)SlotReelIndicators.REEL_3);
                    break;
                case 3:
                    rect = assetMap_MajesticStagHD.coordLoader.GetRect((int)SlotReelIndicators.REEL_4);
                    break;
                case 4:
                    rect = assetMap_MajesticStagHD.coordLoader.GetRect((int)SlotReelIndicators.REEL_5);
                    break;
                // Add functionality if slot isn't 5 lines
                default:
                    break;
            }

            return rect;
        }

        #endregion GetRectForReel(..)

        #region CreateAnimatingAECompSprite(..)

        /// <summary>
        /// Every comp sprite made here is centred on screen at scale 1. Callers choose the starting
        /// fade, which defaults to hidden.
        /// </summary>
        private PhantomSprite CreateAnimatingAECompSprite(AnimatingTileMap anim, float fade = 0) {
            PhantomSprite sprite = new PhantomSprite();
            PhantomPoint mid = new PhantomPoint(0.5f, 0.5f);

            sprite.CreateFromAnimatingTileMap(anim);
            sprite.SetMidPosition(mid);
            sprite.SetScale(1.0f);
            sprite.SetFadeLevel(fade);

            return sprite;
        }

        #endregion

        #region GetAppropriateReelSetId()

        /// <summary>
        /// Picks the free set id while free spins run and the main set id otherwise. It is used
        /// wherever the code needs the set on screen.
        /// </summary>
        private int GetAppropriateReelSetId() {
            return (m_bDoingFreeSpins) ? ((int)MachineReelSets.FREE) : ((int)MachineReelSets.MAIN);
        }

        #endregion GetAppropriateReelSetId()

        #region HandleBonusHit(..)

        // Scatter anticipation and Scatter hit sprite logic
        private bool HandleBonusHit(int reelSetId, int reelId) {
            // Scans the landed reel's visible rows (from row 1) for a bonus symbol. It counts the
            // symbol only if the scatters so far plus this one plus one per remaining reel could
            // still reach three. At most one symbol is counted per reel. It returns true when the
            // trigger sound was queued, so the caller skips the stop sound.
            HydraReelSet rSetImage = pListReelSets.At(reelSetId);
            HydraSlotReel reels = rSetImage.GetReel(reelId);

            int iNumVisibleRows = 0;
            int r = 0;
            float iDuration = 0;
            bool bStopNoise = false;

            iNumVisibleRows = rSetImage.GetNumberOfVisibleRowsForReel(reelId);

            for (r = 1; r < iNumVisibleRows + 1; r++) {
                HydraSymbol sym = rSetImage.GetHydraSymbolImage(reelId, r);
                // Assumes reel indices 0–4. For example, reel index 3 leaves 1 reel after it.
                int iNumOfRemainingReelsToHitBonus = 4 - reelId;

                // Worked case: a scatter on reel 3 with no earlier scatters gives 1 + 1 = 2, which
                // is below 3, so it is ignored. A third scatter on reel 4 after two earlier ones
                // gives 3 + 0 = 3, so it is counted.
                if (sym.IsBonusSymbol() && ((iBonusSymbolCount + 1) + iNumOfRemainingReelsToHitBonus >= 3)) {
                    PhantomSprite bonusSprite;
                    PhantomPoint bonusMidPos = reels.GetSymbolMidPosition(r);

                    iBonusSymbolCount++;

                    // The anticipation comp is cloned per hit, so several hits on one spin animate
                    // independently. The free set uses its own comp.
                    if (reelSetId == (int)MachineReelSets.FREE) {
                        bonusSprite = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_FG_Sym_Scatter_Anticipation.Clone());
                        iDuration = assetMap_MajesticStagHD.ae_FG_Sym_Scatter_Anticipation.GetAnimationDuration();
                    }
                    else {
                        bonusSprite = CreateAnimatingAECompSprite(assetMap_MajesticStagHD.ae_BG_Sym_Scatter_Anticipation.Clone());
                        iDuration = assetMap_MajesticStagHD.ae_BG_Sym_Scatter_Anticipation.GetAnimationDuration();
                    }

                    bonusSprite.SetMidPosition(bonusMidPos);

                    float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

                    // Play sound effect if we're at the second hit symbol
                    // If we're chasing scatters for FS it should only ever be on the 3rd or 2nd onwards since we're stopping ASAP
                    if (iBonusSymbolCount > 2 || (iBonusSymbolCount > 1 && reelId <= (int)Reel4Numbers.FOUR)) {
                        // The trigger sound plays at once with the third counted scatter, or with
                        // the second when the reel index is at most Reel4Numbers.FOUR.
                        bonusSprite.QueuePlaySound(fCurrentTime, assetMap_MajesticStagHD.pSample_BonusTrig);
                        bStopNoise = true;

                        // Only a sound-playing hit on the last reel marks the bonus as reel-5,
                        // which lengthens the trigger hold in the queue methods.
                        if (reelId == (int)Reel5Numbers.FIVE) {
                            bIsReel5Bonus = true;
                        }

                    }

                    // The sprite appears and animates only after the debounce delay. It stops and
                    // vanishes after the comp's duration.
                    fCurrentTime = fCurrentTime + fWaitForReelDebounceDuration;
                    bonusSprite.QueueFade(fCurrentTime, 0, 1, 0);
                    bonusSprite.QueueStartAnimation(fCurrentTime);

                    bonusSprite.QueueStopAnimation(fCurrentTime + iDuration);

                    bonusSprite.QueueFade(fCurrentTime + iDuration, 1, 0, 0);

                    pList_BonusHitSprites.Add(bonusSprite);
                    // Stops after the first counted symbol, so a reel never adds more than one to
                    // iBonusSymbolCount.
                    break;
                }
            }

            return bStopNoise;
        }

        #endregion

        #region GetIsFiveOfAKindOnReels()

        /// <summary>
        /// Asks the current reel set for dummy paylines at the present bet. Any line with five or
        /// more winning symbols counts as five of a kind.
        /// </summary>
        private bool GetIsFiveOfAKindOnReels() {
            int i;
            bool bIs5OfAKind = false;
            HydraReelSet set = pListReelSets.At(GetAppropriateReelSetId());
            PhantomArrayList<WinningLineInfo> paylines = set.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, m_bDoingFreeSpins);

            for (i = 0; i < paylines.Size(); i++) {
                if (paylines.At(i).winningSymbolCount >= 5) {
                    bIs5OfAKind = true;
                    break;
                }
            }

            return bIs5OfAKind;
        }

        #endregion GetIsFiveOfAKindOnReels

        #region Queue Bonus Methods

        #region AddFiveOfAKindBonusToQueue(..)

        private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation info = new BonusInformation();

            info.eTaskType = BonusRoundTasks.BONUS;
            // ID 0 selects the five-of-a-kind branches in InitBonus and UpdateBonus.
            info.iUniqueID = 0; // Five of a kind

            // No trigger or exit hold and no payline info. The banner's own animation length sets
            // how long this bonus lasts.
            info.fTimeToShowTriggered = 0.0f;
            info.fTimeToTransitionOutOf = 0.0f;
            info.m_bUsePayoutTaskQueue = false;
            info.bNeedsToShowPaylineInfo = false;

            AddBonusToQueue(info, theQueue);
        }

        #endregion AddFiveOfAKindBonusToQueue(..)

        #region AddTransInToQueue(..)

        /// <summary>
        /// Queues bonus ID 1 and puts its scatter pay line on the current reel set, so payline
        /// cycling in InitBonus shows it.
        /// </summary>
        private void AddTransInToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation info = new BonusInformation();

            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 1; // Transition IN
            // The trigger hold lengthens to fReel5BonusHoldTime only when the sound-playing
            // scatter landed on the last reel.
            info.fTimeToShowTriggered = (bIsReel5Bonus) ? fReel5BonusHoldTime : 0;
            info.fTimeToTransitionOutOf = 0.0f;
            info.m_bUsePayoutTaskQueue = false;

            info.bNeedsToShowPaylineInfo = true;

            // The text uses the same pay-times-total-bet figure as iFreeSpinWinOffset. The cents
            // format is chosen when bet per line is at least 100.
            int winPay = (this.mathModel as MajesticStagHDMathModel).GetBonusScatterPay(iBonusSymbolCount);
            info.line.text = "Scatter Pays: " + HydraUtil.GetMoneyStringFromPennies(winPay * GetTotalBetAmount(false), true, m_iBetPerLine >= 100, false);

            info.bNeedToShowTriggeredText = true;

            pListReelSets.At(GetAppropriateReelSetId()).AddWinningLine(info.line);

            AddBonusToQueue(info, theQueue);
        }

        #endregion AddTransInToQueue(..)

        #region AddTransOutToQueue(..)

        /// <summary>
        /// Queues bonus ID 3 with the HUD kept visible and no trigger text or payline info. The
        /// tally sequence in InitBonus and UpdateBonus provides the display.
        /// </summary>
        private void AddTransOutToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation info = new BonusInformation();

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;

            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 3; // Transition OUT
            info.fTimeToShowTriggered = 0;
            info.fTimeToTransitionOutOf = 0.0f;
            info.m_bUsePayoutTaskQueue = false; // use bonus pay queue
            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(info, theQueue);
        }

        #endregion AddTransOutToQueue(..)

        #region AddFreeSpinBonusToQueue(..)

        /// <summary>
        /// The free-spin task (ID 2) has no branch in InitBonus or UpdateBonus. It carries the spin
        /// award and uses the post-pay queue.
        /// </summary>
        private void AddFreeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            //no real line info, just a bookmark to fire off the post pay queue and handle ft ui
            BonusInformation info = new BonusInformation();

            info.eTaskType = BonusRoundTasks.FREE_SPINS;
            info.iUniqueID = 2; // Free spins

            info.fTimeToShowTriggered = 0;
            info.fTimeToTransitionOutOf = 100f; // This is here because of the logic involved with the task queue i think, removing creates a buggy tally!
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = true;
            info.bNeedToShowTriggeredText = true;
            info.m_bUsePayoutTaskQueue = true; // use post pay queue
            // The award is looked up from the scatter count at queue time, the same count
            // InitBonus later shows on the tally.
            info.iFreeSpinCount = (this.mathModel as MajesticStagHDMathModel).GetFreeSpinAwards(iBonusSymbolCount);

            AddBonusToQueue(info, theQueue);
        }

        #endregion AddFreeSpinBonusToQueue(..)

        #region AddRetriggerBonusToQueue(..)

        /// <summary>
        /// Queues bonus ID 4, which carries the extra spin count that UpdateBonus adds once the
        /// banner has been shown.
        /// </summary>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation info = new BonusInformation();

            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 4; // Retrigger
            info.fTimeToShowTriggered = (bIsReel5Bonus) ? fReel5BonusHoldTime : 0;
            info.fTimeToTransitionOutOf = 0.0f;

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = true;
            info.m_bUsePayoutTaskQueue = false;

            // Retrigger awards use their own table, GetFreeSpinRetriggerAwards, not the
            // initial-award table.
            info.iFreeSpinCount = (this.mathModel as MajesticStagHDMathModel).GetFreeSpinRetriggerAwards(iBonusSymbolCount);

            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            // Since we don't show payline info we need to add this for the retrigger
            SetBonusScatterWinningLine((int)MachineReelSets.FREE);

            // The scatter line is added to the free set before queuing, because this bonus turns
            // off payline info.
            AddBonusToQueue(info, theQueue);
        }

        #endregion AddRetriggerBonusToQueue(..)

        #endregion Queue Bonus Methods

        #region ActivateReelSet(..)

        /// <summary>
        /// Shows exactly one reel set and matches the background, logo and bonus banner to it. Any
        /// id other than MAIN is treated as the free set.
        /// </summary>
        private void ActivateReelSet(int reelSet) {
            HydraReelSet mainReelSet = pListReelSets.At((int)MachineReelSets.MAIN);
            HydraReelSet freeReelSet = pListReelSets.At((int)MachineReelSets.FREE);

            switch (reelSet) {
                case (int)MachineReelSets.MAIN:
                    mainReelSet.SetIsActive(true);
                    mainReelSet.SetIsVisible(true);
                    // Ends payline cycling on the main set as it returns, so lines started before
                    // free spins stop showing.
                    mainReelSet.EndPaylineCycle();

                    freeReelSet.SetIsActive(false);
                    freeReelSet.SetIsVisible(false);

                    pSprite_BG_Bkg.SetFadeLevel(1);
                    pSprite_FG_Bkg.SetFadeLevel(0);

                    pSprite_Logo.SetFadeLevel(1);
                    pSprite_BonusReelsInPlay.SetFadeLevel(0);
                    break;
                default:
                    mainReelSet.SetIsActive(false);
                    mainReelSet.SetIsVisible(false);

                    freeReelSet.SetIsActive(true);
                    freeReelSet.SetIsVisible(true);
                    // The free set's reels are randomised as it appears, so its first view comes
                    // from its own strips rather than its last stopped position.
                    freeReelSet.RandomizeReels();

                    pSprite_BG_Bkg.SetFadeLevel(0);
                    pSprite_FG_Bkg.SetFadeLevel(1);

                    pSprite_Logo.SetFadeLevel(0);
                    pSprite_BonusReelsInPlay.SetFadeLevel(1);
                    break;
            }
        }

        /// <summary>
        /// Parameterless wrappers in the shape that HydraTime.StartTimer callbacks take in
        /// InitBonus and UpdateBonus.
        /// </summary>
        private void ActivateMainReelSet() {
            ActivateReelSet((int)MachineReelSets.MAIN);
        }

        private void ActivateFreeReelSet() {
            ActivateReelSet((int)MachineReelSets.FREE);
        }

        #endregion ActivateReelSet(..)

        #region SetTriggerBonusPayline(..)

        /// <summary>
        /// Fills a line with every bonus symbol in rows 1–3 of reels 0–4 of the given set and
        /// colours its box pink. Each symbol found is added both as a symbol of interest and to the
        /// payline list, so the count equals the scatters visible.
        /// </summary>
        private void SetTriggerBonusPayline(WinningLineInfo line, int reelId) {
            PhantomArrayList<HydraSymbol> bonusSymbols = new PhantomArrayList<HydraSymbol>();

            line.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1.0f); // Pink
            line.AddWinningSymbol((int)SymbolIds.SCATTER);

            // Loop through reels
            for (int reelPos = 0; reelPos < 5; reelPos++) {
                // Find scatter number
                for (int i = 1; i <= 3; i++) {
                    // Row and reel limits are fixed here, while SetBonusScatterWinningLine reads
                    // each reel's visible row count.
                    HydraSymbol sym = pListReelSets.At(reelId).GetHydraSymbolImage(reelPos, i);
                    if ((sym.IsBonusSymbol())) {
                        line.AddSymbolOfInterest(reelPos, i);
                        bonusSymbols.Add(pListReelSets.At(reelId).GetHydraSymbolImage(reelPos, i));
                    }
                }
            }

            line.SetSymbolsInPayline(bonusSymbols);
            line.winningSymbolCount = bonusSymbols.Size();
        }

        #endregion SetTriggerBonusPayline(..)

        // Credit display helpers
        #region CreditsDisplay

        private string CreditsDisplay(long lValue) {
            // Formats pennies with the cents style chosen by bet per line of 100 or more. The last
            // flag is true, unlike the call in AddTransInToQueue.
            return HydraUtil.GetMoneyStringFromPennies(lValue, true, m_iBetPerLine >= 100, true);
        }
        #endregion //CreditsDisplay

        #region SetFSWildMultipliers()

        /// <summary>
        /// Replaces the multiplier-wild entries in the pListSymbols of two free reels with new
        /// symbols. Each carries the model's current multiplier as its payline multiplier, and the
        /// 2x or 5x animation only when the multiplier is exactly 2 or 5. Otherwise the 1x
        /// animation is used.
        /// </summary>
        private void SetFSWildMultipliers() {
            PhantomRect symbolRect = assetMap_MajesticStagHD.coordLoader.GetRect((int)SymbolRects.SYMBOL_DIMENS);
            HydraReelSet rSet = pListReelSets.At((int)MachineReelSets.FREE);
            // Both multipliers are read once, so the animation choice and payline multiplier for a
            // reel agree.
            int iReel2Mul = (this.mathModel as MajesticStagHDMathModel).GetReel2Multiplier();
            int iReel4Mul = (this.mathModel as MajesticStagHDMathModel).GetReel4Multiplier();
            int iSymId2x = (int)SymbolIds.TWO_X_WILD;
            int iSymId5x = (int)SymbolIds.FIVE_X_WILD;

            HydraSymbol sym = new HydraSymbol(iSymId2x, assetMap_MajesticStagHD.pAnims_MainSymbols[iSymId2x], symbolRect.w, symbolRect.h);

            if (iReel2Mul == 2)
                sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_FG_Sym_2x);
            else
                sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_FG_Sym_1x);

            sym.SetWildBehavior(true, true);
            sym.SetPaylineMultiplierBehavior(iReel2Mul, true);
            // The replacement goes only into the reel named Reel2Numbers.TWO, and only at the 2x
            // wild's id.
            rSet.GetReel((int)Reel2Numbers.TWO).pListSymbols[iSymId2x] = sym;

            sym = new HydraSymbol(iSymId5x, assetMap_MajesticStagHD.pAnims_MainSymbols[iSymId5x], symbolRect.w, symbolRect.h);

            if (iReel4Mul == 5)
                sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_FG_Sym_5x);
            else
                sym.SetAECompAsSymbolAnimation(assetMap_MajesticStagHD.ae_FG_Sym_1x);

            sym.SetWildBehavior(true, true);
            sym.SetPaylineMultiplierBehavior(iReel4Mul, true);
            // Likewise, the 5x wild is replaced only on the reel named Reel4Numbers.FOUR.
            rSet.GetReel((int)Reel4Numbers.FOUR).pListSymbols[iSymId5x] = sym;
        }

        #endregion

        #region SetBonusScatterWinningLine(..)

        /// <summary>
        /// Builds an orange scatter line for the given set from every visible bonus symbol and adds
        /// it. Its credits are the scatter pay for the current iBonusSymbolCount times the total
        /// bet, with the same figure shown in the text.
        /// </summary>
        private void SetBonusScatterWinningLine(int reelSetId) {
            HydraReelSet rSet = pListReelSets.At(reelSetId);
            PhantomArrayList<HydraSymbol> bonusSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol sym;

            WinningLineInfo hydraWinLine = new WinningLineInfo();
            hydraWinLine.winningLineType = WinningLineTypes.SCATTER;
            // A payline index of -1 marks this as a line that is not one of the bet paylines.
            hydraWinLine.paylineIndex = -1;
            hydraWinLine.creditsWon = (this.mathModel as MajesticStagHDMathModel).GetBonusScatterPay(iBonusSymbolCount) * GetTotalBetAmount(false);
            hydraWinLine.SetWinningHydraSymbol(pSymbols_Free[(int)SymbolIds.SCATTER]);

            // Loop through reels
            for (int reelPos = (int)Reel1Numbers.ONE; reelPos < (int)Reel5Numbers.FIVE + 1; reelPos++) {
                // Reset 1 becuase we dn't want a row 0
                // Find scatter number
                for (int i = 1; i < rSet.GetNumberOfVisibleRowsForReel(reelPos) + 1; i++) {
                    // Rows start at 1 and run through the visible row count. For example, three
                    // visible rows are scanned as 1, 2, 3.
                    sym = rSet.GetHydraSymbolImage(reelPos, i);
                    if ((sym.IsBonusSymbol())) {
                        hydraWinLine.AddSymbolOfInterest(reelPos, i);
                        bonusSymbols.Add(rSet.GetHydraSymbolImage(reelPos, i));
                    }
                }
            }

            hydraWinLine.SetSymbolsInPayline(bonusSymbols);
            hydraWinLine.winningSymbolCount = bonusSymbols.Size();
            hydraWinLine.text = "Scatter Pays: " + CreditsDisplay(hydraWinLine.creditsWon);
            // The colour is given as 0–255 channel values divided by 255, for example 253/255 ≈
            // 0.992 for red.
            hydraWinLine.payboxColor = new PhantomColor(253.0f / 255.0f, 140.0f / 255.0f, 0 / 255.0f, 1.0f); // Orange

            rSet.AddWinningLine(hydraWinLine);
        }

        #endregion

        #region BlinkSymbol(..)

        /// <summary>
        /// Clears the sprite's queued actions, then blinks it twice: hidden at +250 ms, shown at
        /// +375, hidden at +625, shown at +750. It always ends visible.
        /// </summary>
        private void BlinkSymbol(PhantomSprite sprite, float ftime) {
            sprite.ClearActionsQueue();
            ftime = ftime + 250f;
            sprite.QueueFade(ftime, 1f, 0.0f, 0.0f);
            ftime = ftime + 125f;
            sprite.QueueFade(ftime, 0f, 1f, 0.0f);
            ftime = ftime + 250;
            sprite.QueueFade(ftime, 1f, 0.0f, 0.0f);
            ftime = ftime + 125;
            sprite.QueueFade(ftime, 0f, 1f, 0.0f);
        }
        #endregion

        /// <summary>
        /// Restores every symbol of the current reel set to full fade with an empty action queue,
        /// so no blink is left halfway. It only acts after a blink was started, then clears the
        /// flag.
        /// </summary>
        private void HandleClearWinningLine(SlotEvent e) {
            if (this.bClearWinningLine) {
                HydraReelSet set = pListReelSets.At(GetAppropriateReelSetId());
                HydraReelSetIterator iter = new HydraReelSetIterator(set, false);

                while (iter.GetNext()) {
                    iter.pSymbol.pSprite_Controller.ClearActionsQueue();
                    iter.pSymbol.pSprite_Controller.SetFadeLevel(1);
                }

                this.bClearWinningLine = false;
            }
        }

        #endregion Helper Functions

        #region Misc Classes

        /// <summary>
        /// Counts a text sprite's number from its current value up by a fixed amount over a time
        /// window, and optionally formats each value through a delegate.
        /// </summary>
        private class MajesticStagHDNumberIncrementer {
            public delegate string ValueToStringDelegate(long lValue);

            private readonly PhantomSprite pSprite;

            /// <summary>
            /// The start value, the increment amount as a double, and the absolute start and end
            /// times in milliseconds. They are fixed at construction.
            /// </summary>
            private readonly long iStartNum;
            private readonly double dRange;
            private readonly float fStartTime;
            private readonly float fEndTime;

            private readonly ValueToStringDelegate funcValueToString;

            public MajesticStagHDNumberIncrementer(PhantomSprite pSprite, long iIncrementNum, float fStartTime, float fDuration,
              ValueToStringDelegate funcValueToString = null) {
                this.pSprite = pSprite;
                // The sprite's current text must parse as a whole number, because long.Parse
                // throws a FormatException on anything else.
                iStartNum = long.Parse(this.pSprite.GetText());
                dRange = iIncrementNum;
                this.fStartTime = fStartTime;
                fEndTime = this.fStartTime + fDuration;
                this.funcValueToString = funcValueToString;
            }

            public void Update() {
                double progressRatio = 0.0;
                float currentTime = PhantomUtil.PhantomGetTimeMS();

                // Progress is 0 before the start, the elapsed fraction inside the window and 1
                // after it. For example, with start 100, increment 50 and a window from 1000 to
                // 3000 ms, time 2000 gives 0.5 and shows 125.
                if (currentTime > fEndTime) progressRatio = 1.0;
                else if (currentTime > fStartTime) {
                    progressRatio = (currentTime - fStartTime) / (fEndTime - fStartTime);
                }

                // Rounding the scaled increment keeps the shown value a whole number and lands
                // exactly on start plus increment once progress reaches 1.
                long num = iStartNum + (long)Math.Round(progressRatio * dRange);

                string str = (funcValueToString != null) ? funcValueToString(num) : num.ToString();

                pSprite.SetText(str);
            }

            /// <summary>
            /// Complete only strictly after the end time, so the final Update called in the same
            /// frame has already written the full value.
            /// </summary>
            public bool IsComplete() {
                float currentTime = PhantomUtil.PhantomGetTimeMS();

                if (currentTime > fEndTime)
                    return true;

                return false;
            }
        }

        #endregion Misc Classes

        #endregion
    }
}
