// Stand-in for the Phantom asset bundle: keeps the cache path the asset service sets.
namespace RENNOTIA.Foundation
{
	public static class PhantomAssetBundle
	{
		public static string PersistentDataRelativePath { get; set; }
	}
}
