namespace RENNOTIA.Client
{
	/// <summary>
	/// The server answered, but not with success; Error holds its error response.
	/// </summary>
	public class SGServerErrorException : SGServerException
	{
		public SGServerErrorException(string url, SGServerErrorResponse error)
			: base(url, "Server error " + error.Error + ": " + error.ErrorMessage)
		{
			Error = error;
		}

		public SGServerErrorResponse Error { get; private set; }
	}
}
