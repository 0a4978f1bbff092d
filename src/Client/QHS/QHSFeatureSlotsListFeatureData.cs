/*
 * Deserialized featured-slots list: an array of entries, each carrying only the game id it refers
 * to. The array stays null if slots is missing.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    [JsonObject ("featured_slots", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSFeatureSlotsListFeatureData : SGRecordKeyObject
    {
        [JsonProperty ("slots")]
        public QHSFeatureSlotFeatureData[] featureSlotsList;
    }

    public class QHSFeatureSlotFeatureData
    {
        [JsonProperty ("game_id")]
        public int UnlockGameID;
    }
}
