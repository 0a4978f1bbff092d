/*
 * Reports a choice on the improvement form under the event name ImprovementForm. Its keys match
 * the rate-us click event, with the pressed button label in st3.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSRateUsSendFeedbackUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string buttonPressed;

        public QHSRateUsSendFeedbackUpSightEvent(string buttonPressed) { this.buttonPressed = buttonPressed; }

        public override string mEventName { get { return "ImprovementForm"; } }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "Lobby");
            // No check is made on the label, so null becomes a null value.
            dictionary.Add("st3", buttonPressed);
        }
    }
}
