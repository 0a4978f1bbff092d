/*
 * Integer constants for a five-reel slot game: symbol ids with the three wild multipliers first,
 * coordinate ids, and the main reel set's index.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.WinningTimes {

    public class WinningTimesSlotEnums {
        /// <summary>
        /// Symbol ids run contiguously from 0, so SYMBOL_COUNT, 10, is one past the last id.
        /// </summary>
        public const int SYMBOL_WILD_TWO_X = 0;
        public const int SYMBOL_WILD_THREE_X = 1;
        public const int SYMBOL_WILD_FIVE_X = 2;
        public const int SYMBOL_A = 3;
        public const int SYMBOL_B = 4;
        public const int SYMBOL_C = 5;
        public const int SYMBOL_D = 6;
        public const int SYMBOL_E = 7;
        public const int SYMBOL_F = 8;
        public const int SYMBOL_G = 9;
        public const int SYMBOL_COUNT = 10;
        /// <summary>
        /// Coordinate ids also run contiguously, and each five-id group is offset by reel, e.g.
        /// reel 3 is COORDS_Reel1 + 2 = 8.
        /// </summary>
        public const int COORDS_CenterCoord = 0;
        public const int COORDS_ReelFrame1 = 1;
        public const int COORDS_ReelFrame2 = 2;
        public const int COORDS_ReelFrame3 = 3;
        public const int COORDS_ReelFrame4 = 4;
        public const int COORDS_ReelFrame5 = 5;
        public const int COORDS_Reel1 = 6;
        public const int COORDS_Reel2 = 7;
        public const int COORDS_Reel3 = 8;
        public const int COORDS_Reel4 = 9;
        public const int COORDS_Reel5 = 10;
        public const int COORDS_ReelHack1 = 11;
        public const int COORDS_ReelHack2 = 12;
        public const int COORDS_ReelHack3 = 13;
        public const int COORDS_ReelHack4 = 14;
        public const int COORDS_ReelHack5 = 15;
        public const int COORDS_SymbolSize = 16;
        public const int COORDS_COUNT = 17;
        public const int REELSET_MAIN = 0;
        /// <summary>
        /// Equals the size of each five-entry coordinate group above.
        /// </summary>
        public const int REEL_SET_NUMREELS = 5;
    }
}
