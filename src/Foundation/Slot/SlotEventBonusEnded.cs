namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A bonus round has ended.
	/// </summary>
	public class SlotEventBonusEnded : SlotEvent
	{
		public SlotEventBonusEnded(long creditsPaid, SlotMachineDenominations denomination, bool bDreamWorld, bool bDoingFreeSpins, int iBonusID)
			: base(SlotEventTypes.BONUS_ENDED)
		{
		}
	}
}
