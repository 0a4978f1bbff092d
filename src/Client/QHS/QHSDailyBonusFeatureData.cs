/*
 * Deserialized daily-bonus feature state: a first-run flag, the total win, and three nested
 * sections for the lottery, the return bonus and the friends bonus. OptIn means only JsonProperty
 * members are read. A section missing from the JSON leaves its field null, while the flag and the
 * total default to false and zero.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    [JsonObject("daily_bonus", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSDailyBonusFeatureData : SGRecordKeyObject
    {
        [JsonProperty("first_run")]
        public bool IsFirstRun;

        [JsonProperty("total_win")]
        public long ToatalWin;

        [JsonProperty("lottery")]
        public Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData.DailyBonusLotteryData LotteryData;

        [JsonProperty("return_bonus")]
        public Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData.DailyBonusReturnBonusData ReturnBonusData;

        [JsonProperty("friends_bonus")]
        public Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData.DailyBonusFriendBonusData FriendBonusData;
    }
}
