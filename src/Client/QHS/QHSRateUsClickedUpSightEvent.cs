/*
 * Reports a click in the lobby's rate-us prompt. st1 and st2 are fixed to UserExperience and
 * Lobby, and st3 holds the caller's button label.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSRateUsClickedUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string buttonPressed;

        public QHSRateUsClickedUpSightEvent(string buttonPressed) { this.buttonPressed = buttonPressed; }

        public override string mEventName { get { return "RateUsClick"; } }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "Lobby");
            // The label is passed through unchanged, so whatever string the caller chose, null
            // included, is what analytics receives.
            dictionary.Add("st3", buttonPressed);
        }
    }
}
