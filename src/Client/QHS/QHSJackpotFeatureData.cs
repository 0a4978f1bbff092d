/*
 * Deserialized jackpot feature: a list of per-slot jackpot records read from instances, left null
 * when that key is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    [JsonObject("jackpots", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSJackpotFeatureData : SGRecordKeyObject
    {
        [JsonProperty("instances")]
        public List<QHSJackpotSlotFeatureData> JackpotSlotFeatureDataInstances;
    }
}
