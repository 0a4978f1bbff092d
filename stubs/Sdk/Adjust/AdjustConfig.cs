// Stand-in for the Adjust SDK's AdjustConfig: the app token and environment the SDK is started with.
namespace com.adjust.sdk
{
	public class AdjustConfig
	{
		public AdjustConfig(string appToken, AdjustEnvironment environment)
		{
			AppToken = appToken;
			Environment = environment;
		}

		public string AppToken { get; private set; }
		public AdjustEnvironment Environment { get; private set; }
	}
}
