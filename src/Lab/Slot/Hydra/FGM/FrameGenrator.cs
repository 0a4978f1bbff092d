namespace RENNOTIA.Lab.Slot.Hydra.FGM
{
	using RENNOTIA.Foundation.Slot;

	/// <summary>
	/// One step of a spin's frame generation: the next frame, made from the one before it.
	/// </summary>
	public delegate Frame FrameGenrator(Frame lFrameIn);
}
