/*
 * Holds the optional timer time and popup id for an analytics event, written by Newtonsoft under
 * the keys TimerTime and PopupId.
 */
using Newtonsoft.Json;
using RENNOTIA.Client.QHS;

namespace Assets.Sources.SG.Client.QHS.Services.Analytics.UpSight.UpSightData
{
    internal class QHSMessageOfTheDayJsonData : QHSUpSightEventJsonData
    {
        public QHSMessageOfTheDayJsonData(long? i_timerTime, string i_popupId)
        {
            m_timerTime = i_timerTime;
            m_popupId = i_popupId;
        }

        /// <summary>
        /// Newtonsoft writes these private properties only because each has a JsonProperty
        /// attribute.
        /// </summary>
        [JsonProperty("TimerTime")]
        private long? m_timerTime { get; set; }

        [JsonProperty("PopupId")]
        private string m_popupId { get; set; }
    }
}
