namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Adds the numbered sprite-sheet descriptors of a bundle (prefix1 .. prefixN) to an asset config.
	/// </summary>
	public static class AssetMapHelper
	{
		public static void AddJsonFilesToAssetConfig(AssetConfig config, string prefix, int count)
		{
			for (int i = 1; i <= count; i++)
			{
				config.AddFileToLoad(new JsonAssetData(prefix + i));
			}
		}
	}
}
