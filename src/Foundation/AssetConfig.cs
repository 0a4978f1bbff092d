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

		/// <summary>
		/// The compositions of these names, drawn at the view size.
		/// </summary>
		public void AddAECompositionToAssetConfig(string[] names, float width, float height)
		{
			foreach (string name in names)
			{
				AddFileToLoad(new WrappedAssetData(name, typeof(AnimatingAEComposition), width, height));
			}
		}

		public void AddSoundsToAssetConfig(string[] names)
		{
			foreach (string name in names)
			{
				AddFileToLoad(new AssetData(name, AssetType.Audio));
			}
		}

		public void AddParticlesToAssetConfig(string[] names)
		{
			foreach (string name in names)
			{
				AddFileToLoad(new WrappedAssetData(name, typeof(NewPhantomParticleSystem)));
			}
		}
	}
}
