/*
 * Runs the game-specific side of a five-reel slot on top of HydraReelSlotGame. It loads reel and
 * help-highlight coordinates, reacts to each reel landing with anticipation, landing animations
 * and sounds, and draws win amounts and symbol highlights for each shown line. Each landed reel
 * stops the next one after a delay, so reel stopping runs as a chain through
 * HandleReelLandedEvent. Free-game and gig symbol counts over the leftmost reels decide
 * anticipation, the pink bunny sequence set up after the spin, whether skill stop is allowed and
 * which bonus rounds are queued before pay. Per-spin state is reset in ResetSpinBasedVariables,
 * while numberOfRetriggers lasts until a new free-games trigger from the base game.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyDontStopTheParty;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyDontStopTheParty
{
    public partial class PlayboyDontStopThePartySlotGame : HydraReelSlotGame
    {
        #region Overrides
        #region InitOverrides
        /// <summary>
        /// Builds the reel and ice-block rectangles from coord loader ids and fills
        /// pDict_GigIdsToMovingHelpHighlightCoords. It can only run once per object: Dictionary.Add
        /// throws ArgumentException if a gig id key is already present.
        /// </summary>
        protected override void InitCoords()
        {
            base.InitCoords();
            CoordLoader lCoordData = pAssetMap_PB.pCoords;
            // The array length is the length of the first payline shape, used here as the reel
            // count. The five fixed assignments below need at least five entries, or they throw
            // IndexOutOfRangeException.
            pRects_Reels = new PhantomRect[pAssetMap_PB.pPaylines.GetPaylineShapes()[0].Length];
            pRects_Reels[0] = lCoordData.GetRect(3);
            pRects_Reels[1] = lCoordData.GetRect(4);
            pRects_Reels[2] = lCoordData.GetRect(5);
            pRects_Reels[3] = lCoordData.GetRect(6);
            pRects_Reels[4] = lCoordData.GetRect(7);


            // Ice-block rectangles use the same per-reel layout, read from coord ids 380 through
            // 384 in reel order.
            pRects_IceBlockReels = new PhantomRect[pAssetMap_PB.pPaylines.GetPaylineShapes()[0].Length];
            pRects_IceBlockReels[0] = lCoordData.GetRect(380);
            pRects_IceBlockReels[1] = lCoordData.GetRect(381);
            pRects_IceBlockReels[2] = lCoordData.GetRect(382);
            pRects_IceBlockReels[3] = lCoordData.GetRect(383);
            pRects_IceBlockReels[4] = lCoordData.GetRect(384);

            // Stores four coord ids in this fixed order; no rectangle is fetched for them here.
            wildBunnyBaseCoords = new int[4];
            wildBunnyBaseCoords[0] = 15;
            wildBunnyBaseCoords[1] = 14;
            wildBunnyBaseCoords[2] = 12;
            wildBunnyBaseCoords[3] = 13;

            // Each gig id maps to a list of dictionaries, one per highlight table. Each dictionary
            // maps a paycode (either a literal key or a PAYCODE constant) to the coord loader id
            // of the help-page rectangle for that paycode.
            Dictionary<int, int> lEntry;

            // Gig 0 gets two highlight tables, at list indexes 0 and 1 in the order they are
            // added.
            pDict_GigIdsToMovingHelpHighlightCoords.Add(0, new List<Dictionary<int, int>>());

            lEntry = new Dictionary<int, int>();

            // Keys in one table must all differ: if any PAYCODE constant equals 1, 2, 4, 8 or 256,
            // or equals another constant, Add throws ArgumentException.
            lEntry.Add(1, 198);
            lEntry.Add(2, 197);
            lEntry.Add(4, 199);
            lEntry.Add(8, 200);
            lEntry.Add(PAYCODE_FULL_TWO_BAR, 201);
            lEntry.Add(PAYCODE_FULL_ONE_BAR, 202);
            lEntry.Add(PAYCODE_FULL_RED_BUNNY, 203);
            lEntry.Add(PAYCODE_FULL_PURPLE_BUNNY, 204);
            lEntry.Add(256, 205);
            lEntry.Add(PAYCODE_ANY_BUNNY, 206);
            lEntry.Add(PAYCODE_ANY_SYMBOL, 207);

            pDict_GigIdsToMovingHelpHighlightCoords[0].Add(lEntry);

            lEntry = new Dictionary<int, int>();

            lEntry.Add(1, 212);
            lEntry.Add(2, 211);
            lEntry.Add(4, 213);
            lEntry.Add(8, 214);
            lEntry.Add(PAYCODE_FULL_TWO_BAR, 215);
            lEntry.Add(PAYCODE_FULL_ONE_BAR, 216);
            lEntry.Add(PAYCODE_FULL_RED_BUNNY, 217);
            lEntry.Add(PAYCODE_FULL_PURPLE_BUNNY, 218);
            lEntry.Add(256, 219);
            lEntry.Add(PAYCODE_ANY_BUNNY, 220);
            lEntry.Add(PAYCODE_ANY_SYMBOL, 221);

            pDict_GigIdsToMovingHelpHighlightCoords[0].Add(lEntry);

            // Gig 1 has a single table, so only index 0 exists in its list.
            pDict_GigIdsToMovingHelpHighlightCoords.Add(1, new List<Dictionary<int, int>>());

            lEntry = new Dictionary<int, int>();

            lEntry.Add(1, 226);
            lEntry.Add(2, 225);
            lEntry.Add(4, 227);
            lEntry.Add(8, 228);
            lEntry.Add(PAYCODE_FULL_TWO_BAR, 229);
            lEntry.Add(PAYCODE_FULL_ONE_BAR, 230);
            lEntry.Add(PAYCODE_FULL_RED_BUNNY, 231);
            lEntry.Add(PAYCODE_FULL_PURPLE_BUNNY, 232);
            lEntry.Add(256, 233);
            lEntry.Add(PAYCODE_ANY_BUNNY, 234);
            lEntry.Add(PAYCODE_ANY_SYMBOL, 235);

            pDict_GigIdsToMovingHelpHighlightCoords[1].Add(lEntry);

            // Gig 2 gets three list entries: the table built next, a second table, and then the
            // first table again.
            pDict_GigIdsToMovingHelpHighlightCoords.Add(2, new List<Dictionary<int, int>>());

            lEntry = new Dictionary<int, int>();

            lEntry.Add(1, 266);
            lEntry.Add(2, 265);
            lEntry.Add(4, 267);
            lEntry.Add(8, 268);
            lEntry.Add(PAYCODE_FULL_TWO_BAR, 269);
            lEntry.Add(PAYCODE_FULL_ONE_BAR, 270);
            lEntry.Add(PAYCODE_FULL_RED_BUNNY, 271);
            lEntry.Add(PAYCODE_FULL_PURPLE_BUNNY, 272);
            lEntry.Add(256, 273);
            lEntry.Add(PAYCODE_ANY_BUNNY, 274);
            lEntry.Add(PAYCODE_ANY_SYMBOL, 275);

            pDict_GigIdsToMovingHelpHighlightCoords[2].Add(lEntry);

            lEntry = new Dictionary<int, int>();

            lEntry.Add(1, 252);
            lEntry.Add(2, 251);
            lEntry.Add(4, 253);
            lEntry.Add(8, 254);
            lEntry.Add(PAYCODE_FULL_TWO_BAR, 255);
            lEntry.Add(PAYCODE_FULL_ONE_BAR, 256);
            lEntry.Add(PAYCODE_FULL_RED_BUNNY, 257);
            lEntry.Add(PAYCODE_FULL_PURPLE_BUNNY, 258);
            lEntry.Add(256, 259);
            lEntry.Add(PAYCODE_ANY_BUNNY, 260);
            lEntry.Add(PAYCODE_ANY_SYMBOL, 261);

            pDict_GigIdsToMovingHelpHighlightCoords[2].Add(lEntry);

            // This adds the same dictionary object a second time, not a copy. Indexes 0 and 2 of
            // gig 2's list therefore share one table, and a change made through either index is
            // seen through both.
            pDict_GigIdsToMovingHelpHighlightCoords[2].Add(pDict_GigIdsToMovingHelpHighlightCoords[2][0]);

            // Gig 3, like gig 1, has only one table.
            pDict_GigIdsToMovingHelpHighlightCoords.Add(3, new List<Dictionary<int, int>>());

            lEntry = new Dictionary<int, int>();

            lEntry.Add(1, 280);
            lEntry.Add(2, 279);
            lEntry.Add(4, 281);
            lEntry.Add(8, 282);
            lEntry.Add(PAYCODE_FULL_TWO_BAR, 283);
            lEntry.Add(PAYCODE_FULL_ONE_BAR, 284);
            lEntry.Add(PAYCODE_FULL_RED_BUNNY, 285);
            lEntry.Add(PAYCODE_FULL_PURPLE_BUNNY, 286);
            lEntry.Add(256, 287);
            lEntry.Add(PAYCODE_ANY_BUNNY, 288);
            lEntry.Add(PAYCODE_ANY_SYMBOL, 289);

            pDict_GigIdsToMovingHelpHighlightCoords[3].Add(lEntry);
        }

        /// <summary>
        /// Calls the base first, then assigns a game-specific celebration manager. It is built from
        /// the cash display flag, this game's asset map, the shared colored box texture and the
        /// bangup ambience controller. Its threshold, free-spin loop, rollup and snap samples, and
        /// counterloop use are then set on it.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            pSlotCelebrationManager = new PlayboyDontStopThePartyCelebrations(m_bShowAsCash, pAssetMap_PB, assetMap_HydraBase.pTexture_coloredBox, pAmbienceController_BaseBangup);
            pSlotCelebrationManager.SetThreshold(1, 35.0f);

            pSlotCelebrationManager.InitFreeSpinSamples(pAssetMap_PB.pSample_FSMusicLoop, pAssetMap_PB.pSample_FGrollup, pAssetMap_PB.pSample_snap_Fg);
            pSlotCelebrationManager.SetUsesCounterloop( true );
        }

        /// <summary>
        /// Creates the paychart with its payglass drawn inside coord rect 0 and adds one page
        /// sprite per help page, in index order. pAEComps_HelpPages must hold at least
        /// m_iNumberOfPaycharts comps. The base version of this method is not called.
        /// </summary>
        public override void InitPaycharts()
        {
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(pAssetMap_PB.pCoords.GetRect(0));
            for (int i = 0; i < m_iNumberOfPaycharts; ++i)
            {
                PhantomSprite pSprite = new PhantomSprite();
                pSprite.CreateFromAnimatingTileMap(pAssetMap_PB.pAEComps_HelpPages[i]);
                m_pPaychartObject.AddPaychartPageSprite(pSprite);
            }

            m_pPaychartObject.SetPaychartOpenSound(pAssetMap_PB.pSample_Button_Boit);
        }
        #endregion //InitOverrides

        #region EventHandlerOverrides
        /// <summary>
        /// The three paychart navigation handlers skip the base implementation and only play the
        /// button sound.
        /// </summary>
        public override void HandleNextPaychart(SlotEvent pEvent)
        {
            pAssetMap_PB.pSample_Button_Boit.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent pEvent)
        {
            pAssetMap_PB.pSample_Button_Boit.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent pEvent)
        {
            pAssetMap_PB.pSample_Button_Boit.Play();
        }
        #endregion //EventHandlerOverrides

        #region FreespinOverrides
        /// <summary>
        /// After the base reset, reloads wild positions from the math model for the current mode,
        /// free spins or base. It also clears overlays, hides the payline amount, and empties the
        /// Mr World Wild cover sprite maps and the positions queued to change to wild.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            pplWildPositions = ((PlayboyDontStopThePartyMathModel)mathModel).GetWildList(m_bDoingFreeSpins);
            ClearAnimationOverlays(null);
            pSprite_PaylineFont.SetFadeLevel(0.0f);

            pDict_MrWorldWildReelCoverSpritesIn.Clear();
            pDict_MrWorldWildReelCoverSpritesOut.Clear();
            pDict_PositionsToChangeToWild.Clear();


            // Clears every bunny timer completion flag, so none is marked complete at the start.
            for (int i = 0; i < bunnyTimersAlreadyComplete.Length; i++)
            {
                bunnyTimersAlreadyComplete[i] = false;
            }


            // Only bRetrigger is cleared here. numberOfRetriggers is left alone, so the retrigger
            // cap counts across free spins until a base-game trigger resets it.
            bRetrigger = false;
        }
        #endregion //FreespinOverrides

        #region MomentsAndUpdateOverrides
        /// <summary>
        /// Shows the gig moving help page when a gig is paused between free spins and the super gig
        /// big reel is not spinning, or whenever the super gig mini reels spin. Any big win exit
        /// animation is killed at spin start. Big win animation is allowed only when
        /// m_DoingFreeSpins is false.
        /// </summary>
        public override void HandleSpinStarted(SlotEvent pEvent)
        {
            base.HandleSpinStarted(pEvent);

            if ((!bIsSuperGigBigReelSpinning && DoIsGigCurrentlyBeingPlayed() && m_bPauseBetweenFreeSpins) || bAreSuperGigMiniReelsSpinning)
            {
                pSprite_GigMovingHelpPage.SetFadeLevel(1.0f);
            }

            ((PlayboyDontStopThePartyCelebrations)pSlotCelebrationManager).KillBigWinExitAnim();
            SetAllowBigWinAnimation(!m_DoingFreeSpins);
        }

        /// <summary>
        /// Runs as each reel lands. It clears anticipation, may start it on the following reel,
        /// plays gig and free-game landing effects, and then stops the next reel after
        /// lTimeToStopInMS, so each landing triggers the next stop.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);

            int lNextReelId = reelID + 1;
            // Default gap before the next reel stops. It is replaced by fAnticipationReelStopDelay
            // when the next reel is anticipated.
            float lTimeToStopInMS = 200.0f;

            // Anticipation is cleared on every landing, so anticipation started below lasts only
            // until the next reel lands.
            DeactivateAnticipation();

            // lActionTime is shared by both landing effects below and grows by 400 ms each time
            // one is queued. If a reel shows both a gig and a free-game landing, the gig animation
            // starts at now+400 and the free-game animation at now+800.
            float lActionTime = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet pSet = pListReelSets.At(reelSetID);
            // Anticipating the next reel also lengthens its stop delay and plays the base ambience
            // sample.
            if (ShouldAnticipateNextReel(lNextReelId, pSet))
            {
                ActivateAnticipationOnNextReel(lNextReelId, pSet);
                lTimeToStopInMS = fAnticipationReelStopDelay;

                pAmbienceController_BaseGame.FadeInThenFadeOutAmbientSample();
            }

            if (DoShouldPlayGigLandingSound(reelID, pSet))
            {
                DoPlayGigLandingAnimation(reelID, pSet);
                PlayGigLandingSound(reelID);

                // Gig landing sprites are indexed one below the reel id, so reel 1 uses sprite 0.
                // This matches reels 1 to 3, which PlayGigLandingSound handles.
                int nSpriteIndex = reelID - 1;
                // With insta spins on, the landing sound still plays but no animation is queued.
                if (!bInstaSpinsEnabled)
                {
                    // The sprite is centred on the row where symbol image index 12 sits on this
                    // reel. It is shown and started at lActionTime, then set back to fade level 0
                    // 500 ms later.
                    pSprites_GigLandingAnimation[nSpriteIndex].SetMidPosition(pSet.GetSymbolMidPosition(reelID, pSet.GetSymbolRowOnReel(reelID, 12)));
                    lActionTime += 400;
                    pSprites_GigLandingAnimation[nSpriteIndex].QueueFade(lActionTime, 1.0f, 0.0f);
                    pSprites_GigLandingAnimation[nSpriteIndex].QueueStartAnimation(lActionTime);
                    pSprites_GigLandingAnimation[nSpriteIndex].QueueFade(lActionTime + 500, 0.0f, 0.0f);
                }
            }

            // Free-game landings are shown only while fewer than 9 retriggers have happened, the
            // same cap used when queuing retriggers.
            if (ShouldPlayFreeGameLandingSound(reelID, pSet) && numberOfRetriggers < 9)
            {
                // In free spins the FG variant animation is used and no thump sound plays. In the
                // base game the reel's thump plays and the base animation is used.
                PhantomSprite landingAnim = pSprite_BonusFGLandingAnimation;
                if (!m_bDoingFreeSpins)
                {
                    PlayFreeGameLandingSound(reelID);
                    landingAnim = pSprite_BonusLandingAnimation;
                }
                if (!bInstaSpinsEnabled)
                {
                    // Positioned on the row that holds symbol image index 11 on this reel.
                    landingAnim.SetMidPosition(pSet.GetSymbolMidPosition(reelID, pSet.GetSymbolRowOnReel(reelID, 11)));
                    lActionTime += 400;
                    landingAnim.QueueFade(lActionTime, 1.0f, 0.0f);
                    landingAnim.QueueStartAnimation(lActionTime);
                    landingAnim.QueueFade(lActionTime + 500, 0.0f, 0.0f);
                }
            }


            // Reels 0 to 3 each stop their successor. Reel 4 has none, so its landing ends the
            // chain.
            if (reelID < 4)
            {
                pSet.StopReel(lNextReelId, lTimeToStopInMS);
            }

            // pSample_rStops is indexed by reel id and needs one sample per reel.
            pAssetMap_PB.pSample_rStops[reelID].Play();
        }

        /// <summary>
        /// For the line currently shown, draws its win amount and, in the base game or free spins,
        /// its symbol highlights. Gig spins get only the base behaviour.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent pEvent)
        {
            base.HandleShowWinningLine(pEvent);

            // Don't do paytable tally highlighting for gigs.
            if (DoIsGigCurrentlyBeingPlayed())
            {
                return;
            }

            // The event is cast with as, so it must be a SlotEventShowWinningLine or the next line
            // throws NullReferenceException.
            SlotEventShowWinningLine showLineEvent = pEvent as SlotEventShowWinningLine;
            PhantomArrayList<HydraSymbol> lPaylineSymbols;
            WinningLineInfo currentWin = showLineEvent.winningLines.At(showLineEvent.currentShowingIndex);

            float lStartTimeInMS = PhantomUtil.PhantomGetTimeMS();
            // All highlight animations for this line run from now until now plus the longest
            // symbol animation in the payline, so they end together.
            float lEndTimeInMS = lStartTimeInMS + currentWin.GetLongestAnimationInPayline();

            lPaylineSymbols = currentWin.GetSymbolsInPayline();

            if (!bInstaSpinsEnabled)
            {
                // A payline win (index 0 or above) places the amount in the font rect picked by
                // the first value of that payline's shape, read as 1-based: a shape starting with
                // 2 uses paylineFontRects[1]. Index -1 is a win with no payline and is drawn over
                // its first symbol instead.
                if (currentWin.paylineIndex > -1)
                {
                    int[][] paylines = pAssetMap_PB.pPaylines.GetPaylineShapes();
                    int paylineCol = paylines[currentWin.paylineIndex][0];
                    pSprite_PaylineFont.SetDrawWithinWidth(paylineFontRects[paylineCol - 1].w);
                    pSprite_PaylineFont.SetMidPosition(paylineFontRects[paylineCol - 1].Center());
                    // The text is the line's creditsWon formatted as money from pennies.
                    pSprite_PaylineFont.SetText(HydraUtil.GetMoneyStringFromPennies(currentWin.creditsWon, true, m_iBetPerLine >= 100));
                    pSprite_PaylineFont.SetFadeLevel(1.0f);
                }
                else if (currentWin.paylineIndex == -1)
                {
                    pSprite_PaylineFont.SetDrawWithinWidth(lPaylineSymbols.At(0).GetSymbolWidth());
                    pSprite_PaylineFont.SetMidPosition(lPaylineSymbols.At(0).GetMidPosition());
                    pSprite_PaylineFont.SetText(HydraUtil.GetMoneyStringFromPennies(currentWin.creditsWon, true, m_iBetPerLine >= 100));
                    pSprite_PaylineFont.SetFadeLevel(1.0f);
                }
            }

            if (!m_bDoingFreeSpins)
            {
                if (!bInstaSpinsEnabled)
                {
                    // Sprite slots are chosen by the symbol's position i within the winning line,
                    // not by symbol type. Each overlay array therefore needs at least as many
                    // entries as the longest win.
                    for (int i = 0; i < currentWin.winningSymbolCount; i++)
                    {
                        HydraSymbol winningSymbol = lPaylineSymbols.At(i);
                        //Do the highlights around symbols
                        if (pList_SymbolsWithBackgroundAEComp.Contains(winningSymbol.GetIndex()))
                        {
                            // Clearing the queue and resetting to tile 0 restarts the highlight
                            // from its first tile, even if the slot still had actions queued from
                            // the previous line.
                            pSprites_SymbolAttachBackground[i].ClearActionsQueue();
                            pSprites_SymbolAttachBackground[i].SetCurrentTile(0);
                            pSprites_SymbolAttachBackground[i].SetMidPosition(winningSymbol.GetMidPosition());
                            pSprites_SymbolAttachBackground[i].QueueFade(lStartTimeInMS, 0.0f, 1.0f, 0.0f);
                            pSprites_SymbolAttachBackground[i].QueueStartAnimation(lStartTimeInMS);
                            pSprites_SymbolAttachBackground[i].QueueFade(lEndTimeInMS, 1.0f, 0.0f, 0.0f);
                            pSprites_SymbolAttachBackground[i].QueueStopAnimation(lEndTimeInMS);
                        }
                        // A symbol index with an overlay must also have a particle list at the
                        // same key in pDict_SymbolAnimationParticles, or that lookup throws
                        // KeyNotFoundException. The particles start at line start, then stop and
                        // are killed at line end.
                        if (pDict_SymbolAnimationOverlays.ContainsKey(winningSymbol.GetIndex()))
                        {
                            pDict_SymbolAnimationOverlays[winningSymbol.GetIndex()][i].SetMidPosition(winningSymbol.GetMidPosition());
                            pDict_SymbolAnimationOverlays[winningSymbol.GetIndex()][i].QueueFade(lStartTimeInMS, 0.0f, 1.0f, 0.0f);
                            pDict_SymbolAnimationOverlays[winningSymbol.GetIndex()][i].QueueStartAnimation(lStartTimeInMS);
                            pDict_SymbolAnimationOverlays[winningSymbol.GetIndex()][i].QueueFade(lEndTimeInMS, 1.0f, 0.0f, 0.0f);
                            foreach (PhantomSprite pParticle in pDict_SymbolAnimationParticles[winningSymbol.GetIndex()][i])
                            {
                                pParticle.QueueStartAnimation(lStartTimeInMS);
                                pParticle.QueueStopAnimation(lEndTimeInMS);
                                pParticle.QueueKillParticles(lEndTimeInMS);
                            }
                        }
                    }
                }
            }
            else if (m_bDoingFreeSpins && !bInstaSpinsEnabled)
            {
                // In free spins, each winning position gets a win box colored from
                // winBoxColors[fgBackgroundColorSelector]. The second loop continues from where
                // the first stopped and hides the remaining boxes: with 3 winning symbols on 5
                // reels, boxes 0 to 2 show and 3 to 4 hide.
                int i;
                for (i = 0; i < currentWin.winningSymbolCount; ++i)
                {
                    HydraSymbol winningSymbol = lPaylineSymbols.At(i);

                    pSprites_FGWinBoxesOverlays[i].SetMidPosition(winningSymbol.GetMidPosition());
                    pSprites_FGWinBoxesOverlays[i].SetColor(winBoxColors[fgBackgroundColorSelector]);
                    pSprites_FGWinBoxesOverlays[i].SetFadeLevel(1.0f);
                }
                for (; i < nNumberOfReels; ++i)
                {
                    pSprites_FGWinBoxesOverlays[i].SetFadeLevel(0.0f);
                }

            }
        }

        protected override void EndPaylineCycling()
        {
            // Once line cycling ends, hides the payline amount. If the super gig mini reels are
            // spinning, it also clears, hides and stops their pay-cycle outline.
            base.EndPaylineCycling();

            if (bAreSuperGigMiniReelsSpinning)
            {
                pSprite_SuperGigMiniReelPayCycleOutline.ClearActionsQueue();
                pSprite_SuperGigMiniReelPayCycleOutline.SetFadeLevel(0.0f);
                pSprite_SuperGigMiniReelPayCycleOutline.StopAnimation();
            }

            pSprite_PaylineFont.SetFadeLevel(0.0f);
        }

        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // Plays the base-game ambience on top of the storyboard music only outside free spins.
            base.StartStoryboardMusic(fFadeInTime);

            if (!m_bDoingFreeSpins)
                pAmbienceController_BaseGame.FadeInThenFadeOutAmbientSample();
        }

        public override PhantomSample GetIntroMusic()
        {
            // The intro music is this game's own sample from the asset map.
            return pAssetMap_PB.pSample_PBSlotIntro;
        }

        //Non Bonus Stuff
        public override void UpdateGameObjects()
        {
            // After the base update, calls Update on each game-specific sprite, timer, ambience
            // controller and overlay collection, and on the gig tally accumulator.
            base.UpdateGameObjects();
            pSprite_FGReelCover.Update();


            pSixGigMoverList.Update();

            tallyScreenEnter.Update();
            tallyParticle.Update();
            tallyFontSprite.Update();

            pSprite_FG_ExplodingWildsMiss.Update();
            pSprite_FG_ExplodingWildsHit.Update();

            pSprite_BonusTimer.Update();
            pSprite_ShowBaseReelsTimer.Update();
            pSprite_AmbientAliveTimer.Update();
            dummyTimerSprite.Update();
            pSprite_Timer.Update();
            pSprite_FGReelShowTimer.Update();
            foreach (PhantomSprite wildTimer in pSprites_WildBunnyTimers)
            {
                wildTimer.Update();
            }
            pSprite_ExplodingWildTimer.Update();
            pInfotext_BaseTextures.Update();

            pSprite_BonusLandingAnimation.Update();
            pSprite_BonusFGLandingAnimation.Update();
            foreach (PhantomSprite pSprite in pSprites_GigLandingAnimation)
            {
                pSprite.Update();
            }


            pSprite_Anticipation.Update();

            pSprite_PinkBunnyDrop.Update();
            pSprite_PinkBunnyEnter.Update();
            pSprite_Sounds.Update();
            pAmbienceController_BaseGame.Update();
            pAmbienceController_BaseBangup.Update();

            pSprite_Retrigger.Update();
            pSprite_RetriggerParticle.Update();
            dummySoundSprite.Update();

            foreach (int i in pDict_SymbolAnimationOverlays.Keys)
            {
                foreach (PhantomSprite pSprite in pDict_SymbolAnimationOverlays[i])
                {
                    pSprite.Update();
                }
            }
            foreach (PhantomSprite pSprite in pSprites_SymbolAttachBackground)
            {
                pSprite.Update();
            }

            //FGSTuff
            foreach (PhantomSprite pSprite in pSprites_FGWinBoxesOverlays)
            {
                pSprite.Update();
            }

            foreach (PhantomSprite pSprite in pSprites_SymbolAttachBackground)
            {
                pSprite.Update();
            }

            pSprite_PaylineFont.Update();


            pSprite_WorldWild_Walk.Update();

            foreach (PhantomSprite pSprite in pSprites_WalkingWildSprites)
            {
                pSprite.Update();
            }


            // The Mr World Wild cover maps are emptied in ResetSpinBasedVariables, so only covers
            // added since then are updated here.
            foreach (int i in pDict_MrWorldWildReelCoverSpritesIn.Keys)
            {
                pDict_MrWorldWildReelCoverSpritesIn[i].Update();
            }

            foreach (int i in pDict_MrWorldWildReelCoverSpritesOut.Keys)
            {
                pDict_MrWorldWildReelCoverSpritesOut[i].Update();
            }

            foreach (PhantomSprite pSprite in pSprites_IceBlast)
            {
                pSprite.Update();
            }


            DoUpdateGigSprites();
            // The gig tally accumulator is updated with penny denomination, the cash display flag
            // and the current bet per line.
            pAccum_GigTally.Update(SlotMachineDenominations.PENNY, m_bShowAsCash, m_iBetPerLine);
        }
        #endregion //MomentsAndUpdateOverrides
        #endregion //Overrides

        #region HelperMethods
        /// <summary>
        /// Counts free-game symbols across every visible row (rows start at 1) of reels 0 through
        /// nLastReelIdToCheck, as one total without checking each reel. The total is returned only
        /// at reel 0 when nonzero, at reel 2 when exactly 2 and at reel 4 when exactly 3; anything
        /// else yields 0. For example, one symbol on reel 0 and one on reel 2 gives 2 at reel 2,
        /// while four symbols by reel 4 gives 0.
        /// </summary>
        private int GetNumberOfConsecutiveFGSymbolsOnReelset(HydraReelSet pSet, int nLastReelIdToCheck)
        {
            int nSymbolCount = 0;

            int nStartingReelId = 0;
            for (int lReelId = nStartingReelId; lReelId <= nLastReelIdToCheck; ++lReelId)
            {
                for (int lRowId = 1; lRowId <= pSet.GetNumberOfVisibleRowsForReel(lReelId); ++lRowId)
                {
                    if (IsSymbolAFreeGameSymbol(pSet.GetSymbolImageIndex(lReelId, lRowId)))
                    {
                        nSymbolCount += 1;
                    }
                }
            }

            // If we're doing the first reel, then any FG symbols count.
            if (nLastReelIdToCheck == 0 && nSymbolCount != 0)
            {
                return nSymbolCount;
            }

            // If we're doing the third reel, then two symbols count.
            if (nLastReelIdToCheck == 2 && nSymbolCount == 2)
            {
                return nSymbolCount;
            }

            // If doing the fifth reel, then three symbols count.
            if (nLastReelIdToCheck == 4 && nSymbolCount == 3)
            {
                return nSymbolCount;
            }

            return 0; // No triggers.
        }

        private bool IsSymbolAFreeGameSymbol(int nSymbolId)
        {
            // Symbol image indexes 11 and 14 both count as free-game symbols.
            return (nSymbolId == 11 || nSymbolId == 14);
        }

        private bool ShouldPinkBunnyPrecogAppear(HydraReelSet pSet)
        {
            // Precog needs more than one gig symbol over reels 0 to 3, and launching needs more
            // than two, so every launch case is also a precog case.
            return (DoGetNumberOfConsecutiveGigSymbolsOnReelset(pSet, 3) > 1);
        }

        private bool ShouldPinkBunnyLaunchAtReelset(HydraReelSet pSet)
        {
            return (DoGetNumberOfConsecutiveGigSymbolsOnReelset(pSet, 3) > 2);
        }

        private float StartPinkBunnyEnterAnimation(float _fStartTime)
        {
            // Makes the enter animation play forward by flipping it back at once if it is
            // reversed, and queues its start unless insta spins are on. It returns the animation
            // duration in both cases, so callers can schedule what follows.
            if (pSprite_PinkBunnyEnter.IsAnimationPlaybackFlipped())
            {
                pSprite_PinkBunnyEnter.FlipAnimationPlayback();
            }
            if (!bInstaSpinsEnabled)
                pSprite_PinkBunnyEnter.QueueStartAnimation(_fStartTime);

            return pSprite_PinkBunnyEnter.GetAnimatingTileMap().GetAnimationDuration();
        }

        private void StartPinkBunnyReturnAnimation(float _fStartTime)
        {
            // Plays the enter animation in reverse. The flip is queued at the start time rather
            // than applied now, so it takes effect together with the queued start.
            if (!pSprite_PinkBunnyEnter.IsAnimationPlaybackFlipped())
            {
                pSprite_PinkBunnyEnter.QueueFlipAnimationPlayback(_fStartTime);
            }
            if (!bInstaSpinsEnabled)
                pSprite_PinkBunnyEnter.QueueStartAnimation(_fStartTime);
        }

        private void StartPinkBunnyLaunchAnimation(float _fStartTime)
        {
            // Queues the drop animation and its sound. The sound plays 35000 divided by the tile
            // map frame rate after the start, for example about 1166.7 ms at a rate of 30. With
            // insta spins nothing is queued and fPinkBunnyDropStartTime keeps its old value.
            if (!bInstaSpinsEnabled)
            {
                pSprite_PinkBunnyDrop.QueueStartAnimation(_fStartTime);
                float tileChangeTime = _fStartTime + 35000.0f / pSprite_PinkBunnyDrop.GetAnimatingTileMap().GetFrameRate();
                pSprite_PinkBunnyDrop.QueuePlaySound(tileChangeTime, pAssetMap_PB.pSample_Playboy_Symbol_Drop);
                fPinkBunnyDropStartTime = _fStartTime;
            }
        }

        private void ActivatePrecogBunnyLaunch(float _fStartTime)
        {
            // The launch begins once the enter animation has finished, because its duration is
            // added to the start time.
            _fStartTime += StartPinkBunnyEnterAnimation(_fStartTime);
            StartPinkBunnyLaunchAnimation(_fStartTime);
        }

        private void ActivatePrecogBunnyBackAndForth(float _fStartTime)
        {
            _fStartTime += StartPinkBunnyEnterAnimation(_fStartTime);
            StartPinkBunnyReturnAnimation(_fStartTime);
            // The back-and-forth path sets fPinkBunnyDropStartTime to -1, whereas a launch records
            // its start time there.
            fPinkBunnyDropStartTime = -1.0f;
        }

        private bool ShouldAnticipateNextReel(int nNextReelId, HydraReelSet pSet)
        {
            bool bShouldAnticipate = false;

            // Gig anticipation is checked first; free-game anticipation is checked only when gig
            // anticipation is false.
            bShouldAnticipate = ShouldAnticipateGigFeature(nNextReelId, pSet);
            if (!bShouldAnticipate)
            {
                bShouldAnticipate = ShouldAnticipateFreeGames(nNextReelId, pSet);
            }

            return bShouldAnticipate;
        }

        private bool ShouldAnticipateGigFeature(int nNextReelId, HydraReelSet pSet)
        {
            // Gig anticipation targets only the second-from-last reel (reel 3 of 5) and needs more
            // than one gig symbol over reels 0 to 3.
            return (DoGetNumberOfConsecutiveGigSymbolsOnReelset(pSet, 3) > 1 && nNextReelId == pSet.GetNumberOfReels() - 2);
        }

        private bool ShouldAnticipateFreeGames(int nNextReelId, HydraReelSet pSet)
        {
            bool bShouldAnticipate = false;

            // Free-game anticipation targets only the last reel and never applies in free spins.
            // It needs the reel 2 count to be above 1; since that count is 0 unless exactly 2, it
            // fires when reels 0 to 2 hold exactly two free-game symbols.
            if (nNextReelId == (pSet.GetNumberOfReels() - 1) && !m_bDoingFreeSpins)
            {
                bShouldAnticipate = GetNumberOfConsecutiveFGSymbolsOnReelset(pSet, 2) > 1;
            }
            return bShouldAnticipate;
        }

        private bool ShouldPlayFreeGameLandingSound(int nCurrentReelId, HydraReelSet pSet)
        {
            // Only reels 0, 2 and 4 can play a free-game landing, and only when the running total
            // matches that reel's required count.
            if (nCurrentReelId != 0 && nCurrentReelId != 2 && nCurrentReelId != 4)
                return false;

            int nFGSymbols = GetNumberOfConsecutiveFGSymbolsOnReelset(pSet, nCurrentReelId);

            return (nFGSymbols > 0);
        }

        private void PlayFreeGameLandingSound(int nCurrentReelId)
        {
            // Each qualifying reel has its own thump sample; any other id plays nothing.
            switch (nCurrentReelId)
            {
                case 0:
                    pAssetMap_PB.pSample_thump1.Play();
                    break;
                case 2:
                    pAssetMap_PB.pSample_thump3.Play();
                    break;
                case 4:
                    pAssetMap_PB.pSample_thump5.Play();
                    break;
                default:
                    break;
            }
        }

        private void PlayGigLandingSound(int nCurrentReelId)
        {
            // Gig landing samples 0 to 2 map to reels 1 to 3; any other reel plays nothing.
            switch (nCurrentReelId)
            {
                case 1:
                    pAssetMap_PB.pSamples_GigLanding[0].Play();
                    break;
                case 2:
                    pAssetMap_PB.pSamples_GigLanding[1].Play();
                    break;
                case 3:
                    pAssetMap_PB.pSamples_GigLanding[2].Play();
                    break;
                default:
                    break;
            }
        }

        private void ActivateAnticipationOnNextReel(int nNextReelId, HydraReelSet pSet)
        {
            // Centres the anticipation sprite on the next reel's clip rect, moved by a small fixed
            // amount on y. It then starts the animation (unless insta spins are on) and the
            // wind-up sound.
            PhantomPoint ptMidPosition = pSet.GetClipRectForReel(nNextReelId).Center();
            ptMidPosition.y -= 0.010850694f;
            pSprite_Anticipation.SetMidPosition(ptMidPosition);
            StartAnticipationAnimation();
            StartAnticipationSound();
        }

        private void DeactivateAnticipation()
        {
            StopAnticipationAnimation();
            StopAnticipationSound();
        }

        private void StartAnticipationAnimation()
        {
            if (!bInstaSpinsEnabled)
                pSprite_Anticipation.StartAnimation();
        }

        private void StopAnticipationAnimation()
        {
            pSprite_Anticipation.StopAnimation();
        }

        private void StartAnticipationSound()
        {
            pAssetMap_PB.pSample_wind_up_r3.Play();
        }

        private void StopAnticipationSound()
        {
            pAssetMap_PB.pSample_wind_up_r3.Stop();
        }

        private void StopPinkBunnyFlyby()
        {
            // Uses reel set 1 in free spins and 0 otherwise. When the precog condition holds, it
            // clears queued actions on both pink bunny sprites, stops their animations and queues
            // the drop sound to stop now.
            int nReelSetId = (m_bDoingFreeSpins) ? 1 : 0;
            HydraReelSet pSet = pListReelSets.At(nReelSetId);
            float lActionTime = PhantomUtil.PhantomGetTimeMS();

            if (ShouldPinkBunnyPrecogAppear(pSet))
            {
                pSprite_PinkBunnyEnter.ClearActionsQueue();
                pSprite_PinkBunnyEnter.StopAnimation();
                pSprite_PinkBunnyDrop.ClearActionsQueue();
                pSprite_PinkBunnyDrop.StopAnimation();
                pSprite_PinkBunnyDrop.QueueStopSound(lActionTime, pAssetMap_PB.pSample_Playboy_Symbol_Drop);
            }
        }

        /// <summary>
        /// This function will decide which gig we're running.
        /// </summary>
        private int DoSetupGigSpins()
        {
            // This if/else statement is cheating related.
            int nGigCountId = (nCheatGigId == -1 ? ((PlayboyDontStopThePartyMathModel)mathModel).SetupGigSpins() : ((PlayboyDontStopThePartyMathModel)mathModel).TriggerSpecificGigWithMultipliers(nCheatGigId, pList_CheatMultipliers));
            // The override gig id is cleared after one use and the other gig cheat settings are
            // reset, so the next gig goes back to the math model's own choice.
            nCheatGigId = -1;
            DoResetAllGigCheats();

            return nGigCountId;
        }

        /// <summary>
        /// This function will set up our multipliers depending on which gig is happening.
        /// </summary>
        private int[] DoGetGigMultipliers(int nGigCountId)
        {
            // Make some room for our multiplier values.
            int[] arrGigMultipliers = new int[pDict_GigIdsToGigSetCount[nGigCountId]];

            // Small Gig logic.
            if (arrGigMultipliers.Length == 1)
            {
                arrGigMultipliers[0] = 2; // Small gigs (1 reelset) always get 2x.
            }
            // Gig logic.
            else
            {
                // Larger gigs draw one multiplier per reel set from the math model, in order: a
                // gig with 3 sets makes three GetNextMultiplierForGigSpin calls. The set count
                // comes from pDict_GigIdsToGigSetCount, which must hold nGigCountId. A count of 0
                // gives an empty array.
                PlayboyDontStopThePartyMathModel pModel = (PlayboyDontStopThePartyMathModel)mathModel;
                for (int i = 0; i < arrGigMultipliers.Length; ++i)
                {
                    arrGigMultipliers[i] = pModel.GetNextMultiplierForGigSpin();
                }
            }
            return arrGigMultipliers;
        }

        public override void SetupPostSpinVariables()
        {
            // After the base setup, picks the pink bunny sequence from the active reel set,
            // starting fPinkBunnyStartDelay after now. Exactly two gig symbols through reel 3 play
            // the back-and-forth, and three or more launch the bunny. When a wild bunny or Mr
            // World Wild action is due, only the enter animation is queued.
            base.SetupPostSpinVariables();

            int nReelSetId = (m_bDoingFreeSpins) ? 1 : 0;
            HydraReelSet pSet = pListReelSets.At(nReelSetId);
            float lActionTime = PhantomUtil.PhantomGetTimeMS();

            if (ShouldPinkBunnyPrecogAppear(pSet))
            {
                float fStartTime = lActionTime + fPinkBunnyStartDelay;

                if (ShouldPinkBunnyLaunchAtReelset(pSet))
                {
                    if (ShouldPerformWildBunnyAction() || ShouldPerformMrWorldWildAction())
                    {
                        StartPinkBunnyEnterAnimation(fStartTime);
                    }
                    else
                    {
                        ActivatePrecogBunnyLaunch(fStartTime);
                    }
                }
                else
                {
                    ActivatePrecogBunnyBackAndForth(fStartTime);
                }
            }
        }

        public override void DoSkillStop()
        {
            // During a gig, one call skill-stops only the first reel set that is active and allows
            // it, then returns. Outside gigs, the base skill stop runs unless the precog condition
            // holds.
            if (DoIsGigCurrentlyBeingPlayed())
            {
                HydraReelSet pSet = null;
                if (OkayToDoSkillStop())
                {
                    for (int i = 0; i < pListReelSets.Size(); i++)
                    {
                        pSet = pListReelSets.At(i);

                        if (pSet != null && (pSet.GetIsActive()) && (pSet.OkayToDoSkillStop()))
                        {
                            m_bDoingSkillStop = true;
                            pSet.DoSkillStop(m_fSkillStopDelay);
                            return;
                        }
                    }

                }
            }
            else
            {
                int nReelSetId = (m_bDoingFreeSpins) ? 1 : 0;
                HydraReelSet pSet = pListReelSets.At(nReelSetId);
                // Only execute a skillstop when we aren't doing the precog effect. It messes it up.
                if (!ShouldPinkBunnyPrecogAppear(pSet))
                {
                    base.DoSkillStop();
                }
            }
        }

        private void SetReelsetEnabled(HydraReelSet pSet, bool bEnabled)
        {
            // Active, visible and line-info broadcasting are switched together, so one flag sets
            // all three.
            pSet.SetIsActive(bEnabled);
            pSet.SetIsVisible(bEnabled);
            pSet.SetDoBroadcastLineInfo(bEnabled);
        }
        #endregion //HelperMethods

        #region BonusOverrides
        public override void CalibrateNormalSpins()
        {
            // Returns to the base layout: reel set 0 on, reel set 1 off, gig overlay hidden and
            // base info textures on. Every current gig reel set is then fully deactivated.
            base.CalibrateNormalSpins();

            HydraReelSet pBaseSet = pListReelSets.At(0);
            HydraReelSet pGigSet = pListReelSets.At(1);


            ShowFeatureReelFrameComponents(true, 0, false);

            pSprite_GigBackgroundReelsetOverlay.SetFadeLevel(0.0f);

            SetReelsetEnabled(pBaseSet, true);
            SetReelsetEnabled(pGigSet, false);

            pInfotext_BaseTextures.SetEnabled(true);
            DoFullyDeactivateCurrentGigReelsets();
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // After the base bonuses, queues rounds in this order. Outside gigs, a wild bunny
            // round or, failing that, a Mr World Wild round, then a gig round when three or more
            // gig symbols sit over reels 0 to 3. During gigs, the fade multiplier (unless the mini
            // reels spin) and the tally if the last gig spin paid, or the super gig evaluator.
            // Free games or a retrigger come last.
            base.AddPrePayBonusRoundsToQueue(theQueue);

            if (!DoIsGigCurrentlyBeingPlayed())
            {
                if (ShouldPerformWildBunnyAction())
                {
                    // The wild bunny branch plays the ambience only in the base game, while the Mr
                    // World Wild branch plays it in both modes.
                    if (!m_bDoingFreeSpins)
                        pAmbienceController_BaseGame.FadeInThenFadeOutAmbientSample();
                    AddWildBunnyBonustoQueue(theQueue);
                }
                else if (ShouldPerformMrWorldWildAction())
                {
                    pAmbienceController_BaseGame.FadeInThenFadeOutAmbientSample();
                    AddMrWorldWildBonusToQueue(theQueue);
                }

                int nReelSetId = (m_bDoingFreeSpins) ? 1 : 0;
                HydraReelSet pSet = pListReelSets.At(nReelSetId);
                if (DoGetNumberOfConsecutiveGigSymbolsOnReelset(pSet, 3) > 2)
                {
                    DoAddGigBonusToQueue(theQueue);
                }
            }
            else if (!bIsSuperGigBigReelSpinning)
            {
                if (!bAreSuperGigMiniReelsSpinning)
                {
                    DoAddGigReelsetFadeMultiplierBonusToQueue(theQueue);
                }
                if (DoDidMostRecentGigSpinPay())
                {
                    DoAddGigReelsetTallyBonusToQueue(theQueue);
                }
            }
            else if (bIsSuperGigBigReelSpinning)
            {
                DoAddSuperGigPaylineEvaluatorBonusToQueue(theQueue);
            }

            // A base-game trigger on reel set 0 resets the retrigger count and queues the
            // transition before free games. In free spins outside gigs, a trigger on set 1 adds a
            // retrigger while the count is below 9: counts 0 to 8 pass and 9 stops, so at most 9
            // retriggers occur.
            if (FreeGamesBonusTriggered(0) && !m_bDoingFreeSpins)
            {
                numberOfRetriggers = 0;
                AddTransInBonusToQueue(theQueue);
                AddFreeGamesBonustoQueue(theQueue);
            }
            else if (!DoIsGigCurrentlyBeingPlayed() && m_bDoingFreeSpins && FreeGamesBonusTriggered(1) && numberOfRetriggers < 9)
            {
                numberOfRetriggers++;
                bRetrigger = true;
                AddRetriggerBonustoQueue(theQueue);
            }
        }
        public override void SetScatterPayout()
        {
            // Sets the scatter payout on reel set 0, passing bet per line for both bet arguments.
            // This happens only in the base game; in free spins nothing is set.
            if (!m_bDoingFreeSpins)
                pListReelSets.At(0).SetScatterPayout(m_iBetPerLine, m_iBetPerLine, m_bDoingFreeSpins);
        }
        public void SetFreeSpinWinScatterOffset()
        {

            // Recomputes iFreeSpinWinOffset from zero as the sum of creditsWon over the dummy
            // paylines of every active reel set. For example, two active sets with dummy wins of
            // 50 and 20 give 70. With no active set it stays 0.
            iFreeSpinWinOffset = 0;

            int i, j;
            PhantomArrayList<WinningLineInfo> pWinnings = new PhantomArrayList<WinningLineInfo>();

            for (i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets.At(i).GetIsActive())
                {
                    pWinnings = pListReelSets.At(i).GetDummyPaylines(m_iBetPerLine, m_iBetPerLine, m_bDoingFreeSpins);

                    for (j = 0; j < pWinnings.Size(); j++)
                    {
                        iFreeSpinWinOffset += pWinnings.At(j).creditsWon;
                    }
                }
            }
        }
        #endregion
    }
}
