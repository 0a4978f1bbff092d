/*
 * Value-type description of one slot from JSON: id, name, asset names for its views, status,
 * minimum rank and seconds left.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public struct QHSSlotData
    {
        [JsonProperty("id")]
        public int Id { get; private set; }
        [JsonProperty("name")]
        public string Name { get; private set; }
        [JsonProperty("track_asset")]
        public string TrackAsset { get; private set; }
        [JsonProperty("loader_asset")]
        public string LoaderAsset { get; private set; }
        [JsonProperty("slot_bar_asset")]
        public string SlotBarsAsset { get; private set; }
        [JsonProperty("slot_asset")]
        public string SlotAsset { get; private set; }
        [JsonProperty("unlock_slot_asset")]
        public string UnlockSlotAsset { get; private set; }
        /// <summary>
        /// Status is the only member with a public setter. Since this is a struct, setting it
        /// changes only the copy held at that point, for example one array element.
        /// </summary>
        [JsonProperty("status")]
        public SlotStatus Status { get; set; }
        [JsonProperty("min_rank")]
        public int MinRank { get; private set; }
        /// <summary>
        /// Stays 0 when the JSON has no "seconds_left" key.
        /// </summary>
        [JsonProperty("seconds_left")]
        public double SecondsLeft { get; private set; }
    }
}
