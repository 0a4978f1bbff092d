// Stand-in for the renderer: a sound sample; it plays nothing.
namespace RENNOTIA.Foundation
{
	public class PhantomSample
	{
	}
}
