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
			TotalBet   = totalBet;
			IsFreeSpin = isFreeSpin;
		}

		public long Amount     { get; private set; }
		public long TotalBet   { get; private set; }
		public bool IsFreeSpin { get; private set; }
	}
}
