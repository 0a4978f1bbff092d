/*
 * A reel set whose reels land hot zone symbols over a companion reel set. After each spin,
 * SpinAllReels records which companion positions are covered, in companion row numbers. While
 * bIsUsingCompanionReel is set, GetHydraSymbolImage reads symbols from the companion and swaps
 * covered ones for each reel's hot zone equivalent, so GetDummyPaylines, GetHotZoneChangedSymbol
 * and scatter counting see the changed companion grid; each sets the flag around its call and
 * clears it afterwards.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD
{
    public class HotZoneReelSet : HydraLinkedReelSet
    {
        public const int NOT_A_HOT_ZONE = -1;

        PhantomArrayList<int> pList_HotZoneSymbolIndices;
        int[][] hotZonePositionsThisSpin;

        HydraReelSet pReelSet_Companion;
        bool bIsUsingCompanionReel;

        public HotZoneReelSet(int nHotZoneSymbolIndex, HydraReelSet companionReel)
		{
            pList_HotZoneSymbolIndices = new PhantomArrayList<int>();
            AddHotZoneSymbolIndex(nHotZoneSymbolIndex);
            pReelSet_Companion = companionReel;
            bIsUsingCompanionReel = false;
            // Attaches a multiplier delegate that returns 1 and a reel-landed delegate that does
            // nothing.
            AttachGetMultiplierForPayoutDelegate(new DelegateGetMultiplierForPayout(DoNothingGetMultiplier));
            AttachHandleReelLandedEventDelegate(new DelegateHandleReelLandedEvent(DoNothingHandleReelLandedEvent));
		}

        #region Accessors

        public int[][] HotZonePositionsThisSpin
        {
            get
            {
                return hotZonePositionsThisSpin;
            }
        }

        #endregion

        #region Public Functions

        public void AddHotZoneSymbolIndex( int nSymbolIndex )
        {
            pList_HotZoneSymbolIndices.Add(nSymbolIndex);
        }

        public int[][] GetHotZonePositionsRelativeToCompanionReelset()
        {
            // Rows are sized to the companion's visible rows + 1 so companion row numbers can
            // index directly; slot 0 and any row outside the valid range are never written and
            // keep the int default of 0.
            int[][] hotZones = new int[pReelSet_Companion.GetNumberOfReels()][];

            for (int reel = 0; reel < GetNumberOfReels(); reel++)
            {
                HotZoneReel thisReel = (pListReels.At(reel) as HotZoneReel);
                hotZones[reel] = new int[pReelSet_Companion.GetNumberOfVisibleRowsForReel(reel) + 1];

                for (int row = thisReel.FirstValidHotZoneRow; row <= thisReel.LastValidHotZoneRow; row++)
                {
                    int thisSymbol = GetSymbolImageIndex(reel, row);
                    int adjustedRow = AdjustRowToCompanion(row, thisReel);

                    if (IsSymbolIndexAHotZoneSymbol(thisSymbol))
                    {
                        hotZones[reel][adjustedRow] = thisSymbol;
                    }
                    else
                    {
                        hotZones[reel][adjustedRow] = NOT_A_HOT_ZONE;
                    }
                }
            }

            return hotZones;
        }

        public int AdjustRowToCompanion(int nThisRow, HotZoneReel thisReel)
        {
            // Shifts rows so the first valid hot zone row becomes companion row 1: with
            // FirstValidHotZoneRow 3, row 3 maps to 1 and row 5 to 3.
            return (nThisRow - (thisReel.FirstValidHotZoneRow - 1));
        }

        #endregion

        #region Virtual Overrides

        public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
        {
            base.SpinAllReels(firstReelSpinDuration, mathModel );

            // Recorded right after the base spin, so the covered positions match this spin's
            // result.
            hotZonePositionsThisSpin = GetHotZonePositionsRelativeToCompanionReelset();
        }

        #endregion

        #region Private Functions

        bool IsSymbolIndexAHotZoneSymbol(int nSymbol)
        {
            return pList_HotZoneSymbolIndices.Contains(nSymbol);
        }

        #endregion

        #region HydraReelset Overrides

        public override PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool doingFreeSpins)
        {
            // The flag is set only for the base call, so the dummy paylines are built from the
            // companion grid with hot zones applied.
            bIsUsingCompanionReel = true;
            PhantomArrayList<WinningLineInfo> payLines = base.GetDummyPaylines(totalBet, betPerLine, doingFreeSpins);
            bIsUsingCompanionReel = false;
            return payLines;
        }

        public override void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
        {
            int i = 0;
            int row;
            // The scatter symbol is found by scanning reel 0's symbol list; with none present, no
            // scatter pay is made.
            HydraSymbol[] thisReelSymbols = pListReels[0].pListSymbols;
            HydraSymbol scatterSymbol = null;

            for (i = 0; i < thisReelSymbols.Length; i++)
            {
                if (thisReelSymbols[i] != null && thisReelSymbols[i].IsScatterSymbol())
                {
                    scatterSymbol = thisReelSymbols[i];
                    break;
                }
            }

            if (scatterSymbol == null)
                return;

            bool scatterPayMustBeAdjacent = scatterSymbol.ScatterPayMustBeAdjacent();

            int reel = 0;
            int totalCount = 0;

            PhantomArrayList<HydraSymbol> scatterSymbolMatches = new PhantomArrayList<HydraSymbol>();
            for (reel = 0; reel < GetNumberOfReels(); reel++)
            {
                bool reelHasAtleast1Scatter = false;
                int first_row = 1;
                // In companion mode the count starts at the reel's first valid hot zone row
                // instead of row 1.
                if (bIsUsingCompanionReel)
                {
                    HotZoneReel thisReel = (pListReels.At(reel) as HotZoneReel);
                    first_row = thisReel.FirstValidHotZoneRow;
                }
                for (row = first_row; row < pListReels[reel].iVisibleRowCount + 1; row++)
                {
                    HydraSymbol symbol = GetHydraSymbolImage(reel, row);

                    if (symbol.IsScatterSymbol())
                    {
                        reelHasAtleast1Scatter = true;
                        scatterSymbolMatches.Add(symbol);
                        totalCount++;

                        if (symbol.CountOneScatterPerReel())
                        {
                            break; //One per reel, go to next reel
                        }
                    }
                }

                // For adjacent-only scatters, counting stops at the first reel without a scatter.
                if (scatterPayMustBeAdjacent && !reelHasAtleast1Scatter)
                    break;
            }

            WinningLineInfo wli = new WinningLineInfo();

            int multiplier = 1;
            if (PaylineUsesMultiplierForPayout(scatterSymbolMatches, -1))
                multiplier = GetMultiplierForPayout();

            // Example: 3 scatters, 0 hidden, a symbol pay of 5, totalBet 40 and multiplier 1 give
            // 5 * 40 * 1 = 200 credits.
            long crWon = scatterSymbol.GetSymbolPay(totalCount + nHiddenScatterSymbols) * totalBet * multiplier;

            if (crWon > 0)
            {
                wli.SetWinningHydraSymbol(scatterSymbol);
                wli.SetSymbolsInPayline(scatterSymbolMatches);
                wli.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                wli.paylineIndex = -1;
                wli.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1f);
                wli.creditsWon = crWon;
                wli.winningSymbolCount = totalCount;
                wli.ClearWinningSymbols();
                wli.AddWinningSymbol(scatterSymbol.GetIndex());
                wli.iPaylineMultiplier = multiplier;

                for (reel = 0; reel < pListReels.Size(); reel++)
                {
                    int first_row = 1;
                    if (bIsUsingCompanionReel)
                    {
                        HotZoneReel thisReel = (pListReels.At(reel) as HotZoneReel);
                        first_row = thisReel.FirstValidHotZoneRow;
                    }
                    // Positions are marked by the index that GetSymbolImageIndex reports, using
                    // the same starting row as the count above.
                    for (row = first_row; row <= pListReels[reel].iVisibleRowCount; row++)
                    {
                        if (GetSymbolImageIndex(reel, row) == scatterSymbol.GetIndex())
                            wli.AddSymbolOfInterest(reel, row);
                    }
                }

                wli.text = GetLinePayTextForPayline(-1, crWon, GetMultiplierForPayout());

                AddWinningLine(wli);

                // The scatter-pay event is broadcast only when no free spin win offset is being
                // calculated.
                if (!bCalculatingFreeSpinWinOffset)
                    SlotEventDispatcher.Broadcast(new SlotEventScatterPay(totalCount, doingFreeSpins, wli.creditsWon));
            }
        }

        public int GetFirstRowForReel(int iReelID)
        {
            return (pListReels.At(iReelID) as HotZoneReel).FirstValidHotZoneRow;
        }

        public int GetLastRowForReel(int iReelID)
        {
            return (pListReels.At(iReelID) as HotZoneReel).LastValidHotZoneRow;
        }

        #endregion

        #region Reelset_Override
        public override HydraSymbol GetHydraSymbolImage(int reel, int row)
        {
            if (bIsUsingCompanionReel)
            {
                HotZoneReel thisReel = (pListReels.At(reel) as HotZoneReel);
                int adjustedRow = AdjustRowToCompanion(row, thisReel);

                HydraSymbol symbol = pReelSet_Companion.GetHydraSymbolImage(reel, adjustedRow);

                // Only covered positions are swapped; uncovered ones return the companion's symbol
                // as is.
                if (IsPositionCoveredByAHotZone(reel, adjustedRow))
                {
                    symbol = thisReel.GetHotZoneCoveredEquivalentSymbol(symbol);
                }

                return symbol;
            }
            else
            {
                return base.GetHydraSymbolImage(reel, row);
            }
        }

        public HydraSymbol GetHotZoneChangedSymbol(int reel, int row)
        {
            bIsUsingCompanionReel = true;
            HydraSymbol symbol = GetHydraSymbolImage(reel, row);
            bIsUsingCompanionReel = false;

            return symbol;
        }

        public bool DidAtLeastOneHotZoneLandOnVisibleRows()
        {
            for (int reel = 0; reel < hotZonePositionsThisSpin.Length; reel++)
            {
                // Starts at row 1 because slot 0 of each row array is never written.
                for(int row = 1; row < hotZonePositionsThisSpin[reel].Length; row++)
                {
                    if (IsPositionCoveredByAHotZone(reel, row))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IsPositionCoveredByAHotZone(int iReel, int iRow)
        {
            return (hotZonePositionsThisSpin[iReel][iRow] != NOT_A_HOT_ZONE);
        }

        public PhantomRect GetRectToUseForCheating()
        {
            HydraSlotReel pReelToCheat = pListReels.Last();
            // The clip rect is cloned before it is moved, giving a rect one reel width to the
            // right of the last reel.
            PhantomRect pRectToCheat = pReelToCheat.GetClipRect().Clone();
            pRectToCheat.x += pRectToCheat.w;
            return pRectToCheat;
        }
        #endregion

        private int DoNothingGetMultiplier()
        {
            return 1;
        }

        private void DoNothingHandleReelLandedEvent(int reelSetID, int reelID)
        {
        }
    }
}
