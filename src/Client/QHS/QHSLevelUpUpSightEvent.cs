/*
 * Level-up event. The slot name becomes st1, and the new level is reported twice, as v and as the
 * extra data's Value.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSLevelUpUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private int NewLevel;

        private string SlotName;

        public override string mEventName
        {
            get
            {
                return "LevelUp";
            }
        }

        public QHSLevelUpUpSightEvent(int newLevel, string slotName)
        {
            NewLevel = newLevel;
            SlotName = slotName;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", SlotName);
            dictionary.Add("v", NewLevel.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            // Same string as v, e.g. level 12 gives "12" in both places.
            return new QHSUpSightEventJsonData() { Value = this.NewLevel.ToString() };
        }
    }
}
