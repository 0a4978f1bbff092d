/*
 * Numbers the five reel sets 0 to 4; REEL_SET_COUNT (5) is one past the last and can size a
 * per-set array.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPay
{
	public static partial class HydraSuperMultiPaySlotEnums
	{
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_TOP = 2;
		public const int REEL_SET_MID = 3;
		public const int REEL_SET_BOT = 4;
		public const int REEL_SET_COUNT = 5;
	}
}
