/*
 * Deserialized missions feature holding two mission-type records, lucky chest and message of the
 * day, set only by Json.NET through private setters.
 */
using Newtonsoft.Json;
using Object_= UnityEngine.Object;

namespace RENNOTIA.Client.QHS
{
    [JsonObject ("missions", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSMissionsFeatureData : SGRecordKeyObject
    {
        [JsonProperty ("lucky_chest")]
        public QHSMissionTypeData LuckyChest { get; private set; }

        [JsonProperty ("message_of_the_day")]
        public QHSMissionTypeData MOTD { get; private set; }
    }
}
