namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A winning line shown during a spin.
	/// </summary>
	public class SlotLinePay
	{
	}
}
