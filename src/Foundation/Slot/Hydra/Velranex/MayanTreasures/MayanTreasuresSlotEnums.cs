/*
 * Holds the integer IDs for reel symbols and the indices of coordinate entries passed to
 * CoordLoader.GetRect and GetMidPoint. The free-spins bonus reads the coordinate constants with an
 * int cast to position its sprites.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	/// <summary>
	/// Mayan Treasures Slot Enums.
	/// </summary>
	public class MayanTreasuresSlotEnums
	{
		
		// Symbol Names
		public const int SYMBOL_COUNT = 17;
		/// <summary>
		/// Symbol IDs run from 0 to 16 without gaps, one below SYMBOL_COUNT.
		/// </summary>
		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_ARTIFACT = 1;
		public const int SYMBOL_BRACELET = 2;
		public const int SYMBOL_NECKLACE = 3;
		public const int SYMBOL_BUTTERFLY = 4;
		public const int SYMBOL_FROG = 5;
		public const int SYMBOL_ACE = 6;
		public const int SYMBOL_KING = 7;
		public const int SYMBOL_QUEEN = 8;
		public const int SYMBOL_JACK = 9;
		public const int SYMBOL_BONUS_1 = 10;
		public const int SYMBOL_BONUS_2 = 11;
		public const int SYMBOL_BONUS_3 = 12;
		public const int SYMBOL_SCATTER = 13;
		public const int SYMBOL_WILD_MORE_FREE_GAMES = 14;
		public const int SYMBOL_WILD_MULTIPLIER_3X = 15;
		public const int SYMBOL_WILD_MULTIPLIER_2X = 16;

		/// <summary>
		/// Coordinate indices run from 0 to 27, and COORDS_COUNT is the number of entries.
		/// </summary>
		public const int COORDS_ReelPlate = 0;
		public const int COORDS_FSBackground = 1;
		public const int COORDS_FreeGamesRemainingFontRect = 2;
		public const int COORDS_SymbolSize = 3;
		/// <summary>
		/// The reel entries run in reverse, so Reel5 is index 4 and Reel1 is index 8.
		/// </summary>
		public const int COORDS_Reel5 = 4;
		public const int COORDS_Reel4 = 5;
		public const int COORDS_Reel3 = 6;
		public const int COORDS_Reel2 = 7;
		public const int COORDS_Reel1 = 8;
		public const int COORDS_HelpPageBkg = 9;
		public const int COORDS_Pg6Paylines21Thru40 = 10;
		public const int COORDS_Pg6Headline06 = 11;
		public const int COORDS_Pg5Paylines1Thru20 = 12;
		public const int COORDS_Pg5Headline05 = 13;
		public const int COORDS_Pg4GameHelp02 = 14;
		public const int COORDS_Pg4ScatterDetails = 15;
		public const int COORDS_Pg4ScatterPaysText = 16;
		public const int COORDS_Pg4GameHelp01 = 17;
		public const int COORDS_Pg4Headline04 = 18;
		public const int COORDS_Pg3GamesHelpPart2 = 19;
		public const int COORDS_Pg3Headline03 = 20;
		public const int COORDS_Pg2GamesHelpPart1 = 21;
		public const int COORDS_Pg2Headline02 = 22;
		public const int COORDS_Pg1Pays03 = 23;
		public const int COORDS_Pg1Pays02 = 24;
		public const int COORDS_Pg1Pays01 = 25;
		public const int COORDS_Pg1Headline01 = 26;
		public const int COORDS_TallyFontRect = 27;
		public const int COORDS_COUNT = 28;
		/// <summary>
		/// Equal to COORDS_TallyFontRect, so both names select the same coordinate entry.
		/// </summary>
		public const int COORDS_FAKE_TouchToStartText = 27;

	}
}
