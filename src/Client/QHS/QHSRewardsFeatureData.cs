/*
 * Deserialized rewards feature with two reward arrays, lucky chest and message of the day, each
 * null when absent and set only through private setters.
 */
using Newtonsoft.Json;
using Object_= UnityEngine.Object;

namespace RENNOTIA.Client.QHS
{
    [JsonObject ("rewards", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSRewardsFeatureData : SGRecordKeyObject
    {
        [JsonProperty ("lucky_chest")]
        public QHSRewardData[] LuckyChest { get; private set; }

        [JsonProperty ("message_of_the_day")]
        public QHSRewardData[] MOTD { get; private set; }
    }
}
