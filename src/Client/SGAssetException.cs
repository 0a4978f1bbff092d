namespace RENNOTIA.Client
{
	/// <summary>
	/// An asset failed to load.
	/// </summary>
	public class SGAssetException : SGException
	{
		public SGAssetException(string assetName, string message) : base(message)
		{
		}
	}
}
