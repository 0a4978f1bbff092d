// Stand-in for the renderer: a rectangle of the screen layout.
namespace RENNOTIA.Foundation
{
	public class PhantomRect
	{
	}
}
