namespace RENNOTIA.Client
{
	/// <summary>
	/// The asset is in the manifest but has not been loaded.
	/// </summary>
	public class SGAssetNotLoadedException : SGAssetException
	{
		public SGAssetNotLoadedException(string assetName)
			: base(assetName, "Asset \"" + assetName + "\" is not loaded.")
		{
		}
	}
}
