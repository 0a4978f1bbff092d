/*
 * Reports a click related to an unlocked slot. Unlike most events here, st1 holds the slot name
 * rather than a category, and st2 holds the clicked item's enum member name.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSUnlockedSlotClickedUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private Analytics.UnlockedSlotItem UnlockedSlotItem;
        private string UnlockedSlotName;

        public QHSUnlockedSlotClickedUpSightEvent(Analytics.UnlockedSlotItem item, string unlockedSlotName)
        {
            UnlockedSlotItem = item;
            UnlockedSlotName = unlockedSlotName;
        }

        public override string mEventName
        {
            get
            {
                return "UnlockSlotClick";
            }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // A null slot name is stored as a null value, since Add rejects only a null key.
            dictionary.Add("st1", UnlockedSlotName);
            dictionary.Add("st2", UnlockedSlotItem.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
