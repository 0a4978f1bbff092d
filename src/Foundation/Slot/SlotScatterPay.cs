namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A scatter win during a spin.
	/// </summary>
	public class SlotScatterPay
	{
		public SlotScatterPay(int count, long amount)
		{
		}
	}
}
