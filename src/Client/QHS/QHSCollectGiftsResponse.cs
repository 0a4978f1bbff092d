/*
 * Server reply to collecting gifts, exposing the gifts payload as gift request data.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSCollectGiftsResponse : QHSServerResponse
	{
        [JsonProperty("gifts")]
        public QHSGiftRequestsData GiftsRequests { get;  private set; }
	}
}
