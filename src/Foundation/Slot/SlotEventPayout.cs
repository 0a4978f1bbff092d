namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent once the pays of a spin are known.
	/// </summary>
	public class SlotEventPayout : SlotEvent
	{
		public long                     creditsWon;
		public long                     totalBet;
		/// <summary>
		/// False when the spin was not paid for, e.g. a free spin.
		/// </summary>
		public bool                     paidForSpin;

		public SlotEventPayout(long won, long bet, SlotMachineDenominations denom, bool isDreamWorld, bool freeSpins, bool paid)
			: base(SlotEventTypes.PAYOUT)
		{
			creditsWon     = won;
			totalBet       = bet;
			paidForSpin    = paid;
		}
	}
}
