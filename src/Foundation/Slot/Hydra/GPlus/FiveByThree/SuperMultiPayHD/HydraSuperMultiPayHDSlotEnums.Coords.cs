/*
 * Gives each screen rectangle of the SuperMultiPayHD layout an index from 0 through 51 with no
 * gaps, and COORDS_COUNT (52) is one past the last. The order differs from the SuperMultiPay
 * class: free spins come first, and the base sets run from set 4 down to set 1, each preceded by a
 * frame. Names shared with that class carry different values; for example, COORDS_Set1_Reel1 is 33
 * here but 8 there, so an index from one class can't address the other's table.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD
{
	public static partial class HydraSuperMultiPayHDSlotEnums
	{
		//
		// Free Spins
		//

		public const int COORDS_LargeReelFrame_FS									= 0;

		/// <summary>
		/// Free spin reels 1 to 5 are indexes 1 to 5, so reel r (0-based) is COORDS_FSReel1 + r.
		/// </summary>
		public const int COORDS_FSReel1												= 1;
		public const int COORDS_FSReel2												= 2;
		public const int COORDS_FSReel3												= 3;
		public const int COORDS_FSReel4												= 4;
		public const int COORDS_FSReel5												= 5;

		public const int COORDS_FSSampleSymbol										= 6;
		public const int COORDS_CreditsWon											= 7;
		public const int COORDS_BigWinFontRect_FS									= 8;


		public const int COORDS_BigWinFontRect_Base									= 9;

		public const int COORDS_CreditsWonFontRec									= 10;

		//
		// Base game
		//

		public const int COORDS_SmallReelGlow1										= 11; 
		public const int COORDS_SmallReelGlow2										= 12; 
		public const int COORDS_SmallReelGlow3										= 13; 

		public const int COORDS_SmallReelFrame3										= 14; 

		/// <summary>
		/// Each set holds five consecutive reels, but the sets run 4, 3, 2, 1 with a frame before
		/// each of the later three. Set 4 starts at 15, set 3 at 21, set 2 at 27 and set 1 at 33,
		/// six apart.
		/// </summary>
		public const int COORDS_Set4_Reel1											= 15;
		public const int COORDS_Set4_Reel2											= 16;
		public const int COORDS_Set4_Reel3											= 17;
		public const int COORDS_Set4_Reel4											= 18;
		public const int COORDS_Set4_Reel5											= 19;

		public const int COORDS_SmallReelFrame2										= 20;

		public const int COORDS_Set3_Reel1											= 21; 
		public const int COORDS_Set3_Reel2											= 22; 
		public const int COORDS_Set3_Reel3											= 23;
		public const int COORDS_Set3_Reel4											= 24;
		public const int COORDS_Set3_Reel5											= 25;

		public const int COORDS_SmallReelFrame1										= 26;

		public const int COORDS_Set2_Reel1											= 27;
		public const int COORDS_Set2_Reel2											= 28;
		public const int COORDS_Set2_Reel3											= 29;
		public const int COORDS_Set2_Reel4											= 30;
		public const int COORDS_Set2_Reel5											= 31;

		public const int COORDS_LargeReelFrame_Base									= 32;
		
		public const int COORDS_Set1_Reel1											= 33; 
		public const int COORDS_Set1_Reel2											= 34; 
		public const int COORDS_Set1_Reel3											= 35;
		public const int COORDS_Set1_Reel4											= 36;
		public const int COORDS_Set1_Reel5											= 37;

		public const int COORDS_BaseSampleSmallSymbol								= 38;
		public const int COORDS_BaseSampleLargeSymbol								= 39; 
		public const int COORDS_FSMessageBarFontRect								= 40;

		//
		// Common
		//

		public const int COORDS_BaseMessageBarFontRect_Set1							= 41;
		public const int COORDS_BaseMessageBarFontRect_Set2							= 42;
		public const int COORDS_BaseMessageBarFontRect_Set3							= 43;
		public const int COORDS_BaseMessageBarFontRect_Set4							= 44;

		public const int COORDS_BonusAwardedFrame									= 45;

		/// <summary>
		/// There are five awarded rects, 46 to 50: one for FSReel and one each for ReelOne to
		/// ReelFour.
		/// </summary>
		public const int COORDS_FSReelFSAwardedRect									= 46;
		public const int COORDS_ReelOneFSAwardedRect								= 47;
		public const int COORDS_ReelTwoFSAwardedRect								= 48;
		public const int COORDS_ReelThreeFSAwardedRect								= 49;
		public const int COORDS_ReelFourFSAwardedRect								= 50;

		//
		// Paychart
		//

		public const int COORDS_HelpPage											= 51;

		
		/// <summary>
		/// One past the last index, 51; it is a count, not an index.
		/// </summary>
		public const int COORDS_COUNT												= 52;
	}
}
