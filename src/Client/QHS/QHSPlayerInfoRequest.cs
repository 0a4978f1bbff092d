/*
 * Player-info request that sends one player id under the JSON name player, the same word used in
 * the braced endpoint segment.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSPlayerInfoRequest : QHSServerRequest
    {
        public QHSPlayerInfoRequest (int playerId) : base ("/player/info/{player}")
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
