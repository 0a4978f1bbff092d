/*
 * Special-offer request that sends one player id under the JSON name player, matching the braced
 * endpoint segment.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSSpecialOfferRequest : QHSServerRequest
    {
        public QHSSpecialOfferRequest (int playerId) : base ("/special_offer/get/{player}")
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
