// Stand-in for the Adjust SDK's AdjustConfig: the app token and environment the SDK is started with (kept nowhere).
namespace com.adjust.sdk
{
	public class AdjustConfig
	{
		public AdjustConfig(string appToken, AdjustEnvironment environment)
		{
		}
	}
}
