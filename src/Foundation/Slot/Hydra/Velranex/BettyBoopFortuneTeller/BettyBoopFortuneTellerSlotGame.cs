/*
 * Runs the slot game's bonus sequences: the get-ready screen before free spins, the wild reels
 * that move during free spins, the crystal ball step that adds free games or raises a multiplier,
 * and the win tally with the transition back to the base game. It also holds the per-frame update
 * and the symbol overlay drawing for these sequences. Each bonus has an Init method that picks a
 * starting substate and an Update method that forwards to the active substate. Each substate has
 * Enter, Update and Exit methods: Enter queues timed sprite and sound actions and then a dummy
 * action on pSprite_BonusTimer at the end time. Update moves on when that timer's actions are
 * complete, and timers only advance while UpdateGameObjects runs every frame. When
 * bInstaSpinsEnabled is set, most queued visuals are skipped, and covered reel ids and the saved
 * original symbols carry over from one free spin to the next.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BettyBoopFortuneTeller
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using DeviceModuleIntegration;
	using GameSettings;
    using SlotEffects;
	using UnityEngine;
    using RENNOTIA.Foundation.Slot.Shared.BettyBoopCarnival;

    public partial class BettyBoopFortuneTellerSlotGame : HydraReelSlotGame
    {	// Begin class BettyBoopFortuneTellerSlotGame
        #region Bonus Functions

        /// <summary>
        /// Sets up the get-ready screen and always moves to substate 623. With Healing Crystals the
        /// click wait is bypassed and the game reaches 624 on its own, either after a timer or,
        /// with insta spins, right away. Otherwise the looping get-ready sound is queued and the
        /// wait-to-click substate ends the screen.
        /// </summary>
        void InitGetReadyForBonus()
        {
            float currentTimeMS = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                // Layer 9 of the get-ready animation shows the UChoose panel for the winning wheel
                // selection, found through pDict_FortuneWheelWinningSelectionToUChoosePanelId.
                // Both dictionary lookups throw if the selection has no entry.
                pSprite_GetReadyFor.GetAEComp().ReplaceLayerWithPhantomSprite(9, pSprites_UChooseSelections[pDict_FortuneWheelWinningSelectionToUChoosePanelId[nFortuneWheelWinningSelection]]);
                if (pDict_UChooseBonusGameIdToColor.ContainsKey(nFortuneWheelWinningSelection))
                {
                    pSprite_GetReadyFor.GetAEComp().GetLayer(8).SetColorForLayer(GetTileColor(nFortuneWheelWinningSelection));
                }
                // Start and end frame 0 hold the animation on its first frame for the intro. The
                // transition-out substate later plays frames 1 to 44.
                pSprite_GetReadyFor.GetAEComp().SetStartFrame(0);
                pSprite_GetReadyFor.GetAEComp().SetEndFrame(0);
                pSprite_GetReadyFor.QueueFade(currentTimeMS, 0f, 1f, 0f);
                pSprite_GetReadyFor.QueueStartAnimation(currentTimeMS);
            }
            // HC has no get ready for wait to click screen
            if (isHealingCrystals)
            {
                // Layers 1 to 4 are hidden for Healing Crystals, and only this variant's layers
                // stay visible.
                pSprite_GetReadyFor.GetAEComp().GetLayer(1).SetDisabled(true);
                pSprite_GetReadyFor.GetAEComp().GetLayer(2).SetDisabled(true);
                pSprite_GetReadyFor.GetAEComp().GetLayer(3).SetDisabled(true);
                pSprite_GetReadyFor.GetAEComp().GetLayer(4).SetDisabled(true);

                pSprite_Sounds.QueueFadeInSound(currentTimeMS + 1000f, 100f, pAssetMap.pSample_GRF_OnePiece, false, 100);
                // The timer starts now, but the sound starts 1000 ms later. With a 6000 ms sample,
                // the timer runs 4250 ms and switches to 624 while the sound, playing from 1000 to
                // 7000 ms, is still going.
                float actionDuration = pAssetMap.pSample_GRF_OnePiece.GetSampleLength() - 1750f;
                SwitchToSubstate(623);
                if (!bInstaSpinsEnabled)
                {
                    HydraTime.StartTimer(actionDuration, false, -1, SwitchSubstateForHealingCrystals);
                }
                else
                {
                    SwitchSubstateForHealingCrystals();
                }
            }
            else
            {
                // Poorly-named sprites. These are multiplier "clouds" appearing from behind, filling the negative space up.
                pSprite_UChooseLeftChosen.QueueFade(currentTimeMS, 1f, 0f, 0f);
                pSprite_UChooseLeftChosen.QueueStopAnimation(currentTimeMS);
                pSprite_UChooseRightChosen.QueueFade(currentTimeMS, 1f, 0f, 0f);
                pSprite_UChooseRightChosen.QueueStopAnimation(currentTimeMS);

                // The final true makes this a looping sound. It keeps playing until
                // UpdateGetReadyForWaitToClickSubstate stops it on the click.
                pSprite_Sounds.QueueFadeInSound(currentTimeMS + 1000f, 100f, pAssetMap.pSample_GRF_Loop, true, 100);
                SwitchToSubstate(623);
            }

        } // InitGetReadyForBonus()

        /// <summary>
        /// Timer callback used only on the Healing Crystals path. It moves straight to 624 because
        /// that variant has no click to wait for.
        /// </summary>
        void SwitchSubstateForHealingCrystals()
        {
            SwitchToSubstate(624);
        }

        void GetReadyForButtonClicked(ButtonEvent e)
        {

        } // GetReadyForButtonClicked()

        /// <summary>
        /// Forwards to UpdateMyBonuses, which runs the update of whichever get-ready substate is
        /// active.
        /// </summary>
        void UpdateGetReadyForBonus()
        {
            UpdateMyBonuses();
        } // UpdateGetReadyForBonus()

        /// <summary>
        /// Shows the Betty animation that fits the bonus and enables the get-ready buttons. The
        /// crystal ball free games bonus uses the CBFG Betty and its info textures, and other
        /// bonuses use the swaying Betty. Nothing happens here for Healing Crystals, whose flow
        /// skips this wait.
        /// </summary>
        void EnterGetReadyForWaitToClickSubstate(float startTime)
        {
            if (!isHealingCrystals)
            {
                StopBettyIdleAnimation(startTime);
                if (GetIsBonusIdCrystalBallFreeGames(GetBonusId()))
                {
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_BettyCBFG.QueueFade(startTime, 0f, 1f, 0f);
                        pSprite_BettyCBFG.QueueStartAnimation(startTime);
                        pSprite_CBFGMultiplierAndAdditionalFreeGamesText.SetFadeLevel(1f);
                        // Only one texture is shown. The games-played texture is used for the
                        // additional-free-games kind, and the multiplier-level texture for the
                        // advancing-multiplier kind.
                        if (GetIsAdditionalFreeGameBonus())
                        {
                            pSprite_CBFGGamesPlayedTexture.SetFadeLevel(1f);
                        }
                        else
                        {
                            pSprite_CBFGMultiplierLevelTexture.SetFadeLevel(1f);
                        }
                    }
                }
                else
                {
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_BettySwaying.QueueFade(startTime, 0f, 1f, 0f);
                        pSprite_BettySwaying.QueueStartAnimation(startTime);
                    }
                }

                // The buttons are enabled even with insta spins, because only the sprites above
                // depend on bInstaSpinsEnabled.
                foreach (HydraPhantomButton button in pList_GetReadyForButton)
                {
                    button.SetEnabled(true);
                }
            }
        }

        /// <summary>
        /// Ends the wait on a mouse-button release, or at once with insta spins. With Healing
        /// Crystals nothing happens here even on a click.
        /// </summary>
        void UpdateGetReadyForWaitToClickSubstate()
        {
            if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
            {
                if (!isHealingCrystals)
                {
                    float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
                    // The sound queue is cleared, then the loop is stopped and the outro is
                    // played, all at the same time.
                    pSprite_Sounds.ClearActionsQueue();
                    pSprite_Sounds.QueueStopSound(currentTimeMS, pAssetMap.pSample_GRF_Loop);
                    pSprite_Sounds.QueuePlaySound(currentTimeMS, pAssetMap.pSample_GRF_Outro);

                    // The buttons are disabled before leaving so that further clicks do nothing
                    // during the transition out.
                    foreach (HydraPhantomButton button in pList_GetReadyForButton)
                    {
                        button.SetEnabled(false);
                    }
                    SwitchToSubstate(624);
                }
            }
        } // UpdateGetReadyforWaitToClickSubstate()

        void ExitGetReadyForWaitToClickSubstate(float startTime)
        {
        } // ExitGetReadyforWaitToClickSubstate()

        /// <summary>
        /// Plays frames 1 to 44 of the get-ready animation and queues the bonus timer to finish
        /// when that animation ends. With insta spins nothing is queued here.
        /// </summary>
        void EnterGetReadyForTransOutSubstate(float startTime)
        {
            if (!bInstaSpinsEnabled)
            {
                // Play transition out animation and wait for it to finish
                pSprite_GetReadyFor.GetAEComp().SetStartFrame(1);
                pSprite_GetReadyFor.GetAEComp().SetEndFrame(44);
                pSprite_GetReadyFor.QueueStartAnimation(startTime);
                // WE need the time duration of the end of the animation for the logo transition.
                if (isHealingCrystals)
                {
                    // The timer is set at the end of the animation for Healing Crystals and 100 ms
                    // earlier for other bonuses. For example, a 3000 ms animation puts the timer
                    // at start plus 3000 ms or start plus 2900 ms.
                    startTime += pSprite_GetReadyFor.GetAnimatingTileMap().GetAnimationDuration();
                }
                else
                {
                    startTime += (pSprite_GetReadyFor.GetAnimatingTileMap().GetAnimationDuration() - 100f);
                }
                pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f/*1 second*/);
            }
        } // EnterGetReadyforTransOutSubstate()

        /// <summary>
        /// Ends the get-ready sequence (substate -1) once the queued animation time has passed.
        /// </summary>
        void UpdateGetReadyForTransOutSubstate()
        {
            if (pSprite_BonusTimer.ActionsComplete())
                SwitchToSubstate(-1/*No Substate*/);
        } // UpdateGetReadyForTransOutSubstate()

        /// <summary>
        /// Free spin music starts only when the transition-out substate exits, after the get-ready
        /// animation has finished.
        /// </summary>
        void ExitGetReadyForTransOutSubstate(float startTime)
        {
            StartFreeSpinMusic();
        } // ExitGetReadyForTransOutSubstate()

        #endregion
    	#region Wild Bonus

        /// <summary>
        /// Turns the currently covered reel into wilds, and also the left covered reel when the
        /// bonus id is 5. Each reel's original symbols are saved so they can be restored later.
        /// </summary>
        void InitChangeSymbolsToWildBonus()
        {
            ChangeSymbolsToWildOnReel(rightCoveredReelId);
            // Fade level 0 hides the covering sprite for that reel. Index 0 always belongs to the
            // right reel and index 1 to the left reel.
            pList_WildReelExitForCoveringReels[0].SetFadeLevel(0);

            if (GetBonusId() == 5)
            {
                ChangeSymbolsToWildOnReel(leftCoveredReelId);
                pList_WildReelExitForCoveringReels[1].SetFadeLevel(0);
            }
        }

        void UpdateChangeSymbolsToWildBonus()
        {
            CheckPayoutStatus();
        }

        /// <summary>
        /// Replaces every visible row of the given reel with a wild symbol whose id depends on the
        /// row, and records each row's original symbol id. Rows are counted from 1.
        /// </summary>
        void ChangeSymbolsToWildOnReel(int coveredReelId)
        {
            Dictionary<int, int> symbolRowToOriginalSymbolId = new Dictionary<int, int>();
            HydraReelSet reelSet = pListReelSets.At(GetBonusId());

            int wildSymbolIdStart = 12; // wilds are at 12+
            for (int i = 1; i <= reelSet.GetNumberOfVisibleRowsForReel(coveredReelId); i++)
            {
                HydraSymbol hydraSymbol = reelSet.GetHydraSymbolImage(coveredReelId, i);
                symbolRowToOriginalSymbolId.Add(i, hydraSymbol.GetIndex());

                // The id is 12 plus the row number. For example, row 1 becomes 13 and row 3
                // becomes 15, so each row gets its own wild image.
                int wildSymbolId = wildSymbolIdStart + i;
                reelSet.SetSymbolType(coveredReelId, i, wildSymbolId);
            }

            // Dictionary.Add throws if this reel already has saved symbols. The reel must
            // therefore have no entry in pDict_ReelAndRowToOriginalSymbolId when this runs.
            pDict_ReelAndRowToOriginalSymbolId.Add(coveredReelId, symbolRowToOriginalSymbolId);
        }

        /// <summary>
        /// Picks where the wild sequence starts. Substate 323 first reverts the old wilds, 324
        /// skips the revert, and -1 just checks the payout. For bonus id 5 with 2 spins left, both
        /// checks are true, so the sequence starts at 323. With 3 spins left there is no revert, so
        /// it starts at 324.
        /// </summary>
        void InitPlaceWildsBonus()
        {
            float currentTimeMS = PhantomUtil.PhantomGetTimeMS();

            // The reel cover fix sprite is made visible at the start of the wild sequence.
            // UpdateTallyTransOutSubstate fades it out again for the non-crystal-ball bonuses.
            pSprite_ReelCoverFix.SetFadeLevel(1f);

            bool shouldPlayWildReelCoverEnterSubstate = ShouldPlayWildReelCoverEnter();
            bool revertSymbols = ShouldRevertWildSymbols();

            if (shouldPlayWildReelCoverEnterSubstate && revertSymbols)
            {
                SwitchToSubstate(323);
            }
            else if (shouldPlayWildReelCoverEnterSubstate)
            {
                SwitchToSubstate(324);
            }
            else
            {
                SwitchToSubstate(-1);
            }

            // Gives the bonus timer a pending action. Without it, UpdateWildReelRevertSymbols
            // could see the timer as complete at once.
            pSprite_BonusTimer.QueueDummyAction(currentTimeMS, 1.0f);
        } // InitPlaceWildsBonus()

        /// <summary>
        /// With no substate, this waits for the payout. Otherwise it calls the update function
        /// stored in bonusUpdateFuncs for nCurrentSubstate, which must have an entry for every
        /// substate this bonus uses.
        /// </summary>
        void UpdatePlaceWildsBonus()
        {
            if (nCurrentSubstate == -1)
            {
                CheckPayoutStatus();
            }
            else
            {
                bonusUpdateFuncs[nCurrentSubstate]();
            }
        }

        /// <summary>
        /// Shows the covering sprites again and puts the original symbols back on the reels covered
        /// on the previous spin. Those reels are read from the previous ids saved in
        /// EnterWildReelWildEnterAnim.
        /// </summary>
        void EnterWildReelRevertSymbols(float startTime)
        {
            pList_WildReelExitForCoveringReels[0].SetFadeLevel(1f);
            ChangeWILDSymbolsBackToOriginalSymbol(previousRightCoveredReelId);

            if (GetBonusId() == 5)
            {
                pList_WildReelExitForCoveringReels[1].SetFadeLevel(1f);
                ChangeWILDSymbolsBackToOriginalSymbol(previousLeftCoveredReelId);
            }
        } // EnterWildReelRevertSymbols()

        /// <summary>
        /// Waits for the dummy action queued in InitPlaceWildsBonus, then moves to 324.
        /// UpdateWildReelWildExitAnim in turn moves to 325.
        /// </summary>
        void UpdateWildReelRevertSymbols()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                SwitchToSubstate(324);
            }
        } // UpdateWildReelRevertSymbols() 

        /// <summary>
        /// Restores each visible row from pDict_ReelAndRowToOriginalSymbolId. The reel needs a
        /// saved entry for every row index from 1 to the visible row count, or the lookup throws.
        /// </summary>
        void ChangeWILDSymbolsBackToOriginalSymbol(int coveredReelId)
        {
            HydraReelSet reelSet = pListReelSets.At(GetBonusId());
            for (int i = 1; i <= reelSet.GetNumberOfVisibleRowsForReel(coveredReelId); i++)
            {
                int originalSymbolType = pDict_ReelAndRowToOriginalSymbolId[coveredReelId][i];
                reelSet.SetSymbolType(coveredReelId, i, originalSymbolType);
            }
        } // ChangeWILDSymbolsBackToOriginalSymbol(int coveredReelId)

        void ExitWildReelRevertSymbols(float startTime)
        {
        } // ExitWildReelRevertSymbols()

        /// <summary>
        /// Chooses the new reels to cover first, then plays the exit animation on the previously
        /// covered reels. When bonus id 5 covers two reels, the second reel's animation starts 500
        /// ms after the first. The bonus timer ends when the last animation that was played
        /// finishes.
        /// </summary>
        void EnterWildReelWildExitAnim(float startTime)
        {
            SetReelIdsToCover();

            float secondReelOffset = startTime;
            // This single flag is taken from the new right reel and applied to both reels. When
            // the new right reel is reel 4, neither exit animation plays.
            var shouldPlayAnimation = !(rightCoveredReelId == 4);
            startTime = PlayExitAnims(0, rightCoveredReelId, previousRightCoveredReelId, startTime, shouldPlayAnimation);

            if (GetBonusId() == 5)
            {
                // startTime is replaced with the second reel's end time. The 500 ms delayed start
                // therefore sets when the timer ends, as long as the second animation is at least
                // as long as the first.
                secondReelOffset += 500f;
                startTime = PlayExitAnims(1, leftCoveredReelId, previousLeftCoveredReelId, secondReelOffset, shouldPlayAnimation);
            }

            pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
        } // EnterWildReelWildExitAnim()

        /// <summary>
        /// Returns the time at which this reel's exit animation ends, or the start time unchanged
        /// when no animation plays. spriteListIndex 0 is the right reel and 1 is the left reel.
        /// </summary>
        float PlayExitAnims(int spriteListIndex, int coveredReelId, int previousCoveredReel, float startTime, bool shouldPlayAnimation)
        {
            if (shouldPlayAnimation)
            {
                // The exit effect plays over the reel that was covered before, while the covering
                // sprite fades out at the same moment.
                pList_WildReelExitSprites[spriteListIndex].SetMidPosition(pRects_Reels[previousCoveredReel].Center());
                pList_WildReelExitSprites[spriteListIndex].QueueFade(startTime, 0.0f, 1.0f, 0.0f);
                pList_WildReelExitForCoveringReels[spriteListIndex].QueueFade(startTime, 1f, 0f, 0f);
                pList_WildReelExitSprites[spriteListIndex].QueueStartAnimation(startTime);
                pList_WildReelExitParticles[spriteListIndex].QueueStartAnimation(startTime);
                pSprite_Sounds.QueuePlaySound(startTime, pAssetMap.GetWildVanishSound(spriteListIndex));
                startTime += pList_WildReelExitSprites[spriteListIndex].GetAnimatingTileMap().GetAnimationDuration();
            }
            else
            {
                // With no animation, the exit sprite is only moved to the new reel, and no time is
                // added.
                pList_WildReelExitSprites[spriteListIndex].SetMidPosition(pRects_Reels[coveredReelId].Center());
            }

            return startTime;
        }

        void UpdateWildReelWildExitAnim()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                SwitchToSubstate(325);
            }
        } // UpdateWildReelWildExitAnim()

        /// <summary>
        /// Asks the math model which reels to cover next and stores them in rightCoveredReelId and
        /// leftCoveredReelId. It also rebuilds pList_SkippedReelsBecauseTheyAreCovered to list the
        /// covered reels.
        /// </summary>
        void SetReelIdsToCover()
        {
            BettyBoopFortuneTellerMathModel bettyMathModel = mathModel as BettyBoopFortuneTellerMathModel;
            var isBonusTwo = GetBonusId() == 5;

            bool[] reelsToCoverAsBoolArray;
            int nextFreeSpinsMinimum;

            if (isBonusTwo)
            {
                // The value passed to the model is the total spin count minus the spins remaining:
                // 3 for bonus id 5 and 10 otherwise. For example, with 7 of 10 spins left, 3 is
                // passed.
                nextFreeSpinsMinimum = 3 - m_iNumberOfFreeSpins;
                reelsToCoverAsBoolArray = bettyMathModel.GetChoiceTwoWildReels(nextFreeSpinsMinimum);
            }
            else
            {
                nextFreeSpinsMinimum = 10 - m_iNumberOfFreeSpins;
                reelsToCoverAsBoolArray = bettyMathModel.GetChoiceOneWildReel(nextFreeSpinsMinimum);
            }

            int leftReelIdToCover = -1;
            int rightReelIdToCover = -1;
            // For bonus id 5, the first true entry becomes the left reel and the next true entry
            // becomes the right reel. For example, [F,T,F,T,F] gives left 1 and right 3. Other
            // bonuses take the first true entry as the right reel, so [F,F,T,F,F] gives right 2.
            for (int i = 0; i < reelsToCoverAsBoolArray.Length; ++i)
            {
                if (reelsToCoverAsBoolArray[i] && leftReelIdToCover < 0 && isBonusTwo)
                {
                    leftReelIdToCover = i;
                }
                else if (reelsToCoverAsBoolArray[i])
                {
                    rightReelIdToCover = i;
                    break;
                }
            }

            // The skipped list is rebuilt from empty each time, so it only ever holds the reels
            // covered now.
            pList_SkippedReelsBecauseTheyAreCovered.Clear();
            rightCoveredReelId = rightReelIdToCover;
            pList_SkippedReelsBecauseTheyAreCovered.Add(rightCoveredReelId);

            if (isBonusTwo)
            {
                leftCoveredReelId = leftReelIdToCover;
                pList_SkippedReelsBecauseTheyAreCovered.Add(leftCoveredReelId);
            }
        } // SetReelIdsToCover()

        /// <summary>
        /// Moves the covering sprites onto the newly chosen reels, ready to be shown when the enter
        /// animation ends.
        /// </summary>
        void ExitWildReelWildExitAnim(float startTime)
        {
            pList_WildReelExitForCoveringReels[0].SetMidPosition(pRects_Reels[rightCoveredReelId].Center());

            if (GetBonusId() == 5)
            {
                pList_WildReelExitForCoveringReels[1].SetMidPosition(pRects_Reels[leftCoveredReelId].Center());
            }
        } // ExitWildReelWildExitAnim()

        /// <summary>
        /// Stops payline and overlay animations, then plays the enter animation on each newly
        /// covered reel, with the second reel starting 500 ms later. The bonus timer ends after the
        /// last animation finishes.
        /// </summary>
        void EnterWildReelWildEnterAnim(float startTime)
        {
            EndPaylineCycling();
            ClearSymbolOverlayAnimations();
            // The current ids are saved as the previous ids here. On the next spin, the revert and
            // exit steps use them to find the reels to restore.
            previousRightCoveredReelId = rightCoveredReelId;

            float secondReelOffset = startTime;
            startTime = PlayEnterAnims(0, rightCoveredReelId, startTime);

            if (GetBonusId() == 5)
            {
                previousLeftCoveredReelId = leftCoveredReelId;
                secondReelOffset += 500;
                startTime = PlayEnterAnims(1, leftCoveredReelId, secondReelOffset);
            }

            pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
        }

        /// <summary>
        /// Ends the wild sequence with no substate. UpdatePlaceWildsBonus then falls back to
        /// checking the payout.
        /// </summary>
        void UpdateWildReelWildEnterAnim()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                SwitchToSubstate(-1);
            }
        } // UpdateWildReelWildEnterAnim() 

        /// <summary>
        /// Shows the covering sprites that ExitWildReelWildExitAnim placed on the new reels, fades
        /// out the enter animations and checks the payout.
        /// </summary>
        void ExitWildReelWildEnterAnim(float startTime)
        {
            pList_WildReelExitForCoveringReels[0].SetFadeLevel(1);

            pList_WildReelEnterSprites[0].QueueFade(startTime, 1f, 0f, 0f);
            pList_WildReelEnterSprites[0].QueueStopAnimation(startTime);
            if (GetBonusId() == 5)
            {
                pList_WildReelExitForCoveringReels[1].SetFadeLevel(1);

                pList_WildReelEnterSprites[1].QueueFade(startTime, 1f, 0f, 0f);
                pList_WildReelEnterSprites[1].QueueStopAnimation(startTime);
            }
            CheckPayoutStatus();
        } // ExitWildReelWildEnterAnim()

        // Returns the accumulated start times to include the full animaions
        float PlayEnterAnims(int spriteListIndex, int coveredReelId, float startTime)
        {
            // The enter animation is placed at the reel being covered now. The time returned is
            // the start time plus the animation length.
            pList_WildReelEnterSprites[spriteListIndex].SetMidPosition(pRects_Reels[coveredReelId].Center());
            pList_WildReelEnterSprites[spriteListIndex].QueueFade(startTime, 0.0f, 1.0f, 0.0f);
            pList_WildReelEnterSprites[spriteListIndex].QueueStartAnimation(startTime);
            pList_WildReelEnterParticles[spriteListIndex].QueueStartAnimation(startTime);
            pSprite_Sounds.QueuePlaySound(startTime, pAssetMap.GetWildAppearSound(spriteListIndex));
            startTime += pList_WildReelEnterSprites[spriteListIndex].GetAnimatingTileMap().GetAnimationDuration();

            return startTime;
        }

        #region Helper functions

        /// <summary>
        /// Bonus id 5 moves its wild reels on every spin. Other bonuses move them only on spin
        /// counts listed in pDict_OneWildReelNumFreeSpinsToReelId.
        /// </summary>
        private bool ShouldPlayWildReelCoverEnter()
        {
            if (GetBonusId() == 5)
            {
                return true;
            }

            return pDict_OneWildReelNumFreeSpinsToReelId.ContainsKey(m_iNumberOfFreeSpins);
        }

        /// <summary>
        /// No revert is needed on the first spin, because there are no previous wilds yet: this
        /// means 3 spins left for bonus id 5, or 10 for other bonuses. For example, bonus id 5 with
        /// 2 spins left returns true.
        /// </summary>
        private bool ShouldRevertWildSymbols()
        {
            if (GetBonusId() == 5)
            {
                return m_iNumberOfFreeSpins != 3;
            }

            return m_iNumberOfFreeSpins != 10;
        }

        #endregion

        #endregion
        #region Crystal Ball Free Games Incrementer


    	/// <summary>
    	/// Places the landing animation that fits the bonus kind over the crystal ball symbol on
    	/// reel 4 of the current free games reel set, then plays it.
    	/// </summary>
    	void InitCrystalBallFreeGamesIncrementerBonusTriggered()
    	{
            int reelId = 4;
            float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet currentReelSet = GetCurrentFreeGamesReelset();
            PhantomSprite animatingSprite;

            if (GetIsAdditionalFreeGameBonus())
            {
                animatingSprite = pSprite_CBFGAdditionalFreeGamesLandingAnimation;
            }
            else
            {
                animatingSprite = pSprite_CBFGAdvancingMultiplierLandingAnimation;
            }

            // This is the row where symbol 10 sits on reel 4. The symbol's mid position on that
            // row is used to position the animation.
            int crystalBallSymbolRow = currentReelSet.GetSymbolRowOnReel(reelId, 10);
            animatingSprite.SetMidPosition(currentReelSet.GetSymbolMidPosition(reelId, crystalBallSymbolRow));
            PlayCrystalBallBonusSymbolLandingAnimation(animatingSprite, reelId, crystalBallSymbolRow, currentTimeMS);

    	} // InitCrystalBallFreeGamesIncrementerBonusTriggered()

        /// <summary>
        /// Reads the increment from the math, then fits the incrementing animation to it. For
        /// additional games, layers 14 and 15 are hidden and the "+N" text goes into layer 17. Then
        /// it moves to substate 723.
        /// </summary>
        void InitCrystalBallFreeGamesIncrementerBonus()
        {
            if (GetIsAdditionalFreeGameBonus())
            {
                crystalBallIncrementValue = GetBonusLandingAdditionalFreeSpinsFromMath();

                pSprite_CBFG_IncrementingSprite.GetAEComp().GetLayer(14).SetDisabled(true);
                pSprite_CBFG_IncrementingSprite.GetAEComp().GetLayer(15).SetDisabled(true);

                pSprite_CBFGText.SetText("+" + crystalBallIncrementValue.ToString());
                pSprite_CBFG_IncrementingSprite.GetAEComp().ReplaceLayerWithPhantomSprite(17, pSprite_CBFGText);
            }
            else if (nTotalAmountOfFreeGamesOrMultiplier < 10)
            {
                // For the multiplier, layers 16 and 17 are hidden and the "+Nx" text goes into
                // layer 15. When the multiplier is already 10, neither branch runs.
                // crystalBallIncrementValue then keeps its old value, and the later increment
                // stays clamped at 10.
                crystalBallIncrementValue = GetBonusLandingAdvanceMultiplierFromMath();

                pSprite_CBFG_IncrementingSprite.GetAEComp().GetLayer(16).SetDisabled(true);
                pSprite_CBFG_IncrementingSprite.GetAEComp().GetLayer(17).SetDisabled(true);

                pSprite_CBFGText.SetText("+" + crystalBallIncrementValue.ToString() + "x");
                pSprite_CBFG_IncrementingSprite.GetAEComp().ReplaceLayerWithPhantomSprite(15, pSprite_CBFGText);
            }

            SwitchToSubstate(723);
        } // InitCrystalBallFreeGamesIncrementerBonus()

        void UpdateCrystalBallFreeGamesIncrementerBonus()
        {
            UpdateMyBonuses();
        } // UpdateCrystalBallFreeGamesIncrementerBonus()

    	/// <summary>
    	/// Adds to the multiplier but never goes past 10. For example, 4 plus 2 gives 6, while 8
    	/// plus 3 gives 10 instead of 11.
    	/// </summary>
    	void IncrementMultiplierWithMaxOfTen( int incrementValue )
    	{
    		if (nTotalAmountOfFreeGamesOrMultiplier + incrementValue >= 10)
    		{
    			nTotalAmountOfFreeGamesOrMultiplier = 10;
    		}
    		else
    		{
    			nTotalAmountOfFreeGamesOrMultiplier += incrementValue;
    		}

    	} // IncrementMultiplierWithMaxOfTen()

        /// <summary>
        /// Plays the incrementing animation and its sound. The bonus timer ends 2550 ms before the
        /// sound sample ends. With insta spins nothing is queued, and the update moves on as soon
        /// as the timer reports complete.
        /// </summary>
        void EnterCrystalBallFreeGamesPlayAnimationSubstate(float startTime)
        {
            if (!bInstaSpinsEnabled)
            {
                pSprite_CBFG_IncrementingSprite.QueueFade(startTime, 0f, 1f, 0f);
                pSprite_CBFG_IncrementingSprite.QueueStartAnimation(startTime);

                pSprite_Sounds.QueuePlaySound(startTime, pAssetMap.pSample_FG_CBAM_advMult);
                float voStartTime = startTime + pSprite_CBFG_IncrementingSprite.GetAnimatingTileMap().GetAnimationDuration();
                // The Betty voice line starts 2000 ms before the animation ends, and the animation
                // is hidden at its end. For example, with a 5000 ms animation the voice starts at
                // 3000 ms.
                pSprite_Sounds.QueuePlaySound(voStartTime - 2000f, GetRandomCBFGBettyVOSound());

                pSprite_CBFG_IncrementingSprite.QueueFade(voStartTime, 1f, 0f, 0f);
                pSprite_CBFG_IncrementingSprite.QueueStopAnimation(voStartTime);

                startTime += pAssetMap.pSample_FG_CBAM_advMult.GetSampleLength() - 2550f;

                pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f/*1 second*/);
            }
        } // EnterCrystalBallFreeGamesPlayAnimationSubstate()

        /// <summary>
        /// Moves to substate 724, where the value is actually applied.
        /// </summary>
        void UpdateCrystalBallFreeGamesPlayAnimationSubstate()
    	{
    		if (pSprite_BonusTimer.ActionsComplete())
    		{
    			SwitchToSubstate(724);
    		}
    		
    	} // UpdateCrystalBallFreeGamesPlayAnimationSubstate()

        void ExitCrystalBallFreeGamesPlayAnimationSubstate(float startTime)
        {

        }

        /// <summary>
        /// Applies the increment: either more free spins or a higher multiplier, which is clamped
        /// at 10 and shown as "Nx". Then it holds for one second.
        /// </summary>
        void EnterCrystalBallFreeGamesIncrementValueSubstate(float startTime)
        {
            if (GetIsAdditionalFreeGameBonus())
            {
                AdjustNumberOfFreeSpins(crystalBallIncrementValue, true);
            }
            else
            {
                IncrementMultiplierWithMaxOfTen(crystalBallIncrementValue);
                pSprite_CBFGMultiplierAndAdditionalFreeGamesText.SetText(nTotalAmountOfFreeGamesOrMultiplier + "x");
            }

            if (!bInstaSpinsEnabled)
            {
                // All four layers are turned back on so the next incrementer starts from a full
                // set. Init hides the two layers that are not needed each time.
                pSprite_CBFG_IncrementingSprite.GetAEComp().GetLayer(14).SetDisabled(false);
                pSprite_CBFG_IncrementingSprite.GetAEComp().GetLayer(15).SetDisabled(false);
                pSprite_CBFG_IncrementingSprite.GetAEComp().GetLayer(16).SetDisabled(false);
                pSprite_CBFG_IncrementingSprite.GetAEComp().GetLayer(17).SetDisabled(false);

                // These flags are cleared only when insta spins are off.
                bUseCheatForCBFGAdditionalFreeGames = false;
                bUseCheatForCBFGAdvancingMultiplier = false;

                pSprite_BonusTimer.QueueDummyAction(startTime + 1000f, 1.0f/*1 second*/);
            }
        }

        /// <summary>
        /// Ends the incrementer and returns to no substate.
        /// </summary>
        void UpdateCrystalBallFreeGamesIncrementValueSubstate()
    	{
    		if (pSprite_BonusTimer.ActionsComplete())
    		{
    			SwitchToSubstate(-1);
    		}
    		
    	} // UpdateCrystalBallFreeGamesIncrementValueSubstate()

    	void ExitCrystalBallFreeGamesIncrementValueSubstate(float startTime)
    	{

    	} // ExitCrystalBallFreeGamesIncrementValueSubstate()

        #endregion
        #region Tally Transition Out Bonus

        /// <summary>
        /// Clears the tally accumulator and fades the free spin music over 1000 ms, then starts the
        /// tally intro at substate 423.
        /// </summary>
        void InitTallyTransOutBonus()
        {
            pAccum_Tally.Reset();
            pSlotCelebrationManager.StopFreeSpinMusic(1000f);
            SwitchToSubstate(423);
        } // InitTallyTransOutBonus()

        void UpdateTallyTransOutBonus()
        {
            UpdateMyBonuses();
        } // UpdateTallyTransOutBonus()

    	/// <summary>
    	/// Shows the tally panel 1000 ms after entry, together with the credit-rack outro sound,
    	/// and ends the intro 2000 ms after the panel appears.
    	/// </summary>
    	void EnterTallyIntroSubstate(float startTime)
    	{
            if (!bInstaSpinsEnabled)
            {
                startTime += 1000f;
                pSprite_Tally.QueueFade(startTime, 0.0f, 1.0f, 0.0f);
                pSprite_Tally.QueueStartAnimation(startTime);
                pSprite_TallyParticle.QueueStartAnimation(startTime);
                pSprite_Sounds.QueuePlaySound(startTime, pAssetMap.pSample_CREDITRACK_OUTRO);
                startTime += 2000f;
                pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f/*1 second*/);
            }
    	} // EnterTallyIntroSubstate()

        /// <summary>
        /// Moves to the count-up at substate 424.
        /// </summary>
        void UpdateTallyIntroSubstate()
        {
            if (pSprite_BonusTimer.ActionsComplete())
                SwitchToSubstate(424);
        } // UpdateTallyIntroSubstate()

        void ExitTallyIntroSubstate(float startTime)
        {
        } // ExitTallyIntroSubstate()

        void EnterTallyCountupSubstate(float startTime)
        {
            // Make sure all payline cycling and symbol overlay animations stop.
            // This must be done here because BonusTriggered() stops payline cycling and symbol overlay animations, but TallyTransOut() runs prior to this.
            EndPaylineCycling();
            ClearSymbolOverlayAnimations();

            // The tally text is limited to the width of pRect_TallyFontRect and centered in it.
            pSprite_TallyText.SetDrawWithinWidth(pRect_TallyFontRect.w);
            pSprite_TallyText.SetMidPosition(pRect_TallyFontRect.Center());
            pSprite_TallyText.QueueFade(startTime, 0.0f, 1.0f, 0.0f);

            int bonusId = GetBonusId();
            // For the crystal ball free games bonus or bonus id 6, the total bet is added to the
            // free spin win before it is tallied. This happens on each entry to this substate.
            if(GetIsBonusIdCrystalBallFreeGames(bonusId) || bonusId == 6)
            {
                m_i64FreeSpinWinAmount += GetTotalBetAmount(true);
            }
            long winAmountForTally = m_i64FreeSpinWinAmount;

            // Bonus id 9 tallies the Healing Crystals win and copies it into m_i64BonusWinAmount
            // instead of the free spin win.
            if (GetBonusId() == 9)
            {
                m_i64BonusWinAmount = m_i64HealingCrystalsWinAmount;
                winAmountForTally = m_i64BonusWinAmount;
            }

            if (!bInstaSpinsEnabled)
            {
                pAccum_Tally.Add(winAmountForTally, 7500f, startTime);  // Tally Transition Out Bonus Duration minus 1 second after transition animation.
                // The win sound plays 8000 ms before the end of the outro sample, counted from
                // entry. For example, with a 12000 ms sample it plays at 4000 ms. The timer then
                // ends 4000 ms after that.
                startTime += (pAssetMap.pSample_CREDITRACK_OUTRO.GetSampleLength() - 8000f);

                // Play Win Sound
                int[] tallySoundIndexes = pAssetMap.GetTallySoundIndexes();
                pSprite_Sounds.QueuePlaySound(startTime, GetRandomWinSound(tallySoundIndexes));

                // Queue up a dummy animation to run up the amount.
                startTime += 4000f;
                pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f/*1 second*/);
            }
        } // EnterTallyCountupSubstate()

        /// <summary>
        /// The tally is updated every frame with the current denomination and cash setting. The
        /// substate moves to 425 only when the count has stopped and the timer has finished.
        /// </summary>
        void UpdateTallyCountupSubstate()
        {
            pAccum_Tally.Update((SlotMachineDenominations)m_eCurrentDenomination, m_bShowAsCash, m_iBetPerLine);
            if (!pAccum_Tally.IsAdjusting() && pSprite_BonusTimer.ActionsComplete())    // Wait a second after the amount stops going up.
            {
                SwitchToSubstate(425);
            }
        } // UpdateTallyCountupSubstate()

        void ExitTallyCountupSubstate(float startTime)
        {

        } // ExitTallyCountupSubstate()

        /// <summary>
        /// Plays the smoke transition. The transition timer fires 1400 ms after entry, when the
        /// base-game cleanup in the update runs. The bonus timer ends when the smoke finishes.
        /// </summary>
        void EnterTallyTransOutSubstate(float startTime)
        {
            float wheelStartTime = startTime + 1400f;
            if (!bInstaSpinsEnabled)
            {
                startTime = PlaySmokeTransition(startTime);

                pSprite_TransTimer.QueueDummyAction(wheelStartTime, 1.0f/*1 second*/);
                pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f/*1 second*/);
            }

        } // EnterTallyTransOutSubstate()

        /// <summary>
        /// The cleanup block runs on each update once the transition timer has finished. The
        /// substate ends only after the bonus timer also finishes.
        /// </summary>
        void UpdateTallyTransOutSubstate()
        {
            if(pSprite_TransTimer.ActionsComplete())
            {
                // Only selections listed as free game bonuses hide their Betty animation and bring
                // back the idle Betty. The crystal ball bonus also shows the blue crystal ball.
                if(pDict_WinningSelectionToFreeGameBonusId.ContainsKey(nFortuneWheelWinningSelection))
                {
                    float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
                    StartBettyIdleAnimation(currentTimeMS);
                    if (GetIsBonusIdCrystalBallFreeGames(GetBonusId()))
                    {
                        pSprite_BettyCBFG.QueueFade(currentTimeMS, 1f, 0f, 0f);
                        pSprite_BettyCBFG.QueueStopAnimation(currentTimeMS);
                        ShowBlueCrystalBall();
                    }
                    else
                    {
                        pSprite_BettySwaying.QueueFade(currentTimeMS, 1f, 0f, 0f);
                        pSprite_BettySwaying.QueueStopAnimation(currentTimeMS);
                        pSprite_ReelCoverFix.QueueFade(currentTimeMS, 1f, 0f, 0f);
                    }
                }
                // A wheel jackpot hides that segment's jackpot sprite, and any other win hides the
                // tally panel.
                if (GetIsFortuneWheelJackpot())
                {
                    pDict_FortuneWheelJackpotSprites[nFortuneWheelWinningSelection].SetFadeLevel(0f);
                    pDict_FortuneWheelJackpotSprites[nFortuneWheelWinningSelection].StopAnimation(); 
                }
                else
                {
                    pSprite_Tally.SetFadeLevel(0);
                }
                pSprite_TallyText.SetFadeLevel(0);
                // Clearing the skipped list means no reel is treated as covered once the game is
                // back in base play.
                pList_SkippedReelsBecauseTheyAreCovered.Clear();
                ShowBaseTopInfotext();
                ShowBaseJackpotInfotext();
                // Healing Crystals turns the base reel set back on and cleans up its pick-em
                // state.
                if (isHealingCrystals)
                {
                    SetReelsetEnabled(GetBaseReelset(), true);
                    CleanupPickem();
                }
                // Free spins are turned off only for selections listed in pList_FreeGameBonuses.
                if (pList_FreeGameBonuses.Contains(nFortuneWheelWinningSelection))
                {
                    DisableFreeSpins();
                }
            }

            // Returning to no substate ends the tally transition.
            if (pSprite_BonusTimer.ActionsComplete())
                SwitchToSubstate(-1/*no substate*/);

        } // UpdateTallyTransOutSubstate()

        void ExitTallyTransOutSubstate(float startTime)
        {

        } // ExitTallyTransOutSubstate()

        #endregion
        #region Render and Updates

        /// <summary>
        /// Advances every sprite, timer and sound this game uses, once per frame. Queued actions
        /// and timers only progress here, so the substates' ActionsComplete checks depend on this
        /// method running.
        /// </summary>
        public override void UpdateGameObjects()
    	{
    		base.UpdateGameObjects();

    		pInfotext_Base.Update();

            // Update symbol overlay animations
    		foreach (int symbolId in pDict_SymbolOverlayAnimations.Keys)
    		{
    			// Updates each symbol overlay animation, keyed by symbol id and then by index.
    			foreach (int idx in pDict_SymbolOverlayAnimations[symbolId].Keys)
    			{
    				pDict_SymbolOverlayAnimations[symbolId][idx].Update();
    			}
    		}

    		// Update FG Symbol Overlay Animations.
    		foreach (int symbolId in pDict_FGSymbolOverlayAnimations.Keys)
    		{
    			foreach (int idx in pDict_FGSymbolOverlayAnimations[symbolId].Keys)
    			{
    				pDict_FGSymbolOverlayAnimations[symbolId][idx].Update();
    			}
    		}

            foreach (int idx in pSprites_FortuneWheelSymbolAnticipations.Keys)
    		{
                pSprites_FortuneWheelSymbolAnticipations[idx].Update();
    		}

            foreach (int idx in pDict_TreasureChestAnticipationSprites.Keys)
            {
                pDict_TreasureChestAnticipationSprites[idx].Update();
            }

            foreach (int idx in pDict_FortuneWheelAnticipationSprites.Keys)
            {
                pDict_FortuneWheelAnticipationSprites[idx].Update();
            }

            pSprite_Celebrations.Update();
    		pSprite_TreasureChestBonusTriggered.Update();
            pSprite_FortuneWheelTriggeredAEComp.Update();

    		// Update Timers.
    		pSprite_BonusTimer.Update();
    		// The bonus and transition timers are updated here. Without this, the substates that
    		// poll them would never move on.
    		pSprite_TransTimer.Update();
            pSprite_DummyHCAction.Update();

            // Continuously send the event every second during the bonus game; the infotext update is once per second.
            pSprite_InfotextTimer.Update();
            // Each time the infotext timer completes, the slot event is broadcast, and without
            // insta spins another 1000 ms wait is queued. With insta spins no follow-up action is
            // queued.
            if (pSprite_InfotextTimer.ActionsComplete())
            {
                float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
                if (!bInstaSpinsEnabled)
                {
                    pSprite_InfotextTimer.QueueDummyAction(currentTimeMS + 1000f, 0f);
                }
                // Both numbers are passed to SlotSpecialEvent as they stand.
                int eventActionId = -1232356346;
                SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(159873, eventActionId));
            }


            pSprite_Sounds.Update();

            // Update Other Sprites.
            pSprite_BettyIdle.Update();
            pSprite_BettyCelebration.Update();
            pSprite_BettyFeature.Update();
            pSprite_BettySwaying.Update();
            pSprite_BettyCBFG.Update();
            pSprite_BaseCrystalBall.Update();

            pSprite_PudgyProgInfotext.Update();
            pSprite_PudgyProgText.Update();
            pSprite_BettyProgInfotext.Update();
            pSprite_BettyProgText.Update();

            pSprite_SmokeTransition.Update();
            foreach (int key in pDict_FortuneWheel_SpinRightAndLeft.Keys)
            {
                pDict_FortuneWheel_SpinRightAndLeft[key].Update();
            }
            pSprite_GetReadyFor.Update();
            foreach (PhantomSprite sprite in pList_WildReelEnterSprites)
            {
                sprite.Update();
            }
            foreach (PhantomSprite sprite in pList_WildReelExitSprites)
            {
                sprite.Update();
            }
            foreach (PhantomSprite sprite in pList_WildReelExitForCoveringReels)
            {
                sprite.Update();
            }
            pSprite_ReelCoverFix.Update();
            pSprite_Tally.Update();
            pSprite_TallyText.Update();
            pSprite_UChooseIdle.Update();
            pSprite_UChooseLeftChosen.Update();
            pSprite_UChooseRightChosen.Update();
            foreach (HydraPhantomButton button in pList_UChooseButtons)
            {
                button.Update();
            }
            pSprite_BettysFortuneJackpotSprite.Update();
            pSprite_FortuneWheelInfotext_BGLeft.Update();
            pSprite_FortuneWheelInfotext_BGRight.Update();
            pSprite_FortuneWheelInfotext_TouchToSpin.Update();
            pSprite_FortuneWheelInfotext_GoodLuck.Update();
            foreach (HydraPhantomButton button in pList_GetReadyForButton)
            {
                button.Update();
            }

            // Crystal Ball Free Game Incrementer
            pSprite_CBFGCrystalBall.Update();
            pSprite_CBFG_IncrementingSprite.Update();
            pSprite_CBFGMultiplierAndAdditionalFreeGamesText.Update();
            pSprite_CBFGAdvancingMultiplierLandingAnimation.Update();
            pSprite_CBFGAdditionalFreeGamesLandingAnimation.Update();
            pSprite_CBFGGamesPlayedTexture.Update();
            pSprite_CBFGMultiplierLevelTexture.Update();

            //Jackpot
            foreach (int wheelSegementID in pDict_FortuneWheelJackpotSprites.Keys)
            {
                pDict_FortuneWheelJackpotSprites[wheelSegementID].Update();
            }

            pSprite_HealingCrystalsTotalWinText.Update();
            pSprite_HealingCrystalsTotalWinFont.Update();
        } // UpdateGameObjects()

        /// <summary>
        /// Draws the base bonus round first, then this game's layers.
        /// </summary>
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();

            RenderGameLayers();
        } // RenderBonusRound()

        /// <summary>
        /// After the base overlay, this draws the infotext, then the wild enter, exit and covering
        /// sprites, the reel cover fix, and the two crystal ball landing animations, in that order.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            pInfotext_Base.Draw();

            foreach (PhantomSprite sprite in pList_WildReelEnterSprites)
            {
                sprite.Draw();
            }
            foreach (PhantomSprite sprite in pList_WildReelExitSprites)
            {
                sprite.Draw();
            }
            foreach (PhantomSprite sprite in pList_WildReelExitForCoveringReels)
            {
                sprite.Draw();
            }
            pSprite_ReelCoverFix.Draw();
            pSprite_CBFGAdvancingMultiplierLandingAnimation.Draw();
            pSprite_CBFGAdditionalFreeGamesLandingAnimation.Draw();
        }

        #endregion
    }	// End class BettyBoopFortuneTellerSlotGame
}	// End namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BettyBoopFortuneTeller
