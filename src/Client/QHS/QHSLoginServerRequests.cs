/*
 * Request bodies for the login endpoints, serialized with Json.NET. The abstract base adds fields
 * that every login sends: the device advertising id and the client version, fork, branch, slot
 * asset version and manifest revision, all read from the client at serialization time. Each
 * subclass passes its endpoint template to the base and adds its own credentials, and each leaves
 * out an empty referrer.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	[JsonObject(memberSerialization:MemberSerialization.OptIn)]
	public abstract class QHSBaseLoginServerRequest : QHSServerRequest
	{
        /// <summary>
        /// Order int.MaxValue makes this the last property written to the JSON, after every
        /// subclass field.
        /// </summary>
        [JsonProperty("su",Order=int.MaxValue)]
        private string su;
        public string Su {
            get { return su; }
            set { su = value; }
        }

		/// <summary>
		/// These getters have no backing field, so each serialization reads the client's current
		/// values rather than values fixed at construction.
		/// </summary>
		[JsonProperty("version")]
		protected string Version { get { return Client.VersionCode.ToString(); } }

		[JsonProperty("repository")]
		protected string Fork { get { return Client.Fork; } }

		[JsonProperty("branch")]
		protected string Branch { get { return Client.Branch; } }

		[JsonProperty("slot_version")]
		protected string SlotVersion { get { return Client.Slots.SlotAssetVersion; } }

		[JsonProperty("revision")]
		protected int Revision { get { return Client.Assets.ManifestRevision; } }

		[JsonProperty("manifest")]
		public SGAssetServiceManifest Manifest { get; private set; }

        protected QHSBaseLoginServerRequest(string endPoint) : base(endPoint) 
		{
            // The cast throws InvalidCastException if the singleton's Device is not a
            // QHSDeviceService; the identifier is captured once, when the request is built.
            su = ((QHSDeviceService)SGMonoBehaviourSingleton<QHSClient>.Instance.Device).DeviceAdvertisingIdentifier;
		}
	}

    public class QHSEmailLoginRequest : QHSBaseLoginServerRequest, IEmailLoginRequest
    {
        public QHSEmailLoginRequest() : base("/player/login/jaldalin/{email}/{password}") 
		{
            // Always 1 for an email login and written as "plaintext"; the property is private, so
            // callers cannot change it.
            PlainText = 1;
        }

        [JsonProperty("uuid")]
        public string UUID { get; private set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("external_id")]
        public string AccountId { get; set; }

		[JsonProperty("plaintext")]
		private int PlainText { get; set; }

		[JsonProperty("referrer")]
		public string Referrer { get; set; }
		/// <summary>
		/// Json.NET calls ShouldSerializeReferrer before writing Referrer, so a null or empty
		/// referrer is left out of the JSON entirely instead of being sent as null or an empty
		/// string.
		/// </summary>
		public bool ShouldSerializeReferrer (){ return !string.IsNullOrEmpty(Referrer); }
    }

    public class QHSFacebookLoginRequest : QHSBaseLoginServerRequest, IQHSFacebookLoginServerRequest
    {
		public QHSFacebookLoginRequest(string uuid) : base("/player/login/facebook/{uuid}") 
		{
			// The uuid is fixed here, because the property's setter is private and nothing else
			// assigns it.
			UUID = uuid;
		}

        public string Id { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("uuid")]
        public string UUID { get; private set; }

		[JsonProperty("referrer")]
		public string Referrer { get; set; }
		public bool ShouldSerializeReferrer (){ return !string.IsNullOrEmpty(Referrer); }

		[JsonProperty("playing_friends")]
		public int PlayingFriendsNumber { get; set; }

		[JsonProperty("key")]
		public string Key {get;set;}
    }

    public class QHSGuestLoginRequest : QHSBaseLoginServerRequest, IGuestMigrationLoginRequest
    {
		public QHSGuestLoginRequest(string uuid) : base("/player/login/guest/{uuid}") 
		{
			UUID = uuid;
        }

        [JsonProperty("uuid")]
		public string UUID { get; private set; }

        [JsonProperty("account_id")]
        public string AccountId { get; set; }

        [JsonProperty("signature")]
        public string Signature { get; set; }

		[JsonProperty("referrer")]
		public string Referrer { get; set; }
		public bool ShouldSerializeReferrer (){ return !string.IsNullOrEmpty(Referrer); }
    }

    public class QHSGuestMigrationLoginRequest : QHSBaseLoginServerRequest, IGuestMigrationLoginRequest
    {
		public QHSGuestMigrationLoginRequest() : base("/player/login/jaldalinguest") 
		{

        }

        public string UUID { get; private set; }

        [JsonProperty("external_id")]
        public string AccountId { get; set; }

        [JsonProperty("signature")]
        public string Signature { get; set; }

		[JsonProperty("referrer")]
		public string Referrer { get; set; }
		public bool ShouldSerializeReferrer (){ return !string.IsNullOrEmpty(Referrer); }
    }
}
