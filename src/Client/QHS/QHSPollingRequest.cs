/*
 * Polling request for one player, holding a long id under the name player_id, which also appears
 * in the endpoint.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS 
{
    public class QHSPollingRequest : QHSServerRequest
    {
        public QHSPollingRequest(long playerId) : base("/poll/{player_id}")
        {
            PlayerId = playerId;
        }

        [Newtonsoft.Json.JsonProperty("player_id")]
        public long PlayerId {get; private set;}

    }
}
