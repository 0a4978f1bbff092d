/*
 * Reports which settings item was clicked and from where. The item enum's member name becomes the
 * event name itself, the origin's member name fills st2, and an optional slot name fills st3.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSettingClickedItemUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private Analytics.SettingItem SettingItem;
        private Analytics.SettingOrigin SettingOrigin;
        private string SlotName;
        public QHSSettingClickedItemUpSightEvent(Analytics.SettingOrigin origin, Analytics.SettingItem item, string slotName = null)
        {
            SettingItem = item;
            SettingOrigin = origin;
            SlotName = slotName;
        }

        public override string mEventName
        {
            get
            {
                // Each SettingItem member produces a distinct event name, so renaming an enum
                // member changes what analytics receives.
                return SettingItem.ToString();
            }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", SettingOrigin.ToString());
            // Only null skips st3; an empty string is still added.
            if (SlotName != null)
            {
                dictionary.Add("st3", SlotName);
            }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
