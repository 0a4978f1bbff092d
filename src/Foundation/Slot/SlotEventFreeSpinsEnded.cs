namespace RENNOTIA.Foundation.Slot
{
	public class SlotEventFreeSpinsEnded : SlotEvent
	{
		public long                     creditsPaid;
		public SlotMachineDenominations denomination;
		public bool                     dreamWorld;
		public int                      freeSpinsID;

		public SlotEventFreeSpinsEnded(long credits, SlotMachineDenominations denom, bool isDreamWorld, int id)
			: base(SlotEventTypes.FREE_SPINS_ENDED)
		{
			creditsPaid  = credits;
			denomination = denom;
			dreamWorld   = isDreamWorld;
			freeSpinsID  = id;
		}
	}
}
