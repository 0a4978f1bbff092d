/*
 * Event payload for a bonus link popup. The base constructor fills the shared player fields, and
 * this class adds an amount and a reward type as strings under the keys "v" and "Type".
 */
using System;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    public class QHSBonusLinkPopupJsonData : QHSUpSightEventJsonData
    {
        public QHSBonusLinkPopupJsonData(String amount, String rewardType)
        {
            Amount = amount;
            RewardType = rewardType;
        }
        
        [Newtonsoft.Json.JsonProperty("v")]
        public String Amount { get; set; }

        [Newtonsoft.Json.JsonProperty("Type")]
        public String RewardType { get; set; }
 
    }
}
