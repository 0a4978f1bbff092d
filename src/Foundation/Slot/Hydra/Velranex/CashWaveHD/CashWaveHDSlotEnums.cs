/*
 * Integer constants shared by the game's asset, math and reel code: symbol indices, reel set ids,
 * feature mode codes, composition slots and per-texture coordinate slots. Each index group starts
 * at 0 and ends with a _COUNT constant one past its last entry, and that constant is used to size
 * arrays; AECOMP_COUNT, for instance, sizes aeCompAnims.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWaveHD
{
  public class CashWaveHDSlotEnums {
        // Enums, Static Fields

        //Symbols array
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_GIRL = 1;
        public const int SYMBOL_BUS = 2;
        public const int SYMBOL_TOWEL = 3;
        public const int SYMBOL_FLIP_FLOPS = 4;
        public const int SYMBOL_ACE = 5;
        public const int SYMBOL_KING = 6;
        public const int SYMBOL_QUEEN = 7;
        public const int SYMBOL_JACK = 8;
        public const int SYMBOL_TEN = 9;
        public const int SYMBOL_NINE = 10;
        public const int SYMBOL_BONUS = 11;
        /// <summary>
        /// Twelve symbols, 0 to 11; the asset map repeats this count as the literal 12 in
        /// SetupSymbols.
        /// </summary>
        public const int SYMBOL_COUNT = 12;

        /// <summary>
        /// The reel set id indexes the math model's probability and weight table arrays, where 0
        /// reads the "Main" and "BaseR_" data and 1 reads the "Free" and "FSR_" data.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

//Feature Modes
        public const int BONUS_TRANS_IN = 91;
        public const int BONUS_CLICK_TO_CONTINUE = 92;
        public const int BONUS_FREE_SPINS = 93;
        public const int BONUS_RETRIGGER = 94;
        public const int BONUS_TALLY = 95; //aka outro
        public const int BONUS_TRANS_OUT = 96;
        public const int BONUS_FIVE_OF_A_KIND = 97;
        public const int BONUS_WILD_WAVE = 98; //aka Sticky Wilds
        public const int BONUS_MUSIC_SYNC = 99;


//AeComp Assets
        public const int AECOMP_FOK = 0;
        public const int AECOMP_WILD_TALL = 1;
        public const int AECOMP_SPIN_TO_START = 2;
        public const int AECOMP_WAVE_TRANS_LTR = 3;
        public const int AECOMP_WAVE_TRANS_RTL = 4;
        public const int AECOMP_SYM_FREE = 5;
        public const int AECOMP_SYM_FREE_HIT = 6;
        public const int AECOMP_SYM_WILD_MAIN = 7;
        public const int AECOMP_SYM_GIRL_MAIN = 8;
        public const int AECOMP_SYM_GIRL_FREE = 9;
        public const int AECOMP_HELP_1 = 10;
        public const int AECOMP_HELP_2 = 11;
        public const int AECOMP_HELP_3 = 12;
        public const int AECOMP_HELP_4 = 13;
        public const int AECOMP_HELP_5 = 14;
        /// <summary>
        /// Sizes aeCompAnims and bounds its fill loop, so a new composition needs a new index here,
        /// a raised count and a name at the same position.
        /// </summary>
        public const int AECOMP_COUNT = 15;

        //Coord values per Texture
        public const int COORDS_PLT_XX_Back_L0_BackgroundDay = 0;
        public const int COORDS_PLT_B1_Back_L1_BackgroundNight = 1;
        public const int COORDS_TRN_XX_Over_L1_EdgeSurfer = 2;
        public const int COORDS_FRM_B1_Brdr_BL = 3;
        public const int COORDS_FRM_B1_Brdr_B = 4;
        public const int COORDS_FRM_B1_Brdr_BR = 5;
        public const int COORDS_FRM_B1_Brdr_R = 6;
        public const int COORDS_FRM_B1_Brdr_TR = 7;
        public const int COORDS_FRM_B1_Brdr_T = 8;
        public const int COORDS_FRM_B1_Brdr_TL = 9;
        public const int COORDS_FRM_B1_Brdr_L = 10;
        public const int COORDS_PLT_B1_Back_SH1382 = 11;
        public const int COORDS_PLT_BG_Back_SH1382 = 12;
        public const int COORDS_FRM_BG_Brdr_T = 13;
        public const int COORDS_FRM_BG_Brdr_TR = 14;
        public const int COORDS_FRM_BG_Brdr_R = 15;
        public const int COORDS_FRM_BG_Brdr_BR = 16;
        public const int COORDS_FRM_BG_Brdr_B = 17;
        public const int COORDS_FRM_BG_Brdr_BL = 18;
        public const int COORDS_FRM_BG_Brdr_L = 19;
        public const int COORDS_FRM_BG_Brdr_TL = 20;
        /// <summary>
        /// The five reel slots are consecutive, so reel r counted from 0 is COORDS_PLT_XX_Reel_01 +
        /// r; for example, reel 2 gives 23, which is Reel_03.
        /// </summary>
        public const int COORDS_PLT_XX_Reel_01 = 21;
        public const int COORDS_PLT_XX_Reel_02 = 22;
        public const int COORDS_PLT_XX_Reel_03 = 23;
        public const int COORDS_PLT_XX_Reel_04 = 24;
        public const int COORDS_PLT_XX_Reel_05 = 25;
        public const int COORDS_FRM_XX_Back_MainTitle = 26;
        public const int COORDS_PAY_P5_L7_PayCharts = 27;
        public const int COORDS_PAY_P4_L7_HelpText = 28;
        public const int COORDS_PAY_P3_L7_HelpText = 29;
        public const int COORDS_PAY_P2_L7_HelpText = 30;
        public const int COORDS_PAY_P1_L7_PaySymbols = 31;
        public const int COORDS_PAY_XX_L8_SmallLogo = 32;
        public const int COORDS_TRN_B1_Over_L3_Congrats = 33;
        public const int COORDS_TRN_B1_Tally_L4_RewardFrame = 34;
        public const int COORDS_TRN_B1_Tally_L5_RewardText = 35;
        public const int COORDS_TRN_B1_In_Over_L4_FreeGameIntro = 36;
        public const int COORDS_TRN_B1_In_Over_L4_FreeGameIntro_Bottom = 37;
        public const int COORDS_TRN_B1_In_Over_L4_FreeGameIntro_Top = 38;
        public const int COORDS_TRN_B1_In_Over_L5_PressSpin = 39;
        public const int COORDS_CEL_B1_Over_L6_FiveOfAKind_Post = 40;
        public const int COORDS_CEL_B1_Over_L6_FiveOfAKind_Sign = 41;
        /// <summary>
        /// One past the last coordinate slot, 41, so it equals the number of slots.
        /// </summary>
        public const int COORDS_COUNT = 42;
    }
}
