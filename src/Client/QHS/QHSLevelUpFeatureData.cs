/*
 * Deserialized level-up data: credits, the new level, unlocked slot ids and allowed bet amounts.
 * Each value is written only by Json.NET through a private setter, and the arrays stay null when
 * their keys are missing.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    [JsonObject ("level_up", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSLevelUpFeatureData : SGRecordKeyObject
    {
        public QHSLevelUpFeatureData()
        {
            // Credits starts at -1 so that a payload without credits can be told apart from one
            // granting zero.
            Credits = -1;
        }

        [JsonProperty ("credits")]
        public long Credits
        {
            get;
            private set;
        }

        [JsonProperty ("level")]
        public int Level
        {
            get;
            private set;
        }

        [JsonProperty ("unlocked_slots")]
        public int[] UnlockedSlots
        {
            get;
            private set;
        }

        [JsonProperty ("bet_amounts")]
        public long[] BetAmounts
        {
            get;
            private set;
        }
    }
}
