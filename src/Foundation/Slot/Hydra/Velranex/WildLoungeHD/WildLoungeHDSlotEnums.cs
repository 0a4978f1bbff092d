/*
 * Integer constants grouped by area; the _COUNT values give the number of ids in a group and are
 * used to size arrays, as the asset map does with SYMBOL_COUNT.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLoungeHD
{
	/*
	 * WildLoungeHDSlotEnums.cs
	 * 
	 * Defines all the enums that specify behaviour for WildLoungeHDSlotGame.
	 */
	public class WildLoungeHDSlotEnums
	{
		//////////////////////////////////////////
		/// REEL SETS ///
		//////////////////////////////////////////
		
		public const int REEL_SET_MAIN  = 0;
		/// <summary>
		/// REEL_SET_FREE shares value 1 with REEL_SET_FREE_1, so it names the first free-spin set.
		/// </summary>
		public const int REEL_SET_FREE  = 1;
		
		public const int REEL_SET_FREE_1= 1;
		public const int REEL_SET_FREE_2= 2;
		public const int REEL_SET_FREE_3= 3;
		public const int REEL_SET_FREE_4= 4;
		
		/// <summary>
		/// Five sets, 0 to 4, in the same order in which the math model adds its Main and Free_1 to
		/// Free_4 reel keys.
		/// </summary>
		public const int REEL_SET_COUNT = 5;

		//////////////////////////////////////////
		/// SYMBOLS ///
		//////////////////////////////////////////
		
		public const int SYMBOL_WILD  = 0;
		
		public const int SYMBOL_DANCE = 1;
		public const int SYMBOL_MIC   = 2;
		public const int SYMBOL_NOTES = 3;
		public const int SYMBOL_DRINK = 4;
		public const int SYMBOL_SMOKE = 5;
		
		public const int SYMBOL_A     = 6;
		public const int SYMBOL_K     = 7;
		public const int SYMBOL_Q     = 8;
		public const int SYMBOL_J     = 9;
		public const int SYMBOL_10    = 10;
		public const int SYMBOL_9     = 11;

		public const int SYMBOL_BONUS = 12;
		
		/// <summary>
		/// Ids 0 to 12; changing it resizes the asset map's base and free symbol arrays.
		/// </summary>
		public const int SYMBOL_COUNT = 13;
		
		//////////////////////////////////////////
		/// SUITS ///
		//////////////////////////////////////////
		
		public const int SUIT_HEART = 0;
		public const int SUIT_SPADE = 1;
		public const int SUIT_DIAMOND = 2;
		public const int SUIT_CLUB = 3;
		
		//////////////////////////////////////////
		/// JACKPOTS ///
		//////////////////////////////////////////
		
		public const int JACKPOT_MAXI  = 0;
		public const int JACKPOT_MEGA  = 1;
		public const int JACKPOT_MAJOR = 2;
		public const int JACKPOT_MINOR = 3;
		
		//////////////////////////////////////////
		/// BONUS ///
		//////////////////////////////////////////

		public const int BONUS_FREE_SPINS       = 0;

		/// <summary>
		/// The bonus ids run 0 to 9 and have no count constant; the highest is BONUS_WILDSTACK.
		/// </summary>
		public const int BONUS_TRANS_IN         = 1;
		public const int BONUS_TRANS_OUT        = 2;

		public const int BONUS_RETRIGGER        = 3;

		public const int BONUS_TALLY            = 4;
		
		public const int BONUS_FIVE_OF_A_KIND   = 5;

		public const int BONUS_TOUCHTOSTART			= 6;
		public const int BONUS_TOUCHTOSTART_WAIT	= 7;
		public const int BONUS_TOUCHTOSTART_OUTRO	= 8;
		
		public const int BONUS_WILDSTACK			= 9;

		//////////////////////////////////////////
		/// COORDS ///
		//////////////////////////////////////////
		
		public const int COORDS_gameWindow      = 0;
		public const int COORDS_Coord_ReelFrame = 1;

		/// <summary>
		/// Reel coordinate ids 2 to 6 are consecutive, so reel n (1 to 5) is COORDS_Coords_Reel01 +
		/// n - 1.
		/// </summary>
		public const int COORDS_Coords_Reel01   = 2;
		public const int COORDS_Coords_Reel02   = 3;
		public const int COORDS_Coords_Reel03   = 4;
		public const int COORDS_Coords_Reel04   = 5;
		public const int COORDS_Coords_Reel05   = 6;

		public const int COORDS_Coords_SYM_248_224 							= 7;
		public const int COORDS_Coords_Tally_CEL_MoreFG                     = 8;
		public const int COORDS_Coords_Tally_CEL_WinCredits                 = 9;
		
		/// <summary>
		/// Covers ids 0 to 9, from gameWindow to Tally_CEL_WinCredits.
		/// </summary>
		public const int COORDS_COUNT = 10;
	}
}
