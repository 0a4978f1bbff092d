/*
 * Builds the help-request analytics event. The overrides give the QHSUpSightEvent base its event
 * name "AskForHelp", one key-value pair holding the social source, and an empty extra-data object.
 */
using static RENNOTIA.Client.QHS.Analytics;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSAskForHelpSentEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private SocialSource SocialSource;

        public QHSAskForHelpSentEvent(SocialSource socialSource)
        {
            SocialSource = socialSource;
        }

        public override string mEventName
        {
            get
            {
                return "AskForHelp";
            }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // Dictionary.Add throws if "st1" is already present in the dictionary passed in.
            dictionary.Add("st1", SocialSource.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
