/*
 * Partial player update from the server. Every value is nullable, so a key absent from the JSON
 * stays null, which keeps it apart from a real 0. ToString prints credits, spins, level, xp and
 * next-level xp; MaxLevel, LastGameId and TotalPurchaseCount are not shown.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSUpdatePlayerData
    {
        public QHSUpdatePlayerData()
        {
        }

        [JsonProperty("credits")]
        public long? Credits { get; private set; }
        [JsonProperty("level")]
        public uint? Level { get; private set; }
        [JsonProperty("max_level")]
        public uint? MaxLevel { get; private set; }
        [JsonProperty("experience")]
        public uint? Xp { get; private set; }
        [JsonProperty("next_level_xp")]
        public uint? NextLevelXp { get; private set; }
        [JsonProperty("total_lifetime_spins")]
        public long? TotalLifetimeSpins { get; private set; }
        [JsonProperty("last_game_id")]
        public int? LastGameId { get; private set; }
        [JsonProperty("total_purchase_count")]
        public uint? TotalPurchaseCount { get; private set; }

        public override string ToString()
        {
            // string.Format prints a null value as an empty string, so Level= with nothing after
            // it means the key was absent.
            return string.Format("[QHSPlayerInfoSpinData: Credits={0}, TotalLifetimeSpins={1}, Level={2}, Xp={3}, NextLevelXp={4}]",
                this.Credits, this.TotalLifetimeSpins, this.Level, this.Xp, this.NextLevelXp);
        }
    }
}
