/*
 * Level-up reward read from JSON: credits, new level and the ids of unlocked slots.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSLevelUpData
    {
        public QHSLevelUpData()
        {
            // -1 remains when the JSON has no "credits" key, which keeps it apart from a real
            // reward of 0.
            this.Credits = -1L;
        }

        [JsonProperty("credits")]
        public long Credits { get; private set; }
        [JsonProperty("level")]
        public int Level { get; private set; }
        [JsonProperty("unlocked_slots")]
        public int[] UnlockedSlots { get; private set; }
    }
}
