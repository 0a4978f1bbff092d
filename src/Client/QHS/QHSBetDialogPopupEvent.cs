/*
 * Analytics event for the bet dialog popup. Its event name is the selected option string itself,
 * and its extra fields are the fixed values "loyalty" and "jackpot" followed by the slot name.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSBetDialogPopupEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string SlotName;
        private string Seleceted;
        public QHSBetDialogPopupEvent(string slotName, string selected)
        {
            SlotName = slotName;
            Seleceted = selected;
        }

        public override string mEventName
        {
            // The event name is whatever selection the caller passed, not a fixed string.
            get { return Seleceted; }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "loyalty");
            dictionary.Add("st2", "jackpot");
            dictionary.Add("st3", SlotName);
        }
    }
}
