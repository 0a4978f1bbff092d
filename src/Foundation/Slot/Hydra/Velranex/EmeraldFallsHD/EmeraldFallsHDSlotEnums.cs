/*
 * Groups the integer constants this game uses for reel sets, symbol ids, bonus states, pick-em
 * phases and coordinate slots; the class holds no state.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EmeraldFallsHD {

    public class EmeraldFallsHDSlotEnums {

        /// <summary>
        /// There are two reelsets for this game:
        /// 
        /// MAIN is the base game reelsets
        /// FREE is for the free spins and is a special reelset
        /// </summary>
        public const int
            REEL_SET_MAIN = 0,
            REEL_SET_FREE = 1,
            REEL_SET_COUNT = 2,
            REELS_FREESPIN_SAMPLE_COUNT = 10;

        /// <summary>
        /// Symbol ids run from 0 to 11, and SYMBOL_FS_COUNT is set one below SYMBOL_XX_COUNT.
        /// </summary>
        public const int
            SYMBOL_XX_WILD = 0,
            SYMBOL_XX_LOGO = 1,
            SYMBOL_XX_GEM = 2,
            SYMBOL_XX_FALLS = 3,
            SYMBOL_XX_A = 4,
            SYMBOL_XX_K = 5,
            SYMBOL_XX_Q = 6,
            SYMBOL_XX_J = 7,
            SYMBOL_XX_10 = 8,
            SYMBOL_XX_9 = 9,
            SYMBOL_XX_FREEGAMES = 10,
            SYMBOL_XX_BONUS = 11,
            SYMBOL_XX_COUNT = 12,
            SYMBOL_FS_COUNT = 11;

        /// <summary>
        /// Bonus state ids run from 0 to 6 with no gaps.
        /// </summary>
        public const int
            BONUS_FREE_SPINS = 0,
            BONUS_TRANS_IN = 1,
            BONUS_TRANS_OUT = 2,
            BONUS_RETRIGGER = 3,
            BONUS_TALLY = 4,
            BONUS_FIVE_OF_A_KIND = 5,
            BONUS_PICKEM = 6;

        /// <summary>
        /// PICKEM_INTRO to PICKEM_OUTRO are phase ids. PICKEM_NUMBER_PRIZES is a count used as the
        /// prize loop bound in EmeraldFallsHDMathModel; it shares the value 3 with PICKEM_OUTRO but
        /// is not a phase.
        /// </summary>
        public const int
            PICKEM_INTRO = 0,
            PICKEM_WAIT = 1,
            PICKEM_PICK = 2,
            PICKEM_OUTRO = 3,
            PICKEM_NUMBER_PRIZES = 3;

        /// <summary>
        /// Each group of reel entries is numbered from reel 4 down to reel 0, so reel n sits at its
        /// group base plus 4 minus n. For example, COORDS_REEL_1 is 1 + 3 = 4, and
        /// COORDS_hackedReelRect_1 is 6 + 3 = 9.
        /// </summary>
        public const int
            COORDS_PLT_Green = 0,
           
            COORDS_REEL_4 = 1,
            COORDS_REEL_3 = 2,
            COORDS_REEL_2 = 3,
            COORDS_REEL_1 = 4,
            COORDS_REEL_0 = 5,

            COORDS_hackedReelRect_4 = 6,
            COORDS_hackedReelRect_3 = 7,
            COORDS_hackedReelRect_2 = 8,
            COORDS_hackedReelRect_1 = 9,
            COORDS_hackedReelRect_0 = 10,

            COORDS_HackedSpinRect_4 = 11,
            COORDS_HackedSpinRect_3 = 12,
            COORDS_HackedSpinRect_2 = 13,
            COORDS_HackedSpinRect_1 = 14,
            COORDS_HackedSpinRect_0 = 15,

            COORDS_CEL_Congrats_Clip_Rect = 16,
            COORDS_SYM_Rect = 17,
            COORDS_COUNT = 18;

        public EmeraldFallsHDSlotEnums() { }
    }
}
