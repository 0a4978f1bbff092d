/*
 * Jackpot state for one slot game as sent by the server. It is stamped with
 * Time.realtimeSinceStartup when created, so the client can advance the payout locally between
 * updates. GetRealtimeRollupOffset multiplies Rollup by the seconds since that stamp and truncates
 * to long, so Rollup 5 after 3.5 seconds gives 17.
 */
using Newtonsoft.Json;
using IFacebook;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSJackpotSlotFeatureData
    {
        public float RecieveTime;

        /// <summary>
        /// Private, so instances come from Json.NET, which falls back to a non-public default
        /// constructor, or from ShallowCopy.
        /// </summary>
        private QHSJackpotSlotFeatureData()
        {
            RecieveTime = Time.realtimeSinceStartup;
        }

        [JsonProperty("game_id")]
        public int GameId { get; private set; }

        [JsonProperty("id")]
        public int JackpotId { get; private set; }

        [JsonProperty("name")]
        public string Name { get; private set; }

        [JsonProperty("minimum_bet")]
        public long MinimumBet { get; private set; }

        [JsonProperty("last_winner_name")]
        public string LastWinnerName { get; set; }

        [JsonProperty("last_winner_payout")]
        public long LastWinnerPayout { get; set; }

        [JsonProperty("current_payout")]
        public long CurrentPayout { get; set; }

        [JsonProperty("rollup")]
        public long Rollup { get; private set; }

        [JsonProperty("dialog_denomination_indices")]
        public int[] DialogDenominationIndices { get; set; }

        [JsonProperty("spin_result")]
        public QHSJackpotFeatureSpinResultData SpinResult { get; private set; }

        [JsonProperty("expire")]
        public bool Expired { get; set; }


        private float GetElapsedTimeInSeconds()
        {
            return Time.realtimeSinceStartup - RecieveTime;
        }

        public long GetRealtimeRollupOffset()
        {
            return (long)(Rollup * GetElapsedTimeInSeconds());
        }

        /// <summary>
        /// MemberwiseClone keeps RecieveTime, so the copy's offset keeps counting from the original
        /// receive time. SpinResult and DialogDenominationIndices are shared with the original.
        /// </summary>
        public QHSJackpotSlotFeatureData ShallowCopy()
        {
            return (QHSJackpotSlotFeatureData)this.MemberwiseClone();
        }
    }
}
