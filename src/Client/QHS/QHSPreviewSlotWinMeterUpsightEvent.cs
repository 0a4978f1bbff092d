/*
 * Reports a preview-slot win meter event. Unlike the other preview events, it carries a typed
 * payload, QHSPreviewSlotWinMeterJsonData, built from the time to complete, while the slot name
 * goes in st2.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSPreviewSlotWinMeterUpsightEvent : QHSUpSightEvent<QHSPreviewSlotWinMeterJsonData>
    {
        private string slotName;
        private long timeToComplete;

        public QHSPreviewSlotWinMeterUpsightEvent(string slot_name, long timeToComplete)
        {
            slotName = slot_name;
            this.timeToComplete = timeToComplete;
        }

        public override string mEventName
        {
            get
            {
                return "WinMeter";
            }
        }

        protected override QHSPreviewSlotWinMeterJsonData CreateExtraDataClass()
        {
            // timeToComplete reaches analytics only through this payload, never through the st
            // keys.
            return new QHSPreviewSlotWinMeterJsonData(timeToComplete);
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "PreviewSlot");
            dictionary.Add("st2", slotName);
        }
    }
}
