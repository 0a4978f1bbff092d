namespace RENNOTIA.Client
{
	/// <summary>
	/// An asset bundle failed to download.
	/// </summary>
	public class SGAssetBundleDownloadException : SGException
	{
		public SGAssetBundleDownloadException(string message) : base(message)
		{
		}
	}
}
