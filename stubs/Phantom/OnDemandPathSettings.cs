// Stand-in for the renderer: where an on-demand asset is fetched from and cached.
namespace RENNOTIA.Foundation
{
	public class OnDemandPathSettings
	{
	}
}
