/*
 * Holds the integer IDs this slot uses: symbols, bonus stages, attachments, layers, reel sets,
 * grid size, coordinate slots and presentation states. The math model reads NUM_OF_REELS and
 * NUM_OF_ROWS as its 5 by 4 grid.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CarnivoreCash
{
	public class CarnivoreCashSlotEnums
	{
		/// <summary>
		/// Symbol IDs run from 0 to 11 with no gaps, so SYMBOL_COUNT, one past the last, equals the
		/// number of symbols.
		/// </summary>
		public const int SYMBOL_WILD      = 0;
		public const int SYMBOL_A         = 1;
		public const int SYMBOL_B         = 2;
		public const int SYMBOL_C         = 3;
		public const int SYMBOL_D         = 4;
		public const int SYMBOL_E         = 5;
		public const int SYMBOL_F         = 6;
		public const int SYMBOL_G         = 7;
		public const int SYMBOL_H         = 8;
		public const int SYMBOL_I         = 9;
		public const int SYMBOL_BONUS     = 10;
		public const int SYMBOL_WILD_BONUS = 11;
		public const int SYMBOL_COUNT     = 12;

		/// <summary>
		/// BONUS_COUNT likewise equals the number of bonus IDs listed above it.
		/// </summary>
		public const int BONUS_FREE_SPINS_INTRO         = 0;
		public const int BONUS_FREE_SPINS_OUTRO         = 1;
		public const int BONUS_FREE_SPINS               = 2;
		public const int BONUS_FREE_SPINS_POST_FS_DELAY = 3;
		public const int BONUS_MYSTERY_FEATURE			= 4;
		public const int BONUS_RETRIGGER				= 5;
		public const int BONUS_COUNT                    = 6;

		/// <summary>
		/// ATTACH_SYMBOL and ATTACH_Meteor share 0, so both name the same attachment slot.
		/// </summary>
		public const int ATTACH_SYMBOL						     = 0;
		public const int ATTACH_Meteor 						     = 0;
		public const int ATTACH_TallyFontRect					 = 11;

		public const int LAYERS_BonusWild_FG_SymA_BKG		     = 0;
		public const int LAYERS_BonusWild_BG_SymA_BKG		     = 1;

		/// <summary>
		/// Main 0 and free 1 line up with the base and free-spin context index used by the math
		/// model.
		/// </summary>
		public const int REEL_SET_MAIN                           = 0;
		public const int REEL_SET_FREE                           = 1;
		public const int REEL_SET_COUNT                          = 2;

		/// <summary>
		/// The mystery wilds use only reels 1 to 4 of these 5, with rows numbered 1 to 4.
		/// </summary>
		public const int NUM_OF_REELS                            = 5;
		public const int NUM_OF_ROWS                             = 4;

		/// <summary>
		/// Foreground entries run from reel 5 down to reel 1 and then reel 1 position 1; background
		/// entries repeat the reel order from 6, and COORDS_COUNT equals the 11 entries.
		/// </summary>
		public const int COORDS_FG_Reel5                         = 0;
		public const int COORDS_FG_Reel4                         = 1;
		public const int COORDS_FG_Reel3                         = 2;
		public const int COORDS_FG_Reel2                         = 3;
		public const int COORDS_FG_Reel1                         = 4;
		public const int COORDS_FG_Reel1_Pos1                    = 5;
		public const int COORDS_BG_Reel5                         = 6;
		public const int COORDS_BG_Reel4                         = 7;
		public const int COORDS_BG_Reel3                         = 8;
		public const int COORDS_BG_Reel2                         = 9;
		public const int COORDS_BG_Reel1                         = 10;
		public const int COORDS_COUNT							 = 11;

		public const int STATE_INITIAL                           = 0;
		public const int STATE_TRANSIN_REELCONVERSION            = 1;
		public const int STATE_TRANSIN_POPIN                    = 2;
	}
}
