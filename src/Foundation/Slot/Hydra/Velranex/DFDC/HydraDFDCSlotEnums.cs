/*
 * Fixes the DFDC grid size, reel set numbers and payline kinds as integer constants.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DFDC
{
	public static class HydraDFDCSlotEnums
	{
		public const int REEL_COUNT = 5;
		/// <summary>
		/// There are four rows per reel, three of them visible, which gives 5 × 4 = 20 positions,
		/// of which 15 are visible.
		/// </summary>
		public const int ROW_COUNT = 4;
		public const int ROW_COUNT_VISIBLE = 3;

		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		public const int PAYLINE_TYPE_NORMAL = 0;
		public const int PAYLINE_TYPE_ANYWAYPAY = 1;
	}
}
