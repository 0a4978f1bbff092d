// Stand-in for the renderer: the four vertices of a drawn quad.
namespace RENNOTIA.Foundation
{
	public class Quad
	{
	}
}
