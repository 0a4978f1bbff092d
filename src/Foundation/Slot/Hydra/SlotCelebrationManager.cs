namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The celebration levels of a win, from the lowest that is celebrated.
	/// </summary>
	public class SlotCelebrationManager
	{
		public const int CELEBRATION_LEVEL_ONE   = 1;
		public const int CELEBRATION_LEVEL_TWO   = 2;
		public const int CELEBRATION_LEVEL_THREE = 3;
		public const int CELEBRATION_LEVEL_FOUR  = 4;
		public const int CELEBRATION_LEVEL_FIVE  = 5;
	}
}
