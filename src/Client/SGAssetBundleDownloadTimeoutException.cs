namespace RENNOTIA.Client
{
	/// <summary>
	/// An asset bundle download went silent for longer than its timeout.
	/// </summary>
	public class SGAssetBundleDownloadTimeoutException : SGAssetBundleDownloadException
	{
		public SGAssetBundleDownloadTimeoutException(string message) : base(message)
		{
		}
	}
}
