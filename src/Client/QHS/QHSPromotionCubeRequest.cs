/*
 * Promotion-cube request that sends one player id under the JSON name player, matching the braced
 * segment of the endpoint.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSPromotionCubeRequest : QHSServerRequest
    {
        public QHSPromotionCubeRequest (int playerId) : base ("/promotion_cube/get/{player}")
        {
            this.Player = playerId;
        }

        [JsonProperty ("player")]
        public int Player
        {
            get;
            private set;
        }
    }
}
