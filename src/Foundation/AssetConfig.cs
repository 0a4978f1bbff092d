namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One bundle of assets that a loadable loads: the bundle's name and the files to load from it.
	/// </summary>
	public class AssetConfig
	{
		public string bundleName;
		public PhantomArrayList<AssetData> filesToLoad = new PhantomArrayList<AssetData>();

		public AssetConfig()
		{
		}

		public AssetConfig(string bundle)
		{
			bundleName = bundle;
		}

		public void AddFileToLoad(AssetData data)
		{
			filesToLoad.Add(data);
		}
	}
}
