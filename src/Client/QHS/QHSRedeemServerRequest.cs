/*
 * Balance-adjust request that sends a player, an amount and a key. The amount is narrowed from
 * long to int by an explicit cast, which by default does not check overflow, so values beyond the
 * int range wrap around instead of failing.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSRedeemServerRequest : QHSServerRequest
    {
        public QHSRedeemServerRequest(int playerId, long amount, string key) : base("/player/adjust/{player}/{amount}/{key}")
        {
            Player = playerId;
            Amount = (int)amount;
            Key = key;
        }

        [JsonProperty("player")]
        public int Player {get; private set;}

        [JsonProperty("amount")]
        public int Amount {get; private set;}

        [JsonProperty("key")]
        public string Key {get; private set;}
    }
}
