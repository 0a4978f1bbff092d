using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// An Adjust event token.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGAdjustToken
	{
		[JsonProperty("token")]
		private string m_token;

		public string Token { get { return m_token; } }
	}
}
