namespace RENNOTIA.Client
{
	/// <summary>
	/// The user closed the Facebook login without logging in.
	/// </summary>
	public class SGFacebookLoginCancelledException : SGFacebookException
	{
		public SGFacebookLoginCancelledException(FBResult result) : base(result, "Facebook login was cancelled.")
		{
		}
	}
}
