// Stand-in for the renderer: the texture atlas the asset maps draw their art from; the art is blank.
namespace RENNOTIA.Foundation
{
	public class Atlas
	{
	}
}
