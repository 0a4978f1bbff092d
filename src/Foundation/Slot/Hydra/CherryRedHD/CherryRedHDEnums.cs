/*
 * Holds integer constants for the Cherry Red HD game: symbol ids, reel set and layout sizes, wheel
 * prize ids, bonus states and substates, and indices into animation layers and the coordinate
 * file. Each group counts from its own starting value, and values repeat across groups, so a
 * constant only has meaning alongside the array or state it indexes.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD {
	public class CherryRedHDEnums {		
		/// <summary>
		/// Symbol ids match the order of pAnim_MainSymbols in CherryRedHDAssetMap. SYM_COUNT is 13,
		/// one past SYM_BONUS, and gives the size of symbol arrays.
		/// </summary>
		public const int SYM_WILD = 0;
		public const int SYM_CHERRYRED = 1;
		public const int SYM_RADIO = 2;
		public const int SYM_LIPSTICK = 3;
		public const int SYM_DICE = 4;
		public const int SYM_CHERRY = 5;
		public const int SYM_ACE = 6;
		public const int SYM_KING = 7;
		public const int SYM_QUEEN = 8;
		public const int SYM_JACK = 9;
		public const int SYM_TEN = 10;
		public const int SYM_NINE = 11;
		public const int SYM_BONUS = 12;
		public const int SYM_COUNT = 13;
	
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;
		public const int REEL_COUNT = 5;
		public const int REEL_ROW_COUNT = 3;
		
		/// <summary>
		/// Wheel prize ids run from 0 to 7 across this block and the next, with no gap.
		/// </summary>
		public const int FREE_GAMES_10_AT_2X = 0;
		public const int FREE_GAMES_15 = 1;
		public const int FREE_GAMES_50 = 2;
		public const int FREE_GAMES_25_AT_2X = 3;
		public const int ONE_HUNDRED_TIMES_BET = 4;
		
		public const int FREE_GAMES_10_AT_3X = 5;
		public const int FREE_GAMES_5_AT_5X = 6;
		public const int TEN_TIMES_BET_SPIN_AGAIN = 7;
		
		/// <summary>
		/// Bonus state ids reuse values 0 to 6, which also appear among the wheel prize ids, so the
		/// two sets must not be mixed.
		/// </summary>
		public const int BONUS_PROGRESSIVES_1 = 0;
		public const int BONUS_PROGRESSIVES_2 = 1;
		public const int BONUS_PROGRESSIVES_3 = 2;
		public const int BONUS_FREE_SPINS = 3;
		public const int BONUS_FREE_SPINS_PAYOUT = 4;
		public const int BONUS_WHEEL = 5;
		public const int BONUS_TRANS_OUT = 6;
		/// <summary>
		/// Progressive and wheel substates both use 0 to 2, so a substate value has to be read
		/// together with the current bonus state; the transition-out substates start at 10.
		/// </summary>
		public const int SUBSTATE_PROGRESSIVE_USER_CANNOT_SKIP = 0;
		public const int SUBSTATE_PROGRESSIVE_USER_CAN_SKIP = 1;
		public const int SUBSTATE_PROGRESSIVE_FINISH = 2;
		public const int SUBSTATE_WHEEL_WAITING_FOR_USER_INPUT = 0;
		public const int SUBSTATE_WHEEL_SPINNING = 1;
		public const int SUBSTATE_WHEEL_STOPPED = 2;
		public const int SUBSTATE_WHEEL_TRANSOUT = 3;
		public const int SUBSTATE_TRANSOUT_CURTAIN_CLOSING = 10;
		public const int SUBSTATE_TRANSOUT_CURTAIN_CLOSED = 11;
		public const int SUBSTATE_TRANSOUT_CURTAIN_OPENING = 12;
		/// <summary>
		/// Layer indices inside the wheel composition; the COUNT value is one past the last layer.
		/// </summary>
		public const int LAYERS_BO_Wheel_Wheel_PLT_BO_Back = 0;		
		public const int LAYERS_BO_Wheel_Wheel_SYM_BO_100bet = 1;		
		public const int LAYERS_BO_Wheel_Wheel_SYM_BO_10games2 = 2;		
		public const int LAYERS_BO_Wheel_Wheel_SYM_BO_10games3 = 3;		
		public const int LAYERS_BO_Wheel_Wheel_SYM_BO_10X = 4;		
		public const int LAYERS_BO_Wheel_Wheel_SYM_BO_15games = 5;		
		public const int LAYERS_BO_Wheel_Wheel_SYM_BO_25games = 6;		
		public const int LAYERS_BO_Wheel_Wheel_SYM_BO_50games = 7;		
		public const int LAYERS_BO_Wheel_Wheel_SYM_BO_5games5 = 8;		
		public const int LAYERS_BO_Wheel_Wheel_SYM_BO_Cherry = 9;		
		public const int LAYERS_BO_Wheel_Wheel_COUNT = 10;
		/// <summary>
		/// Reel layers occupy indices 0 to 4, and the background layers follow in descending name
		/// order, from Back03 down to Back00.
		/// </summary>
		public const int LAYERS_PLT_ALL_BG_Reel1 = 0;		
		public const int LAYERS_PLT_ALL_BG_Reel2 = 1;		
		public const int LAYERS_PLT_ALL_BG_Reel3 = 2;		
		public const int LAYERS_PLT_ALL_BG_Reel4 = 3;		
		public const int LAYERS_PLT_ALL_BG_Reel5 = 4;		
		public const int LAYERS_PLT_ALL_BG_PLT_BG_Back03 = 5;		
		public const int LAYERS_PLT_ALL_BG_PLT_BG_Back02 = 6;		
		public const int LAYERS_PLT_ALL_BG_PLT_BG_Back01 = 7;		
		public const int LAYERS_PLT_ALL_BG_PLT_BG_Back00 = 8;		
		public const int LAYERS_PLT_ALL_BG_COUNT = 9;
		
		/// <summary>
		/// Reels are listed in reverse, Reel5 at 2 through Reel1 at 6, so reel n maps to 7 - n; for
		/// example, reel 3 gives 4. The mystery rectangles are also out of numeric order: 3, then
		/// 1, then 2.
		/// </summary>
		public const int COORDS_BackgroundRect = 0;
		public const int COORDS_SymbolRect = 1;
		public const int COORDS_Reel5 = 2;
		public const int COORDS_Reel4 = 3;
		public const int COORDS_Reel3 = 4;
		public const int COORDS_Reel2 = 5;
		public const int COORDS_Reel1 = 6;
		public const int COORDS_MysteryRect3 = 7;
		public const int COORDS_MysteryRect1 = 8;
		public const int COORDS_MysteryRect2 = 9;
		public const int COORDS_CongratsRect = 10;
		public const int COORDS_SYM_BO_15games = 11;
		public const int COORDS_SYM_BO_50games = 12;
		public const int COORDS_SYM_BO_25games = 13;
		public const int COORDS_SYM_BO_100bet = 14;
		public const int COORDS_SYM_BO_10games3 = 15;
		public const int COORDS_SYM_BO_5games5 = 16;
		public const int COORDS_SYM_BO_10X = 17;
		public const int COORDS_SYM_BO_10games2 = 18;
		public const int COORDS_COUNT = 19;

	}
}
