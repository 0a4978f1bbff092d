// Stand-in for the renderer: the scale, colour and fade a drawing is made with.
namespace RENNOTIA.Foundation
{
	public class RenderTransform
	{
	}
}
