/*
 * Extends the Hydra math model with per-reel wild multipliers for this game and registers its
 * reel-probability, weight-table and free-spin keys. Each time symbols are set through
 * SetHydraClumpSymbols, the multipliers for reels 2 and 4 are rolled first and then stay readable
 * through the getters. Cheat setters can pin either roll.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
    public class MajesticStagHDMathModel : HydraPhantomMathModel
    {
        protected const string WILDMULTIPLIER_REEL_2 = "WildMultOnReel2";

        protected const string WILDMULTIPLIER_REEL_4 = "WildMultOnReel4";

        /// <summary>
        /// Holds one multiplier per reel; only entries 1 and 3 (reels 2 and 4) ever change from 1.
        /// </summary>
        protected int[] pWildMultipliers;

        /// <summary>
        /// A value of -1 means no cheat; any value of 0 or more replaces the weighted roll and
        /// stays in force until it is set back below 0.
        /// </summary>
        private int iCheatReel2Multiplier = -1;

        private int iCheatReel4Multiplier = -1;

        public MajesticStagHDMathModel()
        {
            sReelProbKeys.Add("Main");
            sReelProbKeys.Add("Free");
            sWeightKeys.Add(WILDMULTIPLIER_REEL_2);
            sWeightKeys.Add(WILDMULTIPLIER_REEL_4);
            sFSKeys.Add("FSCount");
            sFSKeys.Add("FSRetriggerCount");
            pWildMultipliers = new int[] { 1, 1, 1, 1, 1 };
        }

        protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
        {
            // Rolling before the base call keeps the multipliers in step with the symbols set for
            // this spin.
            RollForWildMultipliers(bDoingFreeSpins);
            return base.SetHydraClumpSymbols(bDoingFreeSpins);
        }

        protected void RollForWildMultipliers(bool bDoingFreeSpins)
        {
            if (bDoingFreeSpins)
            {
                // For example, after SetCheatReel2Multiplier(5), entry 1 becomes 5 and the
                // "WildMultOnReel2" table is not used.
                pWildMultipliers[1] = iCheatReel2Multiplier > -1 ? iCheatReel2Multiplier : GetWeightTable(WILDMULTIPLIER_REEL_2).GetRandomID();
                pWildMultipliers[3] = iCheatReel4Multiplier > -1 ? iCheatReel4Multiplier : GetWeightTable(WILDMULTIPLIER_REEL_4).GetRandomID();
            }
            else
            {
                // In base-game spins both multipliers are reset to 1, so a value from free spins
                // does not carry over.
                pWildMultipliers[1] = 1;
                pWildMultipliers[3] = 1;
            }
        }

        public int GetFreeSpinAwards(int numBonusSymbols)
        {
            return GetNumberOfInitialFreeSpins(numBonusSymbols);
        }

        public int GetFreeSpinRetriggerAwards(int numBonusSymbols)
        {
            return GetNumberOfRetriggerFreeSpins(numBonusSymbols);
        }

        public int GetReel2Multiplier()
        {
            return pWildMultipliers[1];
        }

        public int GetReel4Multiplier()
        {
            return pWildMultipliers[3];
        }

        public void SetCheatReel2Multiplier(int multiplier)
        {
            this.iCheatReel2Multiplier = multiplier;
        }

        public void SetCheatReel4Multiplier(int multiplier)
        {
            this.iCheatReel4Multiplier = multiplier;
        }

        public int GetBonusScatterPay(int numBonusSymbols)
        {
            // A count of 1 to 5 maps to pay column 0 to 4 of symbol 12, the bonus symbol; 3
            // symbols, for example, read column 2, and 0 or more than 5 pays nothing.
            if (numBonusSymbols > 0 && numBonusSymbols < 6)
                return GetHydraSymbolPay(12, numBonusSymbols - 1);

            return 0;
        }

    }
}
