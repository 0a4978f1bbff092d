namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The results of one step of a spin's frame generation.
	/// </summary>
	public class Frame
	{
	}
}
