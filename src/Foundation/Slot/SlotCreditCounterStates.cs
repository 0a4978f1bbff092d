/*
 * Three credit counter states; IDLE is 0, the default value.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum SlotCreditCounterStates
	{
		IDLE = 0,
		LOOPING = 1,
		PLAYING_STINGER = 2
	}
}
