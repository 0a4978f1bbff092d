/*
 * Records a message-of-the-day impression. The constructor captures the title, an optional timer
 * and a popup id. When the base class builds the event dictionary, the title lands under st2, and
 * the timer and popup id go into the JSON payload stored under data.
 */
using System.Collections.Generic;
using Assets.Sources.SG.Client.QHS.Services.Analytics.UpSight.UpSightData;
using RENNOTIA.Client.QHS;

namespace Assets.Sources.SG.Client.QHS.Services.Analytics.UpSight.Events
{
    internal class QHSMessageOfTheDayImpressionUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        protected string m_title = null;
        protected long? m_timerTime = null;
        protected string m_popupId = null;

        public QHSMessageOfTheDayImpressionUpSightEvent(string i_title, long? i_timerTime, string i_popupId)
        {
            m_title = i_title;
            m_timerTime = i_timerTime;
            m_popupId = i_popupId;
        }

        public override string mEventName
        {
            get
            {
                return "MOTDImpression";
            }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            QHSMessageOfTheDayJsonData data = new QHSMessageOfTheDayJsonData(m_timerTime, m_popupId);
            return data;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // A null title is still added, since Dictionary accepts null values and rejects only a
            // null key.
            dictionary.Add("st2", m_title);
        }
    }
}
