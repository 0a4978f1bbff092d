/*
 * Server reply to a daily-bonus claim, built on the shared response base, that maps amount_claimed
 * into Balance and next_claim_time into NextTime.
 */
using RENNOTIA.Client;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class DailyBonusResponseData : QHSServerResponse
    {
        [JsonProperty ("amount_claimed")]
        public long Balance;
        [JsonProperty ("next_claim_time")]
        public int NextTime;
    }
}
