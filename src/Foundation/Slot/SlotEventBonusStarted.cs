namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A bonus round has started.
	/// </summary>
	public class SlotEventBonusStarted : SlotEvent
	{
		public int bonusID;

		public SlotEventBonusStarted(int bonusID)
			: base(SlotEventTypes.BONUS_STARTED)
		{
			this.bonusID = bonusID;
		}
	}
}
