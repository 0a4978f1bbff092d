/*
 * Reports that the new-chest feature was shown. It adds no st keys, so its built dictionary holds
 * only the data entry for the parameterless base JSON payload.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSNewChestImpressionEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public QHSNewChestImpressionEvent()
        {
        }

        public override string mEventName
        {
            get
            {
                return "NewChestImpression";
            }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
        }
    }
}
