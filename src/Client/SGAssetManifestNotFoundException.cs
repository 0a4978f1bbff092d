namespace RENNOTIA.Client
{
	/// <summary>
	/// The asset manifest has no entry for the asset.
	/// </summary>
	public class SGAssetManifestNotFoundException : SGAssetException
	{
		public SGAssetManifestNotFoundException(string assetName)
			: base(assetName, "Asset \"" + assetName + "\" is not in the asset manifest.")
		{
		}
	}
}
