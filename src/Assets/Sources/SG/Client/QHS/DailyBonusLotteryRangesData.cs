/*
 * Deserialized shape of one daily-bonus lottery range: an int start bound, an int end bound and a
 * jackpot value.
 */
using Newtonsoft.Json;

namespace Assets.Sources.SG.Client.QHS 
{
    public class DailyBonusLotteryRangesData
    {
        [JsonProperty("start_range")]
        public int StartRange;

        [JsonProperty("end_range")]
        public int EndRange;

        [JsonProperty("jackpot")]
        public int Jackpot;
    }
}
