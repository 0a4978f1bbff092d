/*
 * A FREE_SPINS_ENDED event whose only payload is the credit count given to its constructor, kept
 * in creditsPaid.
 */
namespace RENNOTIA.Foundation.Slot
{
	public class SlotEventFreeSpinsEnded : SlotEvent
	{
		public long                     creditsPaid;

		public SlotEventFreeSpinsEnded(long credits, SlotMachineDenominations denom, bool isDreamWorld, int id)
			: base(SlotEventTypes.FREE_SPINS_ENDED)
		{
			creditsPaid  = credits;
		}
	}
}
