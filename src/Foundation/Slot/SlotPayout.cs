namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The payout of one spin.
	/// </summary>
	public class SlotPayout
	{
		public SlotPayout(long amount, long totalBet, bool isFreeSpin)
		{
			Amount     = amount;
		}

		public long Amount     { get; private set; }
	}
}
