using com.adjust.sdk;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// What the Adjust SDK is started with in one environment.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGAdjustServiceSettings
	{
		[JsonProperty("app_token")]
		private string m_appToken;

		[JsonProperty("environment")]
		private AdjustEnvironment m_environment;

		public string AppToken { get { return m_appToken; } }

		public AdjustEnvironment Environment { get { return m_environment; } }
	}
}
