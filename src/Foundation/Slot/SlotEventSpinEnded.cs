namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A spin (or a bonus's own spins) has ended.
	/// </summary>
	public class SlotEventSpinEnded : SlotEvent
	{
		public SlotEventSpinEnded()
			: base(SlotEventTypes.SPIN_ENDED)
		{
		}
	}
}
