/*
 * Kinds of bet change, numbered 0 to 5; NONE is 0, the default value.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum SlotBetChangeTypes
	{
		NONE = 0,
		DENOM = 1,
		PAYLINE_BET_COUNT = 2,
		BET_PER_LINE = 3,
		PAYBACK_ODDS = 4,
		MAX_BET = 5
	}
}
