/*
 * Reports a settings click in the lobby. It takes no arguments and sends fixed UserExperience and
 * Lobby tags with an empty base payload, so every instance builds the same dictionary.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSettingClickedUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public QHSSettingClickedUpSightEvent()
        {
        }

        public override string mEventName
        {
            get
            {
                return "SettingsClicked";
            }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "Lobby");
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
