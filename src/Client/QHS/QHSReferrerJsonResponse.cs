/*
 * Deserialized referrer object holding the incentive-link string, nested inside the bonus-link
 * feature data.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSReferrerJsonResponse
    {
        public QHSReferrerJsonResponse()
        {
        }

        [JsonProperty ("incentive_link")]
        public string Referrer
        {
            get;
            set;
        }
    }
}
