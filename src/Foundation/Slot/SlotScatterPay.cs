namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A scatter win during a spin.
	/// </summary>
	public class SlotScatterPay
	{
		public SlotScatterPay(int count, long amount)
		{
			Count  = count;
			Amount = amount;
		}

		public int  Count  { get; private set; }
		public long Amount { get; private set; }
	}
}
