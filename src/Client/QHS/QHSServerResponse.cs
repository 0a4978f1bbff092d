/*
 * Common base of server replies. Opt-in deserialization fills the player, shops, status, error
 * reason and features from the reply. IsOk compares the status with "ok" ignoring case. ToString
 * renders the opt-in properties as indented JSON.
 */
using Newtonsoft.Json;
using System;

namespace RENNOTIA.Client.QHS
{
    // Base class for all kind of response received from server after they are handled
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSServerResponse : ISGServerResponse
    {
		[JsonProperty("player")]
		public QHSPlayerInfoData Player { get; private set; }

		[JsonProperty("shops")]
		public SGKeyObjects Shops { get;  private set; }

		/// <summary>
		/// When serialized, this Order writes status ahead of every property that has no explicit
		/// order, so it shows near the top of ToString output.
		/// </summary>
		[JsonProperty(PropertyName = "status", Order = int.MinValue + 1)]
		private string Status { get;  set; }

		[JsonProperty(PropertyName = "reason")]
		public string ErrorReason { get; set; }

        [JsonProperty("features")]
        public SGKeyObjects Feature { get; set; }

		public bool IsOk 
		{
			get
			{
				// "OK" and "ok" both count as success. A reply with no status leaves Status null,
				// and reading IsOk then throws NullReferenceException.
				return Status.Equals("ok", StringComparison.InvariantCultureIgnoreCase);
			}
		}

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
	}
}
