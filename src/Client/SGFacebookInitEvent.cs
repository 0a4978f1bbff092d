namespace RENNOTIA.Client
{
	/// <summary>
	/// Broadcast once the Facebook SDK has initialised.
	/// </summary>
	public class SGFacebookInitEvent
	{
	}
}
