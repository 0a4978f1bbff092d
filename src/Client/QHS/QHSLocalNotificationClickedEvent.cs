/*
 * Local notification open event. The notification type and push ID strings go straight into st1
 * and st2, with an empty base JSON object as extra data.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSLocalNotificationClickedEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string NotificiationType;

        private string PushID;

        public override string mEventName
        {
            get { return "LocalPushOpen"; }
        }

        public QHSLocalNotificationClickedEvent(string notificiationType, string pushID)
        {
            NotificiationType = notificiationType;
            PushID = pushID;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", NotificiationType);
            // Null values are stored as null, and no validation is done on either string.
            dictionary.Add("st2", PushID);
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
