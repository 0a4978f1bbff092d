/*
 * Buys consumable store items through Unibill and has the server verify each receipt, keeping in
 * PlayerPrefs the receipts that hit a general verification error so they can be retried later.
 * Initialise registers a one-shot readiness callback, declares every id as consumable and starts
 * Unibill, then calls RestorePayments, which loads the saved list into PendingItemList and resends
 * each receipt. Purchase swaps in fresh success, failure and cancel handlers before starting the
 * store flow; its success handler parses the receipt, fills the platform-specific request fields
 * and sends the request for verification. PendingItemList is shared by both paths and is saved
 * whole after each change, and Initialise must run before Purchase because Purchase reads the
 * list's Count.
 */
using Facebook;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using Unibill;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// QHS implelemtation of bill service
    /// </summary>
    public class QHSBillService : QHSService, IQHSBillService
    {
        const string LogTag = "Unibill IAP - ";
        /// <summary>
        /// PlayerPrefs key holding the JSON list of receipts awaiting verification;
        /// SavePendingItemsToPlayerPref writes it and RestorePayments reads it.
        /// </summary>
        const string PendingItemsKey = "purchase_pending_items";

        /// <summary>
        /// Server error codes checked in the verification error callback. Only the general error
        /// keeps the receipt for retry; the other two leave it unsaved.
        /// </summary>
        const int VerficationGeneralError = 1000_0000;
        const int VerficationAlreadyConsumedError = 1000_0001;
        const int VerficationFailedError = 1000_0002;

        // list of purchased tickets waiting to be consumed
        List<QHSUnibillReceiptData> PendingItemList;

        // for handling events
        Action<PurchaseEvent> SuccessAction;
        /// <summary>
        /// These fields hold the delegates registered by the last Purchase call so the next call
        /// can unsubscribe them, which keeps at most one set attached to Unibiller.
        /// </summary>
        Action<PurchasableItem> FailedAction;
        Action<PurchasableItem> CancelAction;

        /// <summary>
        /// Initialize class instance. Do not use constructor directly from client code
        /// </summary>
        public QHSBillService()
        {
        }

        /// <summary>
        /// Performs purchase of a virtual money bundles
        /// </summary>
        /// <param name="request"></param>
        /// <param name="onPurchaseSuccessDelegate"></param>
        /// <param name="onPurchaseFailedDelagate"></param>
        public void Purchase<T>(
            IQHSVerifyPurchaseRequest request,
            UnityAction<T> onPurchaseSuccessDelegate = null,
            UnityAction<Exception> onPurchaseFailedDelegate = null,
            UnityAction<T> onPurchaseCanceldDelegate = null)
            where T : class, IQHSVerifyPurchaseResponse
        {
            Log($"{LogTag} Purchase item {request.Item.ProductId}");

            // unregister to remove previous handlers
            Unibiller.onPurchaseCompleteEvent -= SuccessAction;
            // On the first call these fields are still null, and removing a null delegate leaves
            // an event unchanged.
            Unibiller.onPurchaseCancelled -= CancelAction;
            Unibiller.onPurchaseFailed -= FailedAction;

            // Each lambda captures this call's request and callbacks. Once a later Purchase call
            // replaces them, any completion Unibill reports reaches only the newer handlers.
            SuccessAction = (purchaseEvent) =>
            {
                // success!
                Log($"{LogTag} Purchase Success {request.Item.ProductId}");

                QHSUnibillReceiptData data = null;

                try
                {
                    // If the receipt string cannot be parsed as JSON, the failure delegate gets
                    // the exception and nothing is sent or saved.
                    data = JsonConvert.DeserializeObject<QHSUnibillReceiptData>(purchaseEvent.PurchasedItem.receipt);
                }
                catch (Exception ex)
                {
                    LogException(ex);
                    Client.Monitor.LogHandledException(ex);

                    // Report a failed purchase
                    onPurchaseFailedDelegate?.Invoke(ex);
                    return;
                }

                // The receipt's product id is replaced with Unibill's local id before
                // FillRequsetData reads it.
                data.ProductId = purchaseEvent.PurchasedItem.LocalId;

                data.Item = request.Item;
                // This store data is reused by both analytics reports and is saved with the
                // receipt if it is kept for retry.
                data.Store = Client.Stores.LastStoreData;

                // Writes the device id, the timestamp and the current billing platform's receipt
                // fields into the caller's request object.
                FillRequsetData(request, data);

                Log($"{LogTag} Verify Purchases {request.Item.ProductId}");
                // The verification result arrives in the success or error callback passed here,
                // and the response is typed as T for the success delegate.
                Client.ServerService.Send<T>(request, null, (response) =>
                {
                    // Successfully consumed out given purchase
                    Log($"{LogTag} Verify Success {request.Item.ProductId}");

                    // Credits are reported as a purchase coin source only after the server has
                    // accepted the receipt.
                    Client.Analytics.ReportEvent(new QHSCoinsSourceUpSightEvent(Analytics.CoinsSource.Purchase, data.Item.Credits));
                    Client.Analytics.ReportEvent(new QHSStoreItemPurchasedUpSightEvent(data.Store, data.Item, Analytics.PurchaseState.PurchaseSucceeded));

                    onPurchaseSuccessDelegate?.Invoke(response);
                }, null, (error) =>
                {
                    // Failed to validate receipt
                    Log($"{LogTag} Verify Failed {request.Item.ProductId}");

                    // Stays -1 when the error is not an SGServerErrorException, so no case below
                    // matches and the receipt is not kept.
                    int code = -1;
                    if (error is SGServerErrorException)
                    {
                        code = (error as SGServerErrorException).Error.Error;
                        switch (code)
                        {
                            // The receipt is appended and the whole list is rewritten, so
                            // RestorePayments sends it again at the next Initialise.
                            case VerficationGeneralError:
                                // verfication failed due to a general error in upsight
                                PendingItemList.Add(data);
                                SavePendingItemsToPlayerPref();
                                break;
                            case VerficationAlreadyConsumedError:
                                // the purchase has already been consumed                                
                                break;
                            case VerficationFailedError:
                                // the purchase is considered a hack or error and will not be consumed
                                break;
                        }
                    }

                    // Whatever the code, the failure delegate receives a PurchaseException
                    // wrapping the server error.
                    string message = $"Server failed to verify the payment for {purchaseEvent.PurchasedItem.Id}, error code: {code}, Exception: {error.Message}";
                    PurchaseException ex = new PurchaseException(message, error);

                    Client.Analytics.ReportEvent(new QHSStoreItemPurchasedUpSightEvent(data.Store, data.Item, Analytics.PurchaseState.PurchaseFailed));

                    onPurchaseFailedDelegate?.Invoke(ex);
                });
            };

            FailedAction = (PurchasableItem item) =>
            {
                // failed..
                Log($"{LogTag} Purchese Failed {request.Item.ProductId}");
                // Uses the store data current when the failure arrives, not a value captured when
                // the purchase began.
                Client.Analytics.ReportEvent(new QHSStoreItemPurchasedUpSightEvent(Client.Stores.LastStoreData, request.Item, Analytics.PurchaseState.PurchaseFailed));

                onPurchaseCanceldDelegate?.Invoke(null);
            };

            CancelAction = (PurchasableItem item) =>
            {
                // cancelled
                Log($"{LogTag} Purchese Canceled {request.Item.ProductId}");
                Client.Analytics.ReportEvent(new QHSStoreItemPurchasedUpSightEvent(Client.Stores.LastStoreData, request.Item, Analytics.PurchaseState.PurchaseCancelled));

                if (onPurchaseFailedDelegate != null)
                {
                    string message = $"purchase failed for {item.Id}";
                    Log(message);

                    PurchaseException ex = new PurchaseException(message);
                    onPurchaseFailedDelegate(ex);
                }
            };

            // register purchasing events
            Unibiller.onPurchaseCompleteEvent += SuccessAction;
            Unibiller.onPurchaseCancelled += CancelAction;
            Unibiller.onPurchaseFailed += FailedAction;                       
            
            // Count is read without a null check, so PendingItemList must already have been set by
            // Initialise through RestorePayments.
            Log($"{LogTag} initiatePurchases ({PendingItemList.Count})");
            // The outcome arrives later through the handlers registered just above.
            Unibiller.initiatePurchase(request.Item.ProductId);
        }

        /// <summary>
        /// Initialzes Unibill fro a given list of items
        /// </summary>
        /// <param name="items"></param>
        /// <param name="onInitialiseSuccessDelegate"></param>
        /// <param name="onInitialiseFailedDelegate"></param>
        public void Initialise(
            List<string> items,
            UnityAction onInitialiseSuccessDelegate = null,
            UnityAction<Exception> onInitialiseFailedDelegate = null)
        {
            // Declared before it is assigned so the lambda can refer to itself and unsubscribe,
            // which makes the callback run once per Initialise call.
            Action<UnibillState> onBillerReady = null;
            onBillerReady = (state) =>
            {
                // callback when initialisation is complete
                Log($"Unibiller.onBillerReady {state}");
                Unibiller.onBillerReady -= onBillerReady;

                // SUCCESS_WITH_ERRORS counts as success after each error is logged. CRITICAL_ERROR
                // logs the same way and then reports failure with the error list. Any other state
                // calls neither delegate.
                switch (state)
                {
                    case UnibillState.SUCCESS:
                        onInitialiseSuccessDelegate?.Invoke();
                        break;

                    case UnibillState.SUCCESS_WITH_ERRORS:
                        foreach (var error in Unibiller.Errors)
                        {
                            LogError(LogLevel.Minor, error);
                        }

                        onInitialiseSuccessDelegate?.Invoke();
                        break;

                    case UnibillState.CRITICAL_ERROR:
                        foreach (var error in Unibiller.Errors)
                        {
                            LogError(LogLevel.Minor, error);
                        }

                        onInitialiseFailedDelegate?.Invoke(new PurchaseException(UnibillState.CRITICAL_ERROR.ToString(), Unibiller.Errors));
                        break;
                }
            };

            // register a callback fot initialisation
            Unibiller.onBillerReady += onBillerReady;

            // create product definitions for all supported items
            List<ProductDefinition> items2 = new List<ProductDefinition>();
            // Every id is declared consumable, so the same item can be bought again after it has
            // been used.
            foreach (var itemId in items)
            {
                var productDefinition = new ProductDefinition(itemId, PurchaseType.Consumable);                
                items2.Add(productDefinition);
            }

            Unibiller.Initialise(items2);

            // Called straight after Unibiller.Initialise without waiting for onBillerReady;
            // besides resending receipts, it is what gives PendingItemList a value.
            RestorePayments();
        }

        void RestorePayments()
        {
            // Unity returns an empty string for a missing key, which takes the else branch and
            // starts an empty list.
            var pendingPayments = PlayerPrefs.GetString(PendingItemsKey);
            if (!String.IsNullOrEmpty(pendingPayments))
            {
                // TypeNameHandling.Auto matches the settings used when saving, so the stored list
                // is read back with the same type information.
                PendingItemList = JsonConvert.DeserializeObject<List<QHSUnibillReceiptData>>(pendingPayments, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
                List<QHSUnibillReceiptData> succeededItems = new List<QHSUnibillReceiptData>();

                // One request object serves every pending receipt, and FillRequsetData overwrites
                // its per-receipt fields before each send.
                QHSVerifyPurchaseRequest request = new QHSVerifyPurchaseRequest(null, Client.Account.PlayerId, Client.AppData.ConfigData.GenericPricePoints.enabled);
                Log($"{LogTag} Restore purchases {PendingItemList.Count}");
                foreach (var item in PendingItemList)
                {
                    // The server's answer comes later: VerifyItem's callback removes a confirmed
                    // item from the saved list then.
                    QHSUnibillReceiptData receiptData = VerifyItem(request, item);
                    if (receiptData != null)
                    {
                        // We store all successfully generated receipt data, to remove them from the local stored list
                        succeededItems.Add(item);
                    }
                }

                // Remove all succeeded items from the local stored list
                foreach (var item in succeededItems)
                {
                    PendingItemList.Remove(item);
                }

                // Rewrites the stored list after the removals, even when nothing was removed.
                SavePendingItemsToPlayerPref();
            }
            else
            {
                // With no saved receipts the list starts empty, so Purchase can count it and the
                // verification error path can add to it.
                PendingItemList = new List<QHSUnibillReceiptData>();
            }
        }

        /// <summary>
        /// The result is set only inside the send callbacks, so it is null when Send returns; a
        /// receipt the server confirms is removed from the saved list in the callback.
        /// </summary>
        QHSUnibillReceiptData VerifyItem(QHSVerifyPurchaseRequest request, QHSUnibillReceiptData item)
        {
            FillRequsetData(request, item);

            Log($"{LogTag} Verify purchase {request.ProductId}");

            QHSUnibillReceiptData itemToReturn = null;
            // On success the receipt is removed from PendingItemList, the list is saved, and the
            // purchase is reported with the receipt's stored store data and item.
            Client.ServerService.Send<QHSVerifyPurchaseResponse>(request, null, (response) =>
            {
                Log($"{LogTag} Verify purchase succeeded for {request.ProductId}");
                itemToReturn = item;
                PendingItemList.Remove(item);
                SavePendingItemsToPlayerPref();

                Client.Analytics.ReportEvent(new QHSCoinsSourceUpSightEvent(Analytics.CoinsSource.Purchase, item.Item.Credits));
                Client.Analytics.ReportEvent(new QHSStoreItemPurchasedUpSightEvent(item.Store, item.Item, Analytics.PurchaseState.PurchaseSucceeded));
            }, null, (error) =>
            {
                int code = 100;
                switch (code)
                {
                    case VerficationAlreadyConsumedError:
                        itemToReturn = item;
                        break;
                }

                // The error path only logs; the receipt stays in the saved list and is sent again
                // by the next RestorePayments.
                Log($"{LogTag} Verify purchase failed. error code: {code}");
            });

            return itemToReturn;
        }

        void FillRequsetData(IQHSVerifyPurchaseRequest request, QHSUnibillReceiptData receiptData)
        {
            // Takes the advertising identifier from the device service, so Client.Device must
            // implement IQHSDeviceService for this cast to yield it.
            request.DeviceId = (Client.Device as IQHSDeviceService).DeviceAdvertisingIdentifier;
            request.CreatedAt = DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZzz00");

            // Each branch sets a platform label string together with that store's receipt fields.
            // Billing platforms not listed leave ProductId and the receipt fields holding whatever
            // they held before.
            switch (Unibiller.BillingPlatform)
            {
                case Unibill.Impl.BillingPlatform.GooglePlay:
                    request.DeviceIdFormat = "gps_adid";
                    request.ProductId = WWW.EscapeURL(receiptData.ProductId);
                    request.AndroidSignature = WWW.EscapeURL(receiptData.Signature);

                    // The raw receipt JSON is sent as Base64 of its UTF-8 bytes, so "{}" becomes
                    // "e30=". The signature and product id are URL-escaped instead.
                    byte[] bytes = Encoding.UTF8.GetBytes(receiptData.Json);
                    request.AndroidReceipt = Convert.ToBase64String(bytes);
                    break;
                case Unibill.Impl.BillingPlatform.AmazonAppstore:
                    request.DeviceIdFormat = "android_id";
                    request.AmazonUserId = WWW.EscapeURL(receiptData.UserId);
                    request.AmazonReceiptId = WWW.EscapeURL(receiptData.ReceiptId);
                    request.ProductId = WWW.EscapeURL(receiptData.ProductId);
                    break;
                case Unibill.Impl.BillingPlatform.AppleAppstore:
                    request.DeviceIdFormat = "idfa";
                    request.IOSReceipt = WWW.EscapeURL(receiptData.IOSReceipt);
                    request.ProductId = WWW.EscapeURL(receiptData.ProductId);
                    break;
            }
        }

        void SavePendingItemsToPlayerPref()
        {
            Log($"{LogTag} Saving to player pref {PendingItemList.Count} items");
            // The whole list is serialized each time, so an empty list is saved as "[]", which
            // RestorePayments reads back as an empty list.
            string pendingPayments = JsonConvert.SerializeObject(PendingItemList, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
            PlayerPrefs.SetString(PendingItemsKey, pendingPayments);
            // Flushes PlayerPrefs to storage so kept receipts survive the app being closed.
            PlayerPrefs.Save();
        }
    }
}
