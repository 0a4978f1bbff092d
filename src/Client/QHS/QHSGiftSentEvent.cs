/*
 * Gift-sent event reporting the social source enum's name as st1, with an empty base JSON object
 * as extra data.
 */
namespace RENNOTIA.Client.QHS
{
    using System.Collections.Generic;

    public class QHSGiftSentEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private Analytics.SocialSource SocialSource;

        public override string mEventName
        {
            get
            {
                return "GiftSent";
            }
        }

        public QHSGiftSentEvent(Analytics.SocialSource socialSource)
        {
            SocialSource = socialSource;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            // Uses the enum's ToString, so renaming a SocialSource member changes the reported
            // value.
            dictionary.Add("st1", SocialSource.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
