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

		/// <summary>
		/// The name of a numbered asset: the base name followed by the number.
		/// </summary>
		public static string CreateAssetString(string sBaseAssetName, int iNumber)
		{
			return sBaseAssetName + iNumber;
		}

		/// <summary>
		/// The names of the numbered assets base0 .. base(count - 1).
		/// </summary>
		public static string[] CreateStringArrayForAsset(string sBaseAssetName, int iCount)
		{
			string[] names = new string[iCount];
			for (int i = 0; i < iCount; i++)
			{
				names[i] = CreateAssetString(sBaseAssetName, i);
			}
			return names;
		}
	}
}
