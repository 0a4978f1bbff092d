/*
 * Sound kinds; NONE is 5, not 0, so default(SoundTypes) is INTRO.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum SoundTypes
	{
		INTRO = 0,
		LEVER_PULL = 1,
		REEL_STOP = 2,
		SMALL_JACKPOT = 3,
		LARGE_JACKPOT = 4,
		NONE = 5,
		MAX_ENUM = 6
	}
}
