namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;

	/// <summary>
	/// The results of one step of a spin's frame generation.
	/// </summary>
	public class Frame
	{
		public List<IResult> fFrame = new List<IResult>();

		public void Add(IResult result)
		{
			fFrame.Add(result);
		}
	}
}
