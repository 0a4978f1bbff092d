/*
 * Kinds of winning line; NORMAL_PAYLINE is 0, the default value.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum WinningLineTypes
	{
		NORMAL_PAYLINE = 0,
		SPECIFIC_SYMBOLS = 1,
		SCATTER = 2,
		BONUS = 3
	}
}
