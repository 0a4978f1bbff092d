/*
 * Spin request for one player and game, carrying the bet, win and line bet plus a key that hashes
 * the spin values. The constructor assigns every value before calling GenerateKey because the key
 * reads them. All members are protected and are written only through JsonProperty.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSSpinRequest : QHSServerRequest
    {
        public QHSSpinRequest (int playerId, int gameId, long creditsBet, long creditsWon, long lineBet, long lifetimeSpins) : base ("/spin/{player}/{game}")
        {
            Player = playerId;
            Game = gameId;
            CreditsBet = creditsBet;
            CreditsWon = creditsWon;
            LineBet = lineBet;
            LifetimeSpins = lifetimeSpins;
            Key = GenerateKey();
        }

        /// <summary>
        /// Order places creditsBet, creditsWon, lineBet and key in that sequence among the
        /// properties that carry an Order.
        /// </summary>
        [JsonProperty("key", Order = 3)]
        protected string Key
        {
            get;
            private set;
        }

        [JsonProperty("player")]
        protected int Player
        {
            get;
            private set;
        }

        [JsonProperty("game")]
        protected int Game
        {
            get;
            private set;
        }

        [JsonProperty("creditsBet", Order = 0)]
        protected long CreditsBet
        {
            get;
            private set;
        }

        [JsonProperty("creditsWon", Order = 1)]
        protected long CreditsWon
        {
            get;
            private set;
        }

        [JsonProperty("lineBet", Order = 2)]
        protected long LineBet
        {
            get;
            private set;
        }

        /// <summary>
        /// This property has no JsonProperty, so it is never sent, yet it still feeds the key.
        /// </summary>
        protected long LifetimeSpins
        {
            get;
            private set;
        }
        
        protected string GenerateKey()
        {
            // Concatenates the fixed prefix with player, bet, win and lifetime spins as decimal
            // text; game and line bet are left out. Player 7, bet 100, win 250 and 12 spins append
            // 710025012 before the result is passed to Md5Sum.
            string stringToHash = "SERVER_KEY_SALT_PLACEHOLDER" +
                Player.ToString() +
                CreditsBet.ToString() +
                CreditsWon.ToString() +
                LifetimeSpins.ToString();

            return stringToHash.Md5Sum();
        }
    }
}
