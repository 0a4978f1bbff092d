/*
 * Reports a special award as a coin source, with the slot feature in st2, the slot name in st3 and
 * the award amount in v.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSpecialAwardEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string SlotName;
        /// <summary>
        /// The amount is kept as a string and sent verbatim under v, so any formatting is up to the
        /// caller; nothing here parses or scales it.
        /// </summary>
        private string Amount;
        private string SlotFeature;

        public QHSSpecialAwardEvent(string slotName, string amount, string slotFeature)
        {
            SlotName = slotName;
            Amount = amount;
            SlotFeature = slotFeature;
        }

        public override string mEventName
        {
            get
            {
                return "SpecialAward";
            }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "CoinSource");
            dictionary.Add("st2", SlotFeature);
            dictionary.Add("st3", SlotName);
            dictionary.Add("v", Amount);
        }
    }
}
