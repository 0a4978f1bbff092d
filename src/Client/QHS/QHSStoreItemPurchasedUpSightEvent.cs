/*
 * Reports the outcome of a store item purchase. The PurchaseState member name serves as the event
 * name, and the store, item and cost data match the click event.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSStoreItemPurchasedUpSightEvent : QHSUpSightEvent<QHSUpSightStoreItemEventJsonData>
    {
        public QHSStoreItemPurchasedUpSightEvent(QHSStoreData storeData, QHSStoreItemData itemData, Analytics.PurchaseState state)
        {
            StoreData = storeData;
            ItemData = itemData;
            PurchaseState = state;
        }

        protected QHSStoreData StoreData { get; set; }

        protected QHSStoreItemData ItemData { get; set; }

        protected Analytics.PurchaseState PurchaseState { get; set; }

        public override string mEventName { get { return PurchaseState.ToString(); } }

        protected override QHSUpSightStoreItemEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightStoreItemEventJsonData(StoreData, ItemData) { Value = ItemData.Cost.ToString() };
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", StoreData.Type.ToString());
            dictionary.Add("st2", StoreData.Id.ToString());
			// The product id is added only for PurchaseSucceeded; every other state sends st1, st2
			// and v without st3.
			if (PurchaseState == Analytics.PurchaseState.PurchaseSucceeded)
			{
				dictionary.Add("st3", ItemData.ProductId);
            }
            // Multiplying by 100d produces a double, so a cost of 2.5 becomes "250".
            dictionary.Add("v", (ItemData.Cost * 100d).ToString());
        }
    }
}
