/*
 * Deserialized progressive-rewards feature: an array of reward records read from boosts, written
 * only by Json.NET through the private setter.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using Object_= UnityEngine.Object;

namespace RENNOTIA.Client.QHS
{
    [JsonObject ("progressive_rewards", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSProgressiveRewardsFeatureData : SGRecordKeyObject
    {
        [JsonProperty ("boosts")]
        public QHSRewardData[] ProgressiveRewards { get; private set; }
    }
}
