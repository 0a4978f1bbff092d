/*
 * Reports that a store was shown. st1 holds the store type and st2 its id, both via ToString, and
 * the whole store data is passed to the impression payload.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSStoreImpressionUpSightEvent : QHSUpSightEvent<QHSUpSightImperssionEventJsonData>
    {
        public QHSStoreImpressionUpSightEvent(QHSStoreData storeData)
        {
            StoreData = storeData;
        }

        protected QHSStoreData StoreData { get; set; }

        public override string mEventName { get { return "StoreImpression"; } }

        protected override QHSUpSightImperssionEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightImperssionEventJsonData(StoreData);
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // StoreData must be non-null by build time, since Type and Id are read from it here.
            dictionary.Add("st1", StoreData.Type.ToString());
            dictionary.Add("st2", StoreData.Id.ToString());
        }
    }
}
