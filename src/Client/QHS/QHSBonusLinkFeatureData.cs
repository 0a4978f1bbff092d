/*
 * Deserialized incentivized-link feature: a nested referrer object, plus status, reward type,
 * title, message and reward value, all kept as strings. Because of OptIn serialization only
 * JsonProperty-marked members are read, so a member added without the attribute is ignored by the
 * JSON. RewardValue arrives as text, and any numeric use needs parsing first.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    [JsonObject ("incentivized_links", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSBonusLinkFeatureData : SGRecordKeyObject
    {       
        [JsonProperty ("referrer")]
        public QHSReferrerJsonResponse ReferrerData;

        public QHSBonusLinkFeatureData()
        {
        }

        [JsonProperty ("status")]
        public string Status
        {
            get;
            set;
        }

        [JsonProperty ("reward_type")]
        public string RewardType
        {
            get;
            set;
        }

        [JsonProperty ("title")]
        public string Title
        {
            get;
            set;
        }

        [JsonProperty ("message")]
        public string Message
        {
            get;
            set;
        }

        [JsonProperty ("reward_value")]
        public string RewardValue
        {
            get;
            set;
        }
        }
}
