/*
 * Gives the WrapAround layout's rectangles indexes 0 through 29 with no gaps, with COORDS_COUNT
 * (30) one past the last, and also defines bonus action numbers and feature kinds. The groups use
 * separate ranges: rects 0 to 29, bonus actions 194 to 201 and features 0 to 3. A feature value
 * can therefore equal a rect index numerically, and the two must not be mixed.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
	public static partial class HydraWrapAroundSlotEnums
	{
		public const int COORDS_ReelPlate							= 0;
		public const int COORDS_ReelFrame							= 1;
		public const int COORDS_BaseDash							= 2;
		public const int COORDS_HelpButton							= 3; // pay chart
		public const int COORDS_HelpPaysText						= 4; // pay chart
		public const int COORDS_MessageBarOverlay					= 5;

		public const int COORDS_FSDash								= 6;
		public const int COORDS_FSMessageBarOverlay					= 7;

		/// <summary>
		/// The reels are consecutive, so reel r (0-based) is COORDS_Reel1 + r; for example, r = 2
		/// gives 10.
		/// </summary>
		public const int COORDS_Reel1								= 8;
		public const int COORDS_Reel2								= 9;
		public const int COORDS_Reel3								= 10;
		public const int COORDS_Reel4								= 11;
		public const int COORDS_Reel5								= 12;
		public const int COORDS_SymbolSize							= 13;

		public const int COORDS_Infotext							= 14;
		public const int COORDS_WrapAroundLogoAnim					= 15;

		// paychart rects
		public const int COORDS_ReturnToGameButton					= 16;
		public const int COORDS_NextButton							= 17;
		public const int COORDS_PreviousButton						= 18;


		public const int COORDS_FSWinFontRect						= 19;
		public const int COORDS_FSSpinsRemainingFontRect			= 20;
		public const int COORDS_FSBetFontRect						= 21;
		public const int COORDS_FSBankrollFontRect					= 22;
		public const int COORDS_FSMessageBarFontRect				= 23;
		
		public const int COORDS_WinFontRect							= 24;
		public const int COORDS_BankrollFontRect					= 25;
		public const int COORDS_MessageBarFontRect					= 26;
		public const int COORDS_TotalBetFontRect					= 27;
		public const int COORDS_BigWinPanel                         = 28;
		public const int COORDS_BigWinFontRect                      = 29;

		public const int COORDS_COUNT								= 30;

		// bonus action numbering
		public const int BONUS_TRANS_IN				= 194;
		public const int BONUS_CLICK_TO_CONTINUE	= 195;
		public const int BONUS_FREE_SPINS			= 196;
		public const int BONUS_RETRIGGER			= 197;
		public const int BONUS_TALLY_TRANS_OUT		= 198;
		public const int BONUS_FIVE_OF_A_KIND		= 199;
		public const int BONUS_EXPANDING_SYMBOL		= 200;
		public const int BONUS_REVEAL				= 201;	

		/// <summary>
		/// FEATURE_NONE is 0, so an int field that is never assigned already reads as no feature.
		/// </summary>
		public const int FEATURE_NONE = 0;
		public const int FEATURE_EXPAND = 1;
		public const int FEATURE_REVEAL = 2;
		public const int FEATURE_RESPIN = 3;
	}
}
