/*
 * Reports that the rate-us prompt was shown in the lobby. It has fixed st1 and st2 values and
 * takes no caller input, so every instance builds the same keys and an empty base payload.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSRateUsImpressionUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public QHSRateUsImpressionUpSightEvent()
        {
        }

        public override string mEventName { get { return "RateUsImpression"; } }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "Lobby");
        }
    }
}
