namespace RENNOTIA.Client
{
	/// <summary>
	/// An asset failed to load; AssetName names it.
	/// </summary>
	public class SGAssetException : SGException
	{
		public SGAssetException(string assetName, string message) : base(message)
		{
			AssetName = assetName;
		}

		public string AssetName { get; private set; }
	}
}
