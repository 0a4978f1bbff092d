/*
 * A SCATTER_PAY event carrying the symbol count and the credits won that are passed to its
 * constructor.
 */
namespace RENNOTIA.Foundation.Slot
{
	public class SlotEventScatterPay : SlotEvent
	{
		public int  symbolCount;
		public long creditsWon;

		public SlotEventScatterPay(int count, bool freeSpins, long won)
			: base(SlotEventTypes.SCATTER_PAY)
		{
			symbolCount    = count;
			creditsWon     = won;
		}
	}
}
