// Stand-in for the renderer: the holder of a loadable's loaded resources.
namespace RENNOTIA.Foundation
{
	public class ResourceHolder
	{
	}
}
