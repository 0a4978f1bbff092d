namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MoonGoddess
{
    /// <summary>
    /// Moon goddess math model.
    /// </summary>
    public class MoonGoddessMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// The STR_CONS t_ MAIN.
        /// </summary>
        private const string STR_CONST_MAIN = "Main";
        /// <summary>
        /// The STR_CONS t_ FREE.
        /// </summary>
        private const string STR_CONST_FREE = "Free";
        /// <summary>
        /// The STR_CONS t_ WHEELSTO p_ INDICES.
        /// </summary>
        private const string STR_CONST_WHEELSTOP_INDICES = "WheelStopIndices";
        /// <summary>
        /// The STR_CONS t_ WHEE l_ PRIZ e_ INDICES.
        /// </summary>
        private const string STR_CONST_WHEEL_PRIZE_INDICES = "WheelPrizeIndices";
        /// <summary>
        /// The STR_CONS t_ PRIZ e_ VALUES.
        /// </summary>
        private const string STR_CONST_PRIZE_VALUES = "WheelPrizeValues";

        /// <summary>
        /// The str_main_reel_weights.
        /// </summary>
        private string[] str_main_reel_weights =
            new string[]{
                "MainWeightedReel_1",
                "MainWeightedReel_2",
                "MainWeightedReel_3",
                "MainWeightedReel_4",
                "MainWeightedReel_5"
        };

        /// <summary>
        /// The str_free_reel_weights.
        /// </summary>
        private string[] str_free_reel_weights =
            new string[]{
                "FreeSpinWeightedReel_1",
                "FreeSpinWeightedReel_2",
                "FreeSpinWeightedReel_3",
                "FreeSpinWeightedReel_4",
                "FreeSpinWeightedReel_5"
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="RENNOTIA.Foundation.Slot.Hydra.Velranex.MoonGoddess.MoonGoddessMathModel"/> class.
        /// </summary>
        public MoonGoddessMathModel() : base()
        {
            // Each name here is a key the base model reads from the math file; a key missing from
            // that file leaves the matching table unavailable to the lookups below.
            sReelProbKeys.Add(STR_CONST_MAIN);
            sReelProbKeys.Add(STR_CONST_FREE);
            for (int i = 0; i < str_main_reel_weights.Length; i++)
            {
                sWeightKeys.Add(str_main_reel_weights[i]);
            }
            for (int i = 0; i < str_free_reel_weights.Length; i++)
            {
                sWeightKeys.Add(str_free_reel_weights[i]);
            }
            // Wheel stops are a weighted table, while prize indices and values are plain value
            // lists.
            sWeightKeys.Add(STR_CONST_WHEELSTOP_INDICES);
            sValueKeys.Add(STR_CONST_WHEEL_PRIZE_INDICES);
            sValueKeys.Add(STR_CONST_PRIZE_VALUES);
        }

        /// <summary>
        /// Gets the next reel stop.
        /// </summary>
        /// <param name="iReelSetId">I reel set identifier.</param>
        /// <param name="iReel">I reel.</param>
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            // Reel set 0 is the main game and 1 is free spins; the weight tables are indexed by
            // reel, so iReel must be 0 to 4.
            int iReelLength = iReelProbs[iReelSetId][iReel].Length;
            int iStop = -1;
            int iOffset = 3; // line up the top symbol to be aligned with the 2nd ID in the row

            // For any other reel set id, iStop stays -1 and the result is still reduced into range
            // rather than rejected.
            if(iReelSetId == 0)
            {
                iStop = GetWeightTable(str_main_reel_weights[iReel]).GetRandomID();
            }
            else if(iReelSetId == 1)
            {
                iStop = GetWeightTable(str_free_reel_weights[iReel]).GetRandomID();
            }

            // Adding iReelLength before the modulo keeps the result non-negative; with length 40
            // and a drawn stop of 1, (1 + 40 - 3) % 40 gives 38.
            return (iStop + iReelLength - iOffset) % iReelLength;
        }

        /// <summary>
        /// Gets the wheel probs.
        /// </summary>
        /// <returns>The wheel probs.</returns>
        public int[] GetWheelProbs()
        {
            // Returns the prize index list as an array, not weights; the weighted draw lives in
            // GetNextWheelStop.
            return GetArrayList(STR_CONST_WHEEL_PRIZE_INDICES).ToArray();
        }

        /// <summary>
        /// Gets the next wheel stop.
        /// </summary>
        /// <returns>The next wheel stop.</returns>
        public int GetNextWheelStop()
        {
            return GetWeightTable(STR_CONST_WHEELSTOP_INDICES).GetRandomID();
        }

        /// <summary>
        /// Gets the wheel prize value.
        /// </summary>
        /// <returns>The wheel prize value.</returns>
        /// <param name="iWheelStop">I wheel stop.</param>
        public int GetWheelPrizeValue(int iWheelStop)
        {
            // iWheelStop is a position in the WheelPrizeValues list, as returned by
            // GetNextWheelStop.
            return GetArrayListValueAt(STR_CONST_PRIZE_VALUES, iWheelStop);
        }
    }
}
