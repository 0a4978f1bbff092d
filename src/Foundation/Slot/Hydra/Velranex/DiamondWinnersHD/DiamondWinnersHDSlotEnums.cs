/*
 * Holds the fixed numeric ids for one 5 by 5 slot game: reel sets, game states, symbols, jackpot
 * levels, art components, particles, screen rectangles, bonus codes, respin and free spin
 * transition steps, and animation layer indices. All are compile-time constants, so every user
 * reads them through the class name and no shared state exists. Several groups use matching
 * numbers so that an id from one group can index another, and most groups end in a _COUNT that is
 * one past the last id, for sizing arrays.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD {
	/// <summary>
	/// Has only const members, so it is used through the type name and an instance adds nothing.
	/// </summary>
	public class DiamondWinnersHDSlotEnums {
		
		/// <summary>
		/// Reel set ids run 0 to 3 in the same order as the STATE_ ids below, so STATE_FREE_SPIN
		/// (1) and REEL_SET_FREE (1) line up, and changing one group means changing the other to
		/// keep that match.
		/// </summary>
		public const System.Int32 REEL_SET_MAIN = 0;
		public const System.Int32 REEL_SET_FREE = 1;
		public const System.Int32 REEL_SET_MAJOR_RESPIN = 2;
		public const System.Int32 REEL_SET_ROYAL_RESPIN = 3;
		/// <summary>
		/// One past the last reel set id, so an array sized with it has a slot for each of the four
		/// sets.
		/// </summary>
		public const System.Int32 REEL_SET_COUNT = 4;
		public const System.Int32 NUM_COLUMNS = 5;
		public const System.Int32 NUM_VISIBLE_ROWS = 5;
		/// <summary>
		/// Equals NUM_COLUMNS times NUM_VISIBLE_ROWS (5 times 5 is 25), so there is one reel id per
		/// visible cell, from 0 to 24.
		/// </summary>
		public const System.Int32 NUM_REELS = 25;
		/// <summary>
		/// If reel ids run across a 5-wide grid, id 2 is row 0 column 2, 6 is row 1 column 1 and 10
		/// is row 2 column 0. Tracing all eight spots this way gives a ring around centre id 12.
		/// The same set comes out whether ids run by row or by column.
		/// </summary>
		public const System.Int32 REEL_ID_FOR_DIAMOND_LINE_SPOT_1 = 2;
		public const System.Int32 REEL_ID_FOR_DIAMOND_LINE_SPOT_2 = 6;
		public const System.Int32 REEL_ID_FOR_DIAMOND_LINE_SPOT_3 = 8;
		public const System.Int32 REEL_ID_FOR_DIAMOND_LINE_SPOT_4 = 10;
		public const System.Int32 REEL_ID_FOR_DIAMOND_LINE_SPOT_5 = 14;
		public const System.Int32 REEL_ID_FOR_DIAMOND_LINE_SPOT_6 = 16;
		public const System.Int32 REEL_ID_FOR_DIAMOND_LINE_SPOT_7 = 18;
		public const System.Int32 REEL_ID_FOR_DIAMOND_LINE_SPOT_8 = 22;
		/// <summary>
		/// Matches the eight REEL_ID_FOR_DIAMOND_LINE_SPOT constants above, so adding or removing a
		/// spot means updating this count.
		/// </summary>
		public const System.Int32 REEL_COUNT_FOR_DIAMOND_LINE = 8;
		/// <summary>
		/// Symbol ids run 0 to 9 and equal the AECOMP_SYM_ ids with the same suffix, so a symbol id
		/// can pick its art component directly.
		/// </summary>
		public const System.Int32 SYMBOL_WILD = 0;
		public const System.Int32 SYMBOL_WHITE_DIAMOND = 1;
		public const System.Int32 SYMBOL_ORANGE_DIAMOND = 2;
		public const System.Int32 SYMBOL_HEART = 3;
		public const System.Int32 SYMBOL_ACE = 4;
		public const System.Int32 SYMBOL_KING = 5;
		public const System.Int32 SYMBOL_QUEEN = 6;
		public const System.Int32 SYMBOL_JACK = 7;
		public const System.Int32 SYMBOL_TEN = 8;
		public const System.Int32 SYMBOL_BONUS = 9;
		/// <summary>
		/// One past SYMBOL_BONUS (9), used as the size of per-symbol tables.
		/// </summary>
		public const System.Int32 SYMBOL_COUNT = 10;
		/// <summary>
		/// This group has no count constant, so code sizing a table for it must use
		/// JACKPOT_LEVEL_ROYAL plus one (4).
		/// </summary>
		public const System.Int32 JACKPOT_LEVEL_MAJOR_A = 0;
		public const System.Int32 JACKPOT_LEVEL_MAJOR_B = 1;
		public const System.Int32 JACKPOT_LEVEL_MAJOR_C = 2;
		public const System.Int32 JACKPOT_LEVEL_ROYAL = 3;
		public const System.Int32 STATE_BASE_SPIN = 0;
		public const System.Int32 STATE_FREE_SPIN = 1;
		public const System.Int32 STATE_MAJOR_RESPIN = 2;
		public const System.Int32 STATE_ROYAL_RESPIN = 3;
		/// <summary>
		/// The first ten component ids mirror the SYMBOL_ ids and must stay in step with them. Reel
		/// plates, pay charts and other art follow from 10 on.
		/// </summary>
		public const System.Int32 AECOMP_SYM_WILD = 0;
		public const System.Int32 AECOMP_SYM_WHITE_DIAMOND = 1;
		public const System.Int32 AECOMP_SYM_ORANGE_DIAMOND = 2;
		public const System.Int32 AECOMP_SYM_HEART = 3;
		public const System.Int32 AECOMP_SYM_ACE = 4;
		public const System.Int32 AECOMP_SYM_KING = 5;
		public const System.Int32 AECOMP_SYM_QUEEN = 6;
		public const System.Int32 AECOMP_SYM_JACK = 7;
		public const System.Int32 AECOMP_SYM_TEN = 8;
		public const System.Int32 AECOMP_SYM_BONUS = 9;
		public const System.Int32 AECOMP_BG_REELPLATE = 10;
		public const System.Int32 AECOMP_FS_REELPLATE = 11;
		public const System.Int32 AECOMP_DIAMOND_LINE_REELPLATE = 12;
		/// <summary>
		/// Eight pay chart ids run in a row from 13 to 20, so page n (1 to 8) is AECOMP_PAYCHART_1
		/// plus n minus 1, for example page 4 is 13 plus 3, which is 16.
		/// </summary>
		public const System.Int32 AECOMP_PAYCHART_1 = 13;
		public const System.Int32 AECOMP_PAYCHART_2 = 14;
		public const System.Int32 AECOMP_PAYCHART_3 = 15;
		public const System.Int32 AECOMP_PAYCHART_4 = 16;
		public const System.Int32 AECOMP_PAYCHART_5 = 17;
		public const System.Int32 AECOMP_PAYCHART_6 = 18;
		public const System.Int32 AECOMP_PAYCHART_7 = 19;
		public const System.Int32 AECOMP_PAYCHART_8 = 20;
		public const System.Int32 AECOMP_FS_TRN_IN = 21;
		public const System.Int32 AECOMP_SYM_BLACK_BG = 22;
		public const System.Int32 AECOMP_DIAMOND_LINE_SYM_FRAMES = 23;
		public const System.Int32 AECOMP_FS_PRESS_TO_START = 24;
		public const System.Int32 AECOMP_LOCK_FOR_WILD_SYM = 25;
		public const System.Int32 AECOMP_SYM_WHITE_DIAMOND_ANIM = 26;
		public const System.Int32 AECOMP_SYM_ORANGE_DIAMOND_ANIM = 27;
		public const System.Int32 AECOMP_SYM_HEART_ANIM = 28;
		/// <summary>
		/// One past AECOMP_SYM_HEART_ANIM (28), so new components go at 29 and this count moves up
		/// with them.
		/// </summary>
		public const System.Int32 AECOMP_COUNT = 29;
		public const System.Int32 PARTICLE_RISING_PINK_BLOBS = 0;
		public const System.Int32 PARTICLE_COUNT = 1;
		/// <summary>
		/// The 25 reel rectangles are numbered in reverse. The index for group NN and letter L is
		/// (4 minus NN) times 5 plus (4 minus the letter's place, A being 0). For example 02_C
		/// gives 2 times 5 plus 2, which is 12, and 00_A gives 24.
		/// </summary>
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_04_E = 0;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_04_D = 1;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_04_C = 2;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_04_B = 3;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_04_A = 4;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_03_E = 5;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_03_D = 6;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_03_C = 7;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_03_B = 8;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_03_A = 9;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_02_E = 10;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_02_D = 11;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_02_C = 12;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_02_B = 13;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_02_A = 14;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_01_E = 15;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_01_D = 16;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_01_C = 17;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_01_B = 18;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_01_A = 19;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_00_E = 20;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_00_D = 21;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_00_C = 22;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_00_B = 23;
		public const System.Int32 COORDS_PLT_BG_Reel_Rect_00_A = 24;
		/// <summary>
		/// The three single rectangles follow the 25 reel rectangles at 25 to 27, and COORDS_COUNT
		/// (28) is one past them.
		/// </summary>
		public const System.Int32 COORDS_Credit_Tally_Rect = 25;
		public const System.Int32 COORDS_Respin_Credit_Rect = 26;
		public const System.Int32 COORDS_SYM_Rect = 27;
		public const System.Int32 COORDS_COUNT = 28;
		/// <summary>
		/// Bonus codes start at 92 rather than 0 and run in a row to 97. There is no count
		/// constant, so a table indexed by them would need an offset of 92.
		/// </summary>
		public const System.Int32 BONUS_FREE_SPINS = 92;
		public const System.Int32 BONUS_TRANS_IN_FS = 93;
		public const System.Int32 BONUS_DIAMOND_LINE = 94;
		public const System.Int32 BONUS_FIVE_OF_A_KIND = 95;
		public const System.Int32 BONUS_DIAMOND_RESPIN = 96;
		public const System.Int32 BONUS_TRANS_OUT_FS = 97;
		/// <summary>
		/// Steps of the respin feature, from entry through idle and spin to exit.
		/// RESPIN_FEATURE_COUNT (4) sizes per-step tables.
		/// </summary>
		public const System.Int32 RESPIN_FEATURE_ENTER = 0;
		public const System.Int32 RESPIN_FEATURE_IDLE = 1;
		public const System.Int32 RESPIN_FEATURE_SPIN = 2;
		public const System.Int32 RESPIN_FEATURE_EXIT = 3;
		public const System.Int32 RESPIN_FEATURE_COUNT = 4;
		/// <summary>
		/// The three free spin transition steps run 0 to 2 and have no count constant.
		/// </summary>
		public const System.Int32 FS_TRN_START = 0;
		public const System.Int32 FS_TRN_SWITCH_REELSETS = 1;
		public const System.Int32 FS_TRN_WAIT_TO_EXIT = 2;
		/// <summary>
		/// Win layers run from 19 to 23, so layer i is 19 plus i. The credit tally exit layer at 24
		/// comes directly after them.
		/// </summary>
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_PLT_RespinBonus_Wins0 = 19;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_PLT_RespinBonus_Wins1 = 20;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_PLT_RespinBonus_Wins2 = 21;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_PLT_RespinBonus_Wins3 = 22;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_PLT_RespinBonus_Wins4 = 23;
		/// <summary>
		/// Credit rectangle layers run from 66 to 70, so rectangle i is 66 plus i. They come
		/// directly after the tally blur layer at 65.
		/// </summary>
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_RespinBonus_Credits_Rect0 = 66;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_RespinBonus_Credits_Rect1 = 67;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_RespinBonus_Credits_Rect2 = 68;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_RespinBonus_Credits_Rect3 = 69;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_RespinBonus_Credits_Rect4 = 70;
		public const System.Int32 LAYERS_Celebrations_CEL_FS_Credits_Tally_Exit_Credit_Tally_Rect = 24;
		public const System.Int32 LAYERS_Symbol_Animations_SYM_XX_Wild_SYM_Wild_Lock = 1;
		/// <summary>
		/// Spin count layers are numbered from 1, so NumberSpinsN is layer 32 plus N. For example,
		/// 1 gives 33 and 32 gives 64.
		/// </summary>
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins1 = 33;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins2 = 34;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins3 = 35;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins4 = 36;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins5 = 37;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins6 = 38;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins7 = 39;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins8 = 40;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins9 = 41;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins10 = 42;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins11 = 43;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins12 = 44;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins13 = 45;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins14 = 46;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins15 = 47;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins16 = 48;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins17 = 49;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins18 = 50;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins19 = 51;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins20 = 52;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins21 = 53;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins22 = 54;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins23 = 55;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins24 = 56;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins25 = 57;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins26 = 58;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins27 = 59;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins28 = 60;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins29 = 61;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins30 = 62;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins31 = 63;
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_CEL_RespinBonus_NumberSpins32 = 64;
		/// <summary>
		/// Sits between the last spin count layer (64) and the first credit rectangle layer (66),
		/// so the run from 33 to 70 has no gaps.
		/// </summary>
		public const System.Int32 LAYERS_Celebrations_PLT_FS_RespinBonus_RespinTallyBlur = 65;
		/// <summary>
		/// Its value 0 is below the wild lock layer at 1, so the two do not clash with each other
		/// or with the celebration layers from 19 up.
		/// </summary>
		public const System.Int32 LAYERS_BigCongrats_RingBox_SpinningParticles_Baked_HeartParticle_ATTACH_CEL_RingBox_FX_Part_EFX = 0;
	}
}
