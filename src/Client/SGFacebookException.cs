namespace RENNOTIA.Client
{
	/// <summary>
	/// A Facebook call failed.
	/// </summary>
	public class SGFacebookException : SGException
	{
		public SGFacebookException(FBResult result, string error) : base(error)
		{
		}
	}
}
