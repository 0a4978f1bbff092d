namespace RENNOTIA.Client
{
	/// <summary>
	/// Every attempt of a server request went silent for longer than its timeout.
	/// </summary>
	public class SGServerTimeoutException : SGServerException
	{
		public SGServerTimeoutException(string url, float timeout, int retries)
			: base(url, "Server request timed out after " + retries + " attempts of " + timeout + " seconds.")
		{
		}
	}
}
