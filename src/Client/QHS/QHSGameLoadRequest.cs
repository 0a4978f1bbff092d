/*
 * Game-load request for one player and game; both ids are sent under the JSON names player and
 * game, which match the braced segments of the endpoint path.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS 
{
    public class QHSGameLoadRequest : QHSServerRequest
    {
        public QHSGameLoadRequest (int playerId, int gameId) : base ("/game/load/{player}/{game}")
        {
            this.Player = playerId;
            this.Game = gameId;
        }

        [Newtonsoft.Json.JsonProperty("player")]
        public int Player
        {
            get;
            private set;
        }

        [Newtonsoft.Json.JsonProperty("game")]
        public int Game
        {
            get;
            private set;
        }
    }
}
