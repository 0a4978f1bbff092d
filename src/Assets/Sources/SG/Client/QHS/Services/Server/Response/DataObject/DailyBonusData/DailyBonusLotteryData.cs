/*
 * Deserialized lottery section of the daily bonus, combining an array of range entries with a
 * single winning-ball record; either stays null when the JSON omits it.
 */
using Newtonsoft.Json;

namespace Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData
{
    public class DailyBonusLotteryData
    {
        [JsonProperty("ranges")]
        public DailyBonusLotteryRangesData[] RangesData;

        [JsonProperty("winning_ball")]
        public DailyBonusLotteryWinningBallData WinningBallData;
    }

}
