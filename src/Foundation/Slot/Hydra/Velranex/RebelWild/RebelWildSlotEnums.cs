/*
 * Fixes RebelWild's grid size, symbol IDs, rect indexes, bonus IDs, animation layer numbers and
 * reel set numbers as integer constants.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild
{
	public static class RebelWildSlotEnums
	{
		public const int NUM_REELS			= 5;
		public const int NUM_ROWS			= 4;		
		/// <summary>
		/// Computed at compile time as 5 × 4 = 20, so it follows any change to NUM_REELS or
		/// NUM_ROWS.
		/// </summary>
		public const int NUM_SYMBOL_POSITIONS	= NUM_REELS * NUM_ROWS;

		/// <summary>
		/// Symbol IDs run from 0 to 10, and SYMBOL_COUNT (11) is one past the last.
		/// </summary>
		public const int SYMBOL_WILD		= 0;
		public const int SYMBOL_A			= 1;
		public const int SYMBOL_B			= 2;
		public const int SYMBOL_C			= 3;
		public const int SYMBOL_D			= 4;
		public const int SYMBOL_E			= 5;
		public const int SYMBOL_F			= 6;
		public const int SYMBOL_G			= 7;
		public const int SYMBOL_H			= 8;
		public const int SYMBOL_I			= 9;
		public const int SYMBOL_BONUS		= 10;
		public const int SYMBOL_COUNT		= 11;

		/// <summary>
		/// The clump IDs are negative, outside 0 to SYMBOL_COUNT - 1, so indexing a per-symbol
		/// array with one throws IndexOutOfRangeException.
		/// </summary>
		public const int SYMBOL_CLUMP1		= -1;
		public const int SYMBOL_CLUMP2 		= -2;
		
		public const int COORDS_GameScreenWindow				= 0;
		public const int COORDS_CenterRect						= 1;
		public const int COORDS_CongratsBottonRect				= 2;
		/// <summary>
		/// The reel rects run in reverse: reel n is at 8 - n, so reel 2 is at 6 and reel 5 is at 3.
		/// </summary>
		public const int COORDS_ReelRect05						= 3;
		public const int COORDS_ReelRect04						= 4;
		public const int COORDS_ReelRect03						= 5;
		public const int COORDS_ReelRect02						= 6;
		public const int COORDS_ReelRect01						= 7;
		public const int COORDS_SymbolSize						= 8;
		public const int COORDS_TallyFontRect					= 9;
		public const int COORDS_BonusReelsInfoTextRect			= 10;
		public const int COORDS_ThreeTriggersInfoTextRect		= 11;
		public const int COORDS_COUNT							= 12;
		
		/// <summary>
		/// Bonus IDs 0 to 4 overlap the symbol and rect ranges numerically, so an int alone does
		/// not show which kind it is.
		/// </summary>
		public const int BONUSID_ReplicatingWildsBonus		= 0;
		public const int BONUSID_FreeSpinsIntro				= 1;
		public const int BONUSID_FreeSpins					= 2;
		public const int BONUSID_PrePayModifier				= 3;
		public const int BONUSID_Tally						= 4;
		
		/// <summary>
		/// Each LAYERS value is set explicitly rather than following from the one before, so a new
		/// one needs its own number.
		/// </summary>
		public const int LAYERS_SymbolScatterAnim_TransmissionShiftUp_ATTACH_ButtonHitEFX = 5;

		public const int LAYERS_Transitions_TransRight_ATTACH_SmokeTwoOfTwoEFX = 0;
		public const int LAYERS_Transitions_TransRight_ATTACH_SmokeTwoEFX = 1;

		public const int LAYERS_OverSizedSymbolOne_OverSizedSymbolTwo_ATTACH_SmokeOneOfOneEFX = 10;
		public const int LAYERS_OverSizedSymbolOne_OverSizedSymbolTwo_ATTACH_SmokeOneEFX = 11;

		public const int LAYERS_WinCelebrate_HugeWin_ATTACH_WeldTwoEFX = 25;
		public const int LAYERS_WinCelebrate_HugeWin_ATTACH_WeldEFX = 26;

		public const int LAYERS_CongratsFreeGames_CongratsFreeGamesOutro_ATTACH_SmokeRightCarEFX = 12;
		public const int LAYERS_CongratsFreeGames_CongratsFreeGamesOutro_ATTACH_SmokeLeftCarEFX = 13;

		public const int LAYERS_CongratsFreeGames_CongratsFreeGames_ATTACH_BillboardSparklesEFX = 20;
		public const int LAYERS_CongratsFreeGames_CongratsFreeGames_ATTACH_TallyDustTwoEFX = 21;
		public const int LAYERS_CongratsFreeGames_CongratsFreeGames_ATTACH_TallyDustEFX = 22;

		public const int LAYERS_CongratsFreeGames_CongratsFreeGamesIdle_ATTACH_ButtonHitEFX = 7;
		public const int LAYERS_CongratsFreeGames_CongratsFreeGamesIdle_ATTACH_BillboardSparklesEFX = 22;

		/// <summary>
		/// The REELSET constants add a third set, 2, after the main and free sets at 0 and 1.
		/// </summary>
		public const int REELSET_MAIN	= 0;
		public const int REELSET_FREE	= 1;
		public const int REELSET_PRECOG	= 2;
	}
}
