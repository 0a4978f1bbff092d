namespace RENNOTIA.Client
{
	/// <summary>
	/// Base of the failures of a server request; the message names the request url.
	/// </summary>
	public class SGServerException : SGException
	{
		public SGServerException(string url, string message) : base(message + "\nurl: " + url)
		{
		}
	}
}
