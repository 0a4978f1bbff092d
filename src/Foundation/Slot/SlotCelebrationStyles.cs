/*
 * Celebration styles 0 to 9; COUNT (10) is one past the last, so adding a style means raising
 * COUNT.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum SlotCelebrationStyles
	{
		Default_None = 0,
		GameShow = 1,
		EpicMale = 2,
		Jenna = 3,
		YoungMale = 4,
		WMSGPlusDeluxe = 5,
		BritishMale1 = 6,
		BritishFemale1 = 7,
		AmericanMale1 = 8,
		AmericanFemale1 = 9,
		COUNT = 10
	}
}
