// Stand-in for the renderer: a pool that owns cloned assets.
namespace RENNOTIA.Foundation
{
	public class AssetPool
	{
	}
}
