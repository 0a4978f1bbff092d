/*
 * Gives each screen rectangle of the SuperMultiPay layout a fixed integer index from 0 through 78,
 * grouped into base game, free spins, common and paychart blocks. The values have no gaps, so
 * COORDS_COUNT (79) can size a table with one entry per index, and every constant here is a valid
 * position in it. Another part of HydraSuperMultiPaySlotEnums adds the reel set numbers to the
 * same class.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPay
{
	public static partial class HydraSuperMultiPaySlotEnums
	{
		/// <summary>
		/// Inserting a new constant anywhere means renumbering every later value and raising
		/// COORDS_COUNT; otherwise the indexes shift against the table they address.
		/// </summary>
		public const int COORDS_ReelPlate											= 0; 		
		public const int COORDS_LargeReelFrame_Base									= 1;

		//
		// Base game
		//

		public const int COORDS_SmallReelGlow1										= 2; 
		public const int COORDS_SmallReelGlow2										= 3; 
		public const int COORDS_SmallReelGlow3										= 4; 

		/// <summary>
		/// The frames run in reverse order, Frame3 at 5 and Frame1 at 7, so frame n sits at 8 - n;
		/// for example, frame 2 is at 6.
		/// </summary>
		public const int COORDS_SmallReelFrame3										= 5; 
		public const int COORDS_SmallReelFrame2										= 6; 
		public const int COORDS_SmallReelFrame1										= 7; 

		/// <summary>
		/// The reels of one set are consecutive, so reel r (0-based) of set 1 is COORDS_Set1_Reel1
		/// + r; reel 5 is 8 + 4 = 12.
		/// </summary>
		public const int COORDS_Set1_Reel1											= 8; 
		public const int COORDS_Set1_Reel2											= 9; 
		public const int COORDS_Set1_Reel3											= 10;
		public const int COORDS_Set1_Reel4											= 11;
		public const int COORDS_Set1_Reel5											= 12;

		/// <summary>
		/// This entry sits between set 1 and set 2, so Set2_Reel1 is 14, not 13. Sets 2 to 4 start
		/// 5 apart (14, 19, 24), but set 1 and set 2 are 6 apart, so a set's start can't be
		/// computed as Set1_Reel1 + 5 × set.
		/// </summary>
		public const int COORDS_BaseSampleLargeSymbol								= 13; 

		public const int COORDS_Set2_Reel1											= 14;
		public const int COORDS_Set2_Reel2											= 15;
		public const int COORDS_Set2_Reel3											= 16;
		public const int COORDS_Set2_Reel4											= 17;
		public const int COORDS_Set2_Reel5											= 18;

		public const int COORDS_Set3_Reel1											= 19;
		public const int COORDS_Set3_Reel2											= 20;
		public const int COORDS_Set3_Reel3											= 21;
		public const int COORDS_Set3_Reel4											= 22;
		public const int COORDS_Set3_Reel5											= 23;

		public const int COORDS_Set4_Reel1											= 24;
		public const int COORDS_Set4_Reel2											= 25;
		public const int COORDS_Set4_Reel3											= 26;
		public const int COORDS_Set4_Reel4											= 27;
		public const int COORDS_Set4_Reel5											= 28;

		public const int COORDS_BaseSampleSmallSymbol								= 29;
		/// <summary>
		/// The free spin block starts at 48, right after the last base entry at 47.
		/// </summary>
		public const int COORDS_Dash_Base											= 30;
		public const int COORDS_MenuButton											= 31;
		public const int COORDS_BaseWinFontRect										= 32;
		public const int COORDS_BaseBetFontRect										= 33;
		public const int COORDS_BaseCreditsFontRect									= 34;

		/// <summary>
		/// There is one message bar rect per set, 35 to 38, in set order.
		/// </summary>
		public const int COORDS_BaseMessageBarFontRect_Set1							= 35;
		public const int COORDS_BaseMessageBarFontRect_Set2							= 36;
		public const int COORDS_BaseMessageBarFontRect_Set3							= 37;
		public const int COORDS_BaseMessageBarFontRect_Set4							= 38;

		/// <summary>
		/// The STOP and START entries alternate panel then text, from 39 to 42.
		/// </summary>
		public const int COORDS_BigWinPanel_BaseSTOP								= 39;
		public const int COORDS_BigWinText_BaseSTOP									= 40;
		public const int COORDS_BigWinPanel_BaseSTART								= 41;
		public const int COORDS_BigWinText_BaseSTART								= 42;
		public const int COORDS_BigWinFontRect_Base									= 43;

		public const int COORDS_BonusAwardedSet1									= 44;
		public const int COORDS_BonusAwardedSet2_Scaled								= 45;
		public const int COORDS_BonusAwardedSet3_Scaled								= 46;
		public const int COORDS_BonusAwardedSet4_Scaled								= 47;

		//
		// Free Spins
		//

		public const int COORDS_Dash_FS												= 48;
		public const int COORDS_FSRemaining											= 49;
		public const int COORDS_LargeReelFrame_FS									= 50;

		/// <summary>
		/// The free spin reels are consecutive, 51 to 55, so reel r (0-based) is COORDS_FSReel1 +
		/// r.
		/// </summary>
		public const int COORDS_FSReel1												= 51;
		public const int COORDS_FSReel2												= 52;
		public const int COORDS_FSReel3												= 53;
		public const int COORDS_FSReel4												= 54;
		public const int COORDS_FSReel5												= 55;

		public const int COORDS_FSSampleSymbol										= 56;
		public const int COORDS_FSFontRect											= 57;
		public const int COORDS_FSWinFontRect										= 58;
		public const int COORDS_FSBetFontRect										= 59;
		public const int COORDS_FSCreditsFontRect									= 60;
		public const int COORDS_FSMessageBarFontRect								= 61;
		public const int COORDS_BigWinPanel_FSSTOP									= 62;
		public const int COORDS_BigWinText_FSSTOP									= 63;
		public const int COORDS_BigWinPanel_FSSTART									= 64;
		public const int COORDS_BigWinText_FSSTART									= 65;
		public const int COORDS_BigWinFontRect_FS									= 66;

		//
		// Common
		//

		public const int COORDS_CreditsWon											= 67;
		public const int COORDS_CreditsWonFontRect									= 68;
		public const int COORDS_Retrigger											= 69;
		public const int COORDS_FiveOfAKind											= 70;

		public const int COORDS_FreeSpinsAwarded									= 71;
		public const int COORDS_FSAwardedFontRect									= 72;

		public const int COORDS_TouchToStart										= 73;

		//
		// Paychart
		//

		public const int COORDS_HelpPage											= 74;
		public const int COORDS_HelpInterface										= 75;
		public const int COORDS_ReturnToGame										= 76;
		public const int COORDS_Next												= 77;
		public const int COORDS_Previous											= 78;

		/// <summary>
		/// One past the last index, 78; it is a count, not a rect, so it must not be used as an
		/// index into the table.
		/// </summary>
		public const int COORDS_COUNT												= 79;
	}
}
