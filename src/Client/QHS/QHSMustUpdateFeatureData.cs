/*
 * Deserialized forced-update data: a minimum version, a download link and a message.
 * MinimumVersion is created in the constructor so it exists before any JSON is applied.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
	[JsonObject("must_update", MemberSerialization = MemberSerialization.OptIn)]
	public class QHSMustUpdateFeatureData : SGKeyObject
	{
		public QHSMustUpdateFeatureData()
		{
			MinimumVersion = new SGIntPropertyChangedEvent();
		}

		[JsonProperty("min_version")]
		public SGIntPropertyChangedEvent MinimumVersion
		{
			get;
			private set;
		}

		[JsonProperty("download_url")]
		public string DownloadUrl
		{
			get;
			private set;
		}

		[JsonProperty("message")]
		public string Message
		{
			get;
			private set;
		}
	}
}
