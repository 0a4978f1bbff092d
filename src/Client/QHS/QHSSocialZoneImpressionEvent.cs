/*
 * Reports that the social zone was shown. The three waiting counts and a caller-supplied Guid go
 * into a QHSSocialZoneImperssionJsonData payload, while st1 and st2 name UserExperience and
 * SocialZone.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSocialZoneImpressionEvent : QHSUpSightEvent<QHSSocialZoneImperssionJsonData>
    {
        /// <summary>
        /// The Guid is fixed at construction and has no setter. QHSSocialZoneLeaveEvent takes a
        /// Guid the same way, so a caller can hand both events the same value.
        /// </summary>
        private Guid m_impressionId;
        public QHSSocialZoneImpressionEvent(int GiftsWaiting, int HelpWaiting, int InviteCollectWaiting, Guid i_impressionId)
        {
            this.GiftsWaiting = GiftsWaiting;
            this.HelpWaiting = HelpWaiting;
            this.InviteCollectWaiting = InviteCollectWaiting;
            m_impressionId = i_impressionId;
        }

        public int GiftsWaiting { get; set; }

        public int HelpWaiting { get; set; }

        public int InviteCollectWaiting { get; set; }

        public override string mEventName { get { return "SocialZoneImpression"; } }

        protected override QHSSocialZoneImperssionJsonData CreateExtraDataClass()
        {
            QHSSocialZoneImperssionJsonData data = new QHSSocialZoneImperssionJsonData(GiftsWaiting, HelpWaiting, InviteCollectWaiting, m_impressionId);
            return data;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "SocialZone");
        }
    }
}
