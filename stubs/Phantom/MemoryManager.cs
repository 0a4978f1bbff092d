// Stand-in for the renderer: the loader's memory bookkeeping.
namespace RENNOTIA.Foundation
{
	public class MemoryManager
	{
	}
}
