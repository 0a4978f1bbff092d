/*
 * Pays out each spin for this game and runs its gig side features. SetSlotToPayout pays paylines
 * on every active reel set and then scatters, scales the line wins of the first spinning gig reel
 * set, broadcasts the payout, and stamps m_fStateUpdateTimer, which
 * UpdateFinishFreeSpinsTriggeredState later measures elapsed time against.
 * GetPaycodeFromSymbolsOnPayline ranks a payline through a chain of counters that all loop over
 * the payline's symbols. The gig helpers share nCurrentGigId and pQueue_GigReelsetIdsSpinning,
 * whose first entry picks the gig reel set in use.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyDontStopTheParty
{
    public partial class PlayboyDontStopThePartySlotGame : HydraReelSlotGame
    {
        #region Overrides

        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            m_bPaidOutThisSpin = true;
            m_bDoingSkillStop = false;
            
            if (bDoPaylinePayouts)
            {
                int i = 0;
                for ( i = 0; i < pListReelSets.Size(); ++i )
                {
                    if( pListReelSets[i].GetIsActive() )
                    {
                        // Reel sets at index 0 and 1 pay through the base reel set type, and each
                        // active reel set from index 2 on is cast to
                        // PlayboyDontStopThePartyGigReelSet, so it must be that type or the
                        // as-cast yields null.
                        if( i < 2 )
                        {
                            pListReelSets[i].DoPaylinePayouts();    
                        }
                        else
                        {
                            (pListReelSets.At(i) as PlayboyDontStopThePartyGigReelSet).DoPaylinePayouts();
                        }
                    }
                }
            }
            if (bDoScatterPayouts)
            {
                SetScatterPayout();
            }
            if (!bDoPaylinePayouts && !bDoScatterPayouts && bDoBonusOnlyPayout)
            {
                //  Do any other payouts here that get called when we need to do a cycle to land any scatter symbols
            }

            // With anti-cheat on, the bet per line is checked through valueTracker and the
            // handle's GetIsSecure result is recorded as whether the spin was clean.
            if (SlotGame.CONFIG_AntiCheatEnabled)
            {
                valueTracker.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
                slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
            }

            if(DoIsGigCurrentlyBeingPlayed())
            {
                // Only the front of the spinning-gig queue is adjusted, so any other queued gig
                // reel set keeps its unscaled line wins here.
                int nCurrentGigReelsetIndex = pQueue_GigReelsetIdsSpinning.First();
                
                PlayboyDontStopThePartyGigReelSet pCurrentReelset = pListReelSets.At(nCurrentGigReelsetIndex) as PlayboyDontStopThePartyGigReelSet;
                
                PhantomArrayList<WinningLineInfo> pListWinningLines = pCurrentReelset.GetCurrentWinningLines();
                
                foreach(WinningLineInfo pLineInfo in pListWinningLines)
                {
                    // Each line win is multiplied by GIG_LINE_BET_ADJUSTMENT and its text rebuilt
                    // from the new amount, passing paylineIndex + 1 and a multiplier of 1; this
                    // runs before GetTotalWinAmount is read below.
                    pLineInfo.creditsWon *= GIG_LINE_BET_ADJUSTMENT;
                    pLineInfo.text = pCurrentReelset.GetLinePayTextForPayline(pLineInfo.paylineIndex + 1, pLineInfo.creditsWon, 1);
                }
            }

            long winnings = GetTotalWinAmount();
            
            // Broadcast the "spin payout" event
            SlotEventPayout payoutEvent = new SlotEventPayout(	
                winnings,
                GetTotalBetAmount(true),
                m_eCurrentDenomination,
                bDreamWorld,
                m_bDoingFreeSpins,
                PaidForSpin());
            if (bDoWeNeedToSetTempWinningLines)
                SetTempWinningLines();
            SlotEventDispatcher.Broadcast(payoutEvent);
            
            // Session stats are updated only outside free spins, and PaidForSpin() is passed
            // along.
            if ( m_bDoingFreeSpins == false )
            {
                UpdateSessionStats( PaidForSpin() );
            }
            
            if (winnings > 0)
                HandleWinningSpin(winnings);
            else
                HandleLosingSpin();
            
            // Stamps when this payout ran; UpdateFinishFreeSpinsTriggeredState waits until curTime
            // minus this stamp exceeds its maxTime.
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }

        public override void AwardRemainingCredits()
        {
            base.AwardRemainingCredits();

            // The gig tally is finished only while it is still adjusting, and its sprite is then
            // set to the full i64Winnings string.
            if(pAccum_GigTally.IsAdjusting())
            {
                pAccum_GigTally.AwardRemainingCredits();
                pAccum_GigTally.pSprite.SetText(HydraUtil.GetMoneyStringFromPennies(i64Winnings, true, m_iBetPerLine >= 100, true, 1));
                
            }
        }

        #endregion

        #region Gig Effects

        void DoInitGigFadeMultiplierBonus()
        {
            int currentMultiplierIndex = pQueue_GigReelsetIdsSpinning.First();

            // The first queued gig reel set id selects the multiplier background inside the
            // current gig's dictionary.
            AnimatingAEComposition aePointer = pDict_GigReelsetMultiplierBackgrounds[nCurrentGigId][currentMultiplierIndex].GetAEComp();
            // Keeps the current frame's place in a 15-frame cycle and offsets it by 72, so frame
            // 40 gives 40 % 15 = 10 and jumps to 82.
            int aeFrame = 72 + aePointer.GetCurrentFrame()%15;

            aePointer.SetCurrentFrame(aeFrame);
            // With looping off and the end frame taken per gig from pDict_MultiplierEndFrame, the
            // composition plays once up to that frame.
            aePointer.SetLoopFlag(false);
            aePointer.SetEndFrame ( pDict_MultiplierEndFrame[nCurrentGigId] );
        }

        void DoUpdateGigFadeMultiplierBonus()
        {
            CheckPayoutStatus();
        }
        
        void DoSetupGigMovingHelpPageCoordIndices()
        {
            // Rebuilt on every call as gig id to (gig reel set id to help page coordinate index);
            // pDict_GigReelsetIds must already be filled.
            pDict_GigIdsToMovingHelpPageCoordIndices = new Dictionary<int, Dictionary<int, int>>();

            Dictionary<int, int> pGigMultiplier2MovingHelpPageCoords = new Dictionary<int, int>();
            pGigMultiplier2MovingHelpPageCoords.Add(pDict_GigReelsetIds[0][0], 194);
            pGigMultiplier2MovingHelpPageCoords.Add(pDict_GigReelsetIds[0][1], 208);
            pDict_GigIdsToMovingHelpPageCoordIndices.Add(0, pGigMultiplier2MovingHelpPageCoords);

            pGigMultiplier2MovingHelpPageCoords = new Dictionary<int, int>();
            pGigMultiplier2MovingHelpPageCoords.Add(pDict_GigReelsetIds[1][0], 222);
            pDict_GigIdsToMovingHelpPageCoordIndices.Add(1, pGigMultiplier2MovingHelpPageCoords);

            pGigMultiplier2MovingHelpPageCoords = new Dictionary<int, int>();
            // Dictionary.Add throws on a repeated key, so the ids at [2][0], [2][2] and [2][5]
            // must differ; two of them map to the same value, 262.
            pGigMultiplier2MovingHelpPageCoords.Add(pDict_GigReelsetIds[2][0], 262);
            pGigMultiplier2MovingHelpPageCoords.Add(pDict_GigReelsetIds[2][2], 248);
            pGigMultiplier2MovingHelpPageCoords.Add(pDict_GigReelsetIds[2][5], 262);
            pDict_GigIdsToMovingHelpPageCoordIndices.Add(2, pGigMultiplier2MovingHelpPageCoords);

            pGigMultiplier2MovingHelpPageCoords = new Dictionary<int, int>();
            pGigMultiplier2MovingHelpPageCoords.Add(pDict_GigReelsetIds[3][0], 276);
            pDict_GigIdsToMovingHelpPageCoordIndices.Add(3, pGigMultiplier2MovingHelpPageCoords);
        }

        int GigGetTileIndexForMultiplier(int nMultiplier)
        {
            // Multipliers 2, 3 and 4 map to tiles 0, 1 and 2; any other value logs an error and
            // returns -1, which callers must not use as an index.
            switch( nMultiplier )
            {
                case 2:
                    return 0;
                case 3:
                    return 1;
                case 4:
                    return 2;
                default:
                    Debug.LogError("This shouldn't have happened");
                    return -1;
            }
        }

        #endregion

        #region Free Spin Logic Stuff

        void FadeBackToBaseReelplateFromTimer()
        {
            // The fade runs with a 0.0f duration, and reel set 0 is made visible again after the
            // layer update.
            FadeBackToBaseReelPlate(0.0f);
            UpdateReelPlateLayer();
            HydraReelSet pReelset = pListReelSets.At(0);
            pReelset.SetIsVisible(true);
            
            pSlotCelebrationManager.StopFreeSpinMusic(2000.0f);
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            // Both overrides report zero duration for leaving free spins.
            return 0.0f;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0.0f;
        }

        #endregion

        #region Paytable Logic

        int GetPaycodeFromSymbolsOnPayline(WinningLineInfo payline)
        {
            int paycode = 0;
            int nNumberOfWilds = GetNumberOfWildSymbolsOnPayline(payline);
            // A 3-wild line returns 0x4 at once, while 1 or 2 wilds set 0x1 or 0x2 and the symbol
            // checks below continue.
            switch (nNumberOfWilds)
            {
                case 3:
                    paycode |= 0x4;
                    return paycode;
                case 2:
                    paycode |= 0x2;
                    break;
                case 1:
                    paycode |= 0x1;
                    break;
            }
            // The three-of checks count wilds as matches, so one sequins plus two wilds passes
            // here and yields 0x2 | 0x8 = 10.
            if (DoesPaylineContainThreeOfSymbolIndex(payline, 19) == true) // Sequins
            {
                paycode |= 0x8; //8
                return paycode;
            }
            if (DoesPaylineContainThreeOfSymbolIndex(payline, 20) == true) // MiniBar
            {
                paycode |= PAYCODE_FULL_TWO_BAR; //16
                return paycode;
            }
            if (DoesPaylineContainThreeOfSymbolIndex(payline, 21) == true) // SmallBar
            {
                paycode |= PAYCODE_FULL_ONE_BAR; // 32
                return paycode;
            }
            if (DoesPaylineContainThreeOfSymbolIndex(payline, 22) == true) // RedBunny
            {
                paycode |= PAYCODE_FULL_RED_BUNNY; //64
                return paycode;
            }
            if (DoesPaylineContainThreeOfSymbolIndex(payline, 23) == true) // PurpleBunny
            {
                paycode |= PAYCODE_FULL_PURPLE_BUNNY; //128
                return paycode;
            }
            // These mixed groups count exact indices only, with 18 listed explicitly: a line of
            // 19, 20 and 18 gives 1 + 1 + 1 = 3 and takes the 0x100 bit, unless an earlier check
            // already returned.
            int count = GetNumberOfSameSymbolOnPaylineExcludingSubstituteWilds(payline, 19) +
                        GetNumberOfSameSymbolOnPaylineExcludingSubstituteWilds(payline, 20) +
                        GetNumberOfSameSymbolOnPaylineExcludingSubstituteWilds(payline, 21) +
                        GetNumberOfSameSymbolOnPaylineExcludingSubstituteWilds(payline, 18);
            if (count == 3)
            {
                paycode |= 0x100; // 256
                return paycode;
            }
            count = GetNumberOfSameSymbolOnPaylineExcludingSubstituteWilds(payline, 22) +
                    GetNumberOfSameSymbolOnPaylineExcludingSubstituteWilds(payline, 23) +
                    GetNumberOfSameSymbolOnPaylineExcludingSubstituteWilds(payline, 18);
            if (count == 3)
            {
                paycode |= PAYCODE_ANY_BUNNY; // 512
                return paycode;
            }
            // A line matched by no group above falls back to PAYCODE_ANY_SYMBOL, keeping any wild
            // bit already set.
            paycode |= PAYCODE_ANY_SYMBOL; // 1024

            return paycode;
        }

        bool DoesPaylineContainWildSymbol(WinningLineInfo payline)
        {
            int count = GetNumberOfWildSymbolsOnPayline(payline);
            return count > 0;
        }

        int GetNumberOfWildSymbolsOnPayline(WinningLineInfo payline)
        {
            // Counts index 18 together with any symbol whose SymbolIsWild is true.
            int count = GetNumberOfSameSymbolOnPayline(payline, 18);
            return count;
        }

        bool DoesPaylineContainThreeOfSymbolIndex(WinningLineInfo payline, int nSymbolIndex)
        {
            return DoesPaylineContainNumberOfSameSymbolIndex(payline, nSymbolIndex, 3);
        }

        bool DoesPaylineContainNumberOfSameSymbolIndex(WinningLineInfo payline, int nSymbolIndex, int nDesiredCount)
        {
            int count = GetNumberOfSameSymbolOnPayline(payline, nSymbolIndex);
            return count == nDesiredCount;
        }

        int GetNumberOfSameSymbolOnPayline(WinningLineInfo payline, int nSymbolIndex)
        {
            int count = 0;

            for (int pos = 0; pos < ((PhantomArrayList<HydraSymbol>)payline.GetSymbolsInPayline()).Size(); pos++)
            {
                // A position matches on the requested index or on any wild, so wilds raise every
                // symbol's count.
                if (((PhantomArrayList<HydraSymbol>)payline.GetSymbolsInPayline()).At(pos).GetIndex() == nSymbolIndex || ((PhantomArrayList<HydraSymbol>)payline.GetSymbolsInPayline()).At(pos).SymbolIsWild())
                    count++;
            }
            return count;
        }

        int GetNumberOfSameSymbolOnPaylineExcludingSubstituteWilds(WinningLineInfo payline, int nSymbolIndex)
        {
            int count = 0;
            
            for (int pos = 0; pos < ((PhantomArrayList<HydraSymbol>)payline.GetSymbolsInPayline()).Size(); pos++)
            {
                if ( ((PhantomArrayList<HydraSymbol>)payline.GetSymbolsInPayline()).At(pos).GetIndex() == nSymbolIndex )
                    count++;
            }
            return count;
        }

        #endregion

        #region State Overrides

        public override void UpdateFinishFreeSpinsTriggeredState()
        {
            float curTime = PhantomUtil.PhantomGetTimeMS();

            // With insta spins, all paylines count as shown and the timer is zeroed, so the
            // elapsed check below passes at once.
            if (bInstaSpinsEnabled)
            {
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = 0f;
            }

            if (m_bNeedToCheckPayoutStatus)
            {
                float maxTime = 0f;
                // maxTime stays 0 for insta spins, an empty task queue or a gig in play; otherwise
                // it is the first task's fTimeToShowTriggered.
                if (!bInstaSpinsEnabled && GetRelevantTaskQueue().Size() > 0)
                {
                    if( DoIsGigCurrentlyBeingPlayed() )
                    {
                        maxTime = 0f ;
                    }
                    else
                    {
                        maxTime = GetRelevantTaskQueue().First().fTimeToShowTriggered;
                    }
                }
                // Example: with the payout stamped at 1000 ms and fTimeToShowTriggered at 3000,
                // the accumulator update and payout check run once curTime exceeds 4000.
                if (GetRelevantTaskQueue().Size() == 0 || curTime - m_fStateUpdateTimer > maxTime)
                {
                    pSlotCelebrationManager.UpdateAccumulator();
                    CheckPayoutStatus();
                }
            }
        }

        #endregion

        #region Events

        public override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();
            // The same OnPayoutFinished method is removed in RemoveSlotEventListeners, so the pair
            // must keep naming one method for the removal to match.
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, OnPayoutFinished);
        }

        void OnPayoutFinished(SlotEvent e)
        {
            pAmbienceController_BaseGame.FadeOutAmbience();
        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, OnPayoutFinished);
        }

        #endregion
    }
}
