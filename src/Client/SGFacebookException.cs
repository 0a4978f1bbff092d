namespace RENNOTIA.Client
{
	/// <summary>
	/// A Facebook call failed; Result is the SDK's answer, when there was one.
	/// </summary>
	public class SGFacebookException : SGException
	{
		public SGFacebookException(FBResult result, string error) : base(error)
		{
			Result = result;
		}

		public FBResult Result { get; private set; }
	}
}
