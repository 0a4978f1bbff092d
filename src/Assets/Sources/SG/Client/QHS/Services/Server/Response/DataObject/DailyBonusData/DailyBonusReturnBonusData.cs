/*
 * Deserialized return-bonus section of the daily bonus, pairing a consecutive-day count with its
 * maximum and an amount with its maximum; all four are ints that stay zero when absent from the
 * JSON.
 */
using Newtonsoft.Json;

namespace Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData
{
    public class DailyBonusReturnBonusData
    {
         [JsonProperty("consecutive_days")]
        public int ConsecutiveDays;

        [JsonProperty("max_consecutive_days")]
        public int MaxConsecutiveDays;

        [JsonProperty("amount")]
        public int Amount;

        [JsonProperty("max_amount")]
        public int MaxAmount;
    }
}
