// Stand-in for the renderer: one cell of the win stack's grid; nothing of it is used.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class WinstackGridCell
	{
	}
}
