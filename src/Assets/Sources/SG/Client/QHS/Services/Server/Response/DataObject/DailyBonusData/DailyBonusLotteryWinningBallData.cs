/*
 * Deserialized winning-ball record of the daily-bonus lottery: the ball number, an amount and a
 * multiplier, all ints read from the matching JSON keys.
 */
using Newtonsoft.Json;

namespace Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData
{
     public class DailyBonusLotteryWinningBallData
    {
        [JsonProperty("number")]
        public int Number;

        [JsonProperty("amount")]
        public int Amount;

        [JsonProperty("multiplier")]
        public int Multiplier;
    }
}
