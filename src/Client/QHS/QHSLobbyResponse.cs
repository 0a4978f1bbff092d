/*
 * Lobby reply carrying the games array as slot data and the promotion cube; the login reply
 * extends it with account data.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSLobbyResponse : QHSServerResponse
    {
        [JsonProperty("games")]
        public QHSSlotData[] Slots { get;  private set; }

        [JsonProperty("promotion_cube")]
        public QHSPromotionCubeData PromotionCubeData { get;  private set; }
    }
}
