/*
 * Game settings read from server JSON: login switches, version numbers, URLs and download options.
 * Json.NET fills the auto-properties through their private setters because each one carries a
 * JsonProperty attribute, so the values are read-only outside the class once deserialized.
 */
using Newtonsoft.Json;
using UnityEngine.Events;
namespace RENNOTIA.Client.QHS
{
    public class QHSGameSettingsData
    {
        [JsonProperty("auto_login")]
        public bool AutoLogin { get; private set; }
        [JsonProperty("facebook_login")]
        public bool FacebookLogin { get; private set; }
        [JsonProperty("products_list_version")]
        public int ProductsListVersion { get; private set; }
        /// <summary>
        /// The URL values are mapped on private fields rather than on the public properties, so
        /// Json.NET writes straight into these fields.
        /// </summary>
        [JsonProperty("terms_of_service_url")]
        private string mTermOfServiceURL;
        [JsonProperty("local_notifications_version")]
        public int LocalNotificationVersion { get; private set; }
        [JsonProperty("referer_active")]
        public bool Referer { get; private set; }
        [JsonProperty("privacy_policy_url")]
        private string mPrivacyPolicyURL;
        [JsonProperty("support_page_url")]
        private string mSupportPageURL;
        [JsonProperty("cdn_server")]
        public string CDNServer { get; private set; }
        [JsonProperty("use_socket_download")]
        public bool UseSocketDownload { get; private set; }

        /// <summary>
        /// These wrappers have no JSON name of their own and only expose the fields that
        /// deserialization filled.
        /// </summary>
        public string TermOfServiceURL { get { return this.mTermOfServiceURL; } private set { this.mTermOfServiceURL = value; } }
        public string PrivacyPolicyURL { get { return this.mPrivacyPolicyURL; } private set { this.mPrivacyPolicyURL = value; } }
        public string SupportPageURL { get { return this.mSupportPageURL; } private set { this.mSupportPageURL = value; } }
    }
}
