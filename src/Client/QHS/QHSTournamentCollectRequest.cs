/*
 * Builds a server request on a route template holding a {player_id} placeholder; Json.NET writes
 * the id under the matching player_id key.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSTournamentCollectRequest : QHSServerRequest
    {
        public QHSTournamentCollectRequest (long playerId) : base ("/tournament/collect/{player_id}")
        {
            this.PlayerId = playerId;
        }

        [JsonProperty ("player_id")]
        public long PlayerId
        {
            get;
            // Only the constructor sets the id.
            private set;
        }
    }
}
