namespace RENNOTIA.Client.QHS
{
    using Newtonsoft.Json;

    /// <summary>
    /// Login methods supported
    /// </summary>
    public enum LoginMethod
    {
        /// <summary>
        /// Unknown or unset login method
        /// </summary>
        None = -1,

        /// <summary>
        /// Login method: "email"
        /// </summary>
        [JsonProperty("email")]
        Email,

        /// <summary>
        /// Login method: "facebook"
        /// </summary>
        [JsonProperty("facebook")]
        Facebook,

        /// <summary>
        /// Login method: "guest"
        /// </summary>
        [JsonProperty("guest")]
        Guest,

        /// <summary>
        /// Login method: "google"
        /// </summary>
        [JsonProperty("google")]
        Google
    }

    /// <summary>
    /// Input for login requests.
    /// </summary>
    public interface IReferrerRequest
    {
        /// <summary>
        /// Referring player id
        /// </summary>
        string Referrer { set; get; }
    }
}
