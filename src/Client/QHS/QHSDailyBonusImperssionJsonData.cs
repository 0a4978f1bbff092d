/*
 * Event payload for a daily bonus impression. It holds the shared player fields plus a share
 * count, and a random impression id that is new for each instance.
 */
using System;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    public class QHSDailyBonusImperssionJsonData : QHSUpSightEventJsonData
    {
        public QHSDailyBonusImperssionJsonData(int shareNum) : base()
        {
            ImpressionId = Guid.NewGuid();
            Share = shareNum;
        }
        
        [Newtonsoft.Json.JsonProperty("ImpressionId")]
        public Guid ImpressionId { get; set; }

        [Newtonsoft.Json.JsonProperty("Share")]
        public int Share { get; set; }
    }
}
