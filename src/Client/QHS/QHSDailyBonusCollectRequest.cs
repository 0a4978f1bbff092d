/*
 * Daily-bonus claim request for one player; the id is stored under the JSON name player, the same
 * word as the braced segment of the endpoint.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS 
{
    public class QHSDailyBonusCollectRequest : QHSServerRequest
    {
        public QHSDailyBonusCollectRequest(int playerId) : base("/daily_bonus/claim/{player}")
        {
            Player = playerId;
        }

        [Newtonsoft.Json.JsonProperty("player")]
        public int Player
        {
            get;
            private set;
        }

    }
}
