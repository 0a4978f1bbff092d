/*
 * Numbers the five reel sets 0 to 4 with the same values as the SuperMultiPay class;
 * REEL_SET_COUNT (5) can size a per-set array.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD
{
	public static partial class HydraSuperMultiPayHDSlotEnums
	{
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_TOP = 2;
		public const int REEL_SET_MID = 3;
		public const int REEL_SET_BOT = 4;
		public const int REEL_SET_COUNT = 5;
	}
}
