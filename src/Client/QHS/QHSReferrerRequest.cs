/*
 * Referrer-set request for a player, sending the player id and a referrer string. Referrer keeps a
 * public setter, so it can be changed after construction.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSReferrerRequest : QHSServerRequest, IReferrerRequest
    {
        public QHSReferrerRequest (int playerId,  string referrer) : base ("/referrer/set/{player}")
        {
            Player = playerId;
            Referrer = referrer;
        }

        [JsonProperty ("player")]
        public int Player
        {
            get;
            private set;
        }

        [JsonProperty ("referrer")]
        public string Referrer
        {
            get;
            set;
        }
    }
}
