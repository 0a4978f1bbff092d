/*
 * Carries the time to complete for a preview slot win meter as event data derived from
 * QHSUpSightEventJsonData.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSPreviewSlotWinMeterJsonData : QHSUpSightEventJsonData
    {
        public QHSPreviewSlotWinMeterJsonData(long timeToComplete)
        {
            TimeToComplete = timeToComplete;
        }

        [JsonProperty("TimeToComplete")]
        public long TimeToComplete { get; set; }
    }
}
