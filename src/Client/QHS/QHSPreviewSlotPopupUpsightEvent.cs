/*
 * Reports that the preview-slot popup appeared for a given slot. st1 is fixed to PreviewSlot, st2
 * carries the slot name, and the payload is an empty base JSON object.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSPreviewSlotPopupUpsightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string slotName;

        public QHSPreviewSlotPopupUpsightEvent(string slot_name)
        {
            slotName = slot_name;
        }

        public override string mEventName
        {
            get
            {
                return "PreviewSlotPopup";
            }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "PreviewSlot");
            // A null slot name is stored as a null value rather than rejected.
            dictionary.Add("st2", slotName);
        }
    }
}
