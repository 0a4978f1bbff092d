/*
 * Numbers the two WrapAround reel sets; REEL_SET_COUNT (2) can size a per-set array.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
	public static partial class HydraWrapAroundSlotEnums
	{
		public const int REEL_SET_MAIN		= 0;
		public const int REEL_SET_FREE		= 1;
		public const int REEL_SET_COUNT		= 2;		
	}
}
