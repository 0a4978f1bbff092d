/*
 * Deserialized friends section of the daily bonus: a friend limit, the current friend count and
 * the amount won, each an int read from its snake_case JSON key.
 */
using Newtonsoft.Json;

namespace Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData
{
    public class DailyBonusFriendBonusData
    {
        [JsonProperty("max_friends")]
        public int MaxFriends;

        [JsonProperty("num_friends")]
        public int NumFriends;

        [JsonProperty("win_amount")]
        public int WinAmount;
    }
}
