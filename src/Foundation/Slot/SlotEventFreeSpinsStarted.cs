namespace RENNOTIA.Foundation.Slot
{
	public class SlotEventFreeSpinsStarted : SlotEvent
	{
		/// <summary>
		/// Credits already won toward the free-spin total when the free spins start.
		/// </summary>
		public long iFreeSpinWinOffset;

		public SlotEventFreeSpinsStarted(long freeSpinWinOffset)
			: base(SlotEventTypes.FREE_SPINS_STARTED)
		{
			iFreeSpinWinOffset = freeSpinWinOffset;
		}
	}
}
