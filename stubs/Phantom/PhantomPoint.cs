// Stand-in for the renderer: a point of the screen layout.
namespace RENNOTIA.Foundation
{
	public class PhantomPoint
	{
	}
}
