/*
 * Reports a click on a store item, with the store type, store id and product id in st1 to st3 and
 * the item cost in two forms.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSStoreItemClickedUpSightEvent : QHSUpSightEvent<QHSUpSightStoreItemEventJsonData>
    {
        public QHSStoreItemClickedUpSightEvent(QHSStoreData storeData, QHSStoreItemData itemData)
        {
            StoreData = storeData;
            ItemData = itemData;
        }

        protected QHSStoreData StoreData { get; set; }

        protected QHSStoreItemData ItemData { get; set; }

        public override string mEventName { get { return "StoreItemClicked"; } }

        protected override QHSUpSightStoreItemEventJsonData CreateExtraDataClass()
        {
            // The payload's Value holds the cost unscaled, while v below holds it multiplied by
            // 100. In a culture using a dot, a cost of 2.5 gives Value "2.5" and v "250".
            return new QHSUpSightStoreItemEventJsonData(StoreData, ItemData) { Value = ItemData.Cost.ToString() };
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", StoreData.Type.ToString());
            dictionary.Add("st2", StoreData.Id.ToString());
            dictionary.Add("st3", ItemData.ProductId);
            dictionary.Add("v", (ItemData.Cost * 100d).ToString());
        }
    }
}
