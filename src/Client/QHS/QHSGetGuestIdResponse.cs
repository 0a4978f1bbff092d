/*
 * Server reply whose guest_id value is exposed as UUID, next to the shared fields.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSGetGuestIdResponse : QHSServerResponse
    {
        [JsonProperty("guest_id")]
        public string UUID { get;  private set; }
    }
}
