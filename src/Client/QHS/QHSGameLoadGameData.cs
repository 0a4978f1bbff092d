using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// A client specific tuple representing deserialized data from the game load game feature
    /// that is sent from the server.
    /// </summary>
    public class QHSGameLoadGameData
    {
        /// <summary>
        /// Filled by Json.NET. Fields missing from the reply keep their defaults, with zero for
        /// numbers and null for BetAmounts.
        /// </summary>
        public QHSGameLoadGameData()
        {
        }

        /// <summary>
        /// The default bet.
        /// </summary>
        [JsonProperty("default_bet")]
        public long DefaultBet { get; private set; }

        /// <summary>
        /// The bet amounts.
        /// </summary>
        [JsonProperty("bet_amounts")]
        public long[] BetAmounts { get; private set; }

        /// <summary>
        /// The number of lines.
        /// </summary>
        [JsonProperty("lines")]
        public int Lines { get; private set; }
    }
}
