/*
 * Reports a click on the social zone from the lobby. The counts of waiting gifts, help requests
 * and invite collections travel in a QHSSocialZoneBaseJsonData payload.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSocialZoneClickedEvent : QHSUpSightEvent<QHSSocialZoneBaseJsonData>
    {
        public QHSSocialZoneClickedEvent(int GiftsWaiting, int HelpWaiting, int InviteCollectWaiting)
        {
			this.GiftsWaiting = GiftsWaiting;
			this.HelpWaiting = HelpWaiting;
			this.InviteCollectWaiting = InviteCollectWaiting;
        }
        
        /// <summary>
        /// These counts have public setters, and the payload is built from their current values
        /// when BuildDictionary runs, so changes made after construction still reach analytics.
        /// </summary>
        public int GiftsWaiting { get; set; }
        
        public int HelpWaiting { get; set; }
        
        public int InviteCollectWaiting { get; set; }

        public override string mEventName { get { return "ClickSocialZone"; } }

        protected override QHSSocialZoneBaseJsonData CreateExtraDataClass()
        {
            QHSSocialZoneBaseJsonData data = new QHSSocialZoneBaseJsonData(GiftsWaiting, HelpWaiting, InviteCollectWaiting);
            return data;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "Lobby");
        }
    }
}
