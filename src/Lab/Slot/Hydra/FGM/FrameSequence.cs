namespace RENNOTIA.Lab.Slot.Hydra.FGM
{
	using System.Collections.Generic;
	using RENNOTIA.Foundation.Slot;

	/// <summary>
	/// The frames of one spin, in the order the generators made them.
	/// </summary>
	public class FrameSequence
	{
		public List<Frame> lfFrameSequence = new List<Frame>();
	}
}
