// Stand-in for the renderer: moves a reel set on screen; nothing of it is used.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class ReelsetMover
	{
	}
}
