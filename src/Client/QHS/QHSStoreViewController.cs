/*
 * Runs a store popup as a screen coroutine. It takes the store from the bundle, binds its items to
 * the item views, and sets up the timer and scroll state. It then loops, waiting for an item to be
 * picked. Each pick starts a monitored transaction in OnBuySelected, and the coroutine runs the
 * biller purchase, waiting on flags set by its success, failure or cancel callback. The exit
 * animation sets Close, which ends the loop, closes the screen and clears the store so the item
 * views reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RENNOTIA;
using System;

namespace RENNOTIA.Client.QHS
{
    public class QHSStoreViewController : QHSPopupViewController
    {
        //Constants
        public const string TransactionPurchaseStartName = "Purchase";

        //Public Functions
        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {
            // This must run before the listener and timer steps, which read CurrentStore. Without
            // a "StoreData" entry, CurrentStore keeps its previous value.
            ExtractStore(bundle);

            AddViewEventListeners();

            //Upsight event
            Client.Analytics.ReportEvent(new QHSStoreImpressionUpSightEvent(CurrentStore));

            if (m_TimerPanel != null)
            {

                // An already expired store hides the timer panel; otherwise the timer counts
                // toward ExpireTime, which is compared directly with UnixTimeNow.
                if (CurrentStore.ExpireTime < SGSingleton<SGUtils>.Instance.UnixTimeNow())
                {
                    m_TimerPanel.gameObject.SetActive(false);
                }
                else
                {
                    m_Timer.Time = CurrentStore.ExpireTime;
                }
            }

            // Below the inspector threshold, scrolling is turned off and the scrollbar hidden. For
            // example, with a threshold of 4, three items disable scrolling and four keep it.
            if (m_CurrentStore.Items.Length < showScrollFromNumerOfItems)
            {
                if (scrollRect != null)
                    scrollRect.enabled = false;

                if (scrollBar != null)
                    scrollBar.gameObject.SetActive(false);
            }

            // Each pass handles one selection, until the exit animation sets Close.
            while (!Close)
            {
                while (!Close && SelectedItem == null)
                {
                    yield return null;
                }

                if (SelectedItem != null && Client != null)
                {

                    bool purchaseComplete = false;
                    bool purchaseSuccess = false;
                    bool purchaseCanceled = false;
                    Log($"StoreItemClicked - {SelectedItem}");

                    // The three callbacks are success, failure and cancel. Each sets
                    // purchaseComplete to end the wait below, and each ends, fails or cancels the
                    // monitor transaction begun in OnBuySelected.
                    Client.Biller.Purchase<QHSVerifyPurchaseResponse>(new QHSVerifyPurchaseRequest(SelectedItem, Client.Account.PlayerInfo.ID, Client.AppData.ConfigData.GenericPricePoints.enabled), (QHSVerifyPurchaseResponse response) =>
                       {
                           Client.Monitor.EndTransaction(TransactionPurchaseStartName);
                           Log(LogLevel.Trivial, "Purchased: " + SelectedItem);
                           purchaseComplete = true;
                           purchaseSuccess = true;

                           // All handlers are null, so the result of this BuyCoins request is not
                           // handled here.
                           Client.ServerService.Send<QHSStoreResponse>(new QHSStoreRequest(Client.Account.PlayerInfo.ID, StoreTypes.BuyCoins),
                               null,
                               null,
                               null);


                       }, (Exception  e) =>
                       {
                           Client.Monitor.FailTransaction(TransactionPurchaseStartName);
                           Log(LogLevel.Trivial, "Purchased Failed: " + SelectedItem);
                           purchaseComplete = true;
                           purchaseSuccess = false;
                       },
                        (QHSVerifyPurchaseResponse response) =>
                        {
                            Client.Monitor.CancelTransaction(TransactionPurchaseStartName);
                            Log(LogLevel.Trivial, "Purchased Canceled: " + SelectedItem);
                            purchaseComplete = true;
                            purchaseCanceled = true;
                        });

                    while (!purchaseComplete)
                    {
                        yield return null;
                    }

                    // A cancel waits for the screen to close. A failure starts the close without
                    // waiting and queues an error popup. A success closes nothing here, because
                    // OnBuySelected already started the exit animation, whose end sets Close.
                    if (purchaseCanceled)
                    {
                        yield return StartCoroutine(Client.Screens.CloseScreen(this));
                    }
                    else if (!purchaseSuccess)
                    {
                        Client.Screens.CloseScreen(this);
                        Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, QHSPopupService.Templates.GeneratePurchaseFailurePopupData(Client));
                    }
                    // Cleared so the inner loop waits for a new pick.
                    SelectedItem = null;
                }
            }

            yield return StartCoroutine(Client.Screens.CloseScreen(this));
            // Through the property setter, this clears the data on every item view.
            CurrentStore = null;
        }

        protected override IEnumerator OnCloseScreen()
        {
            // Unhooks the buy listeners before the base close runs.
            RemoveViewEventListeners();
            return base.OnCloseScreen();
        }

        protected void AddViewEventListeners()
        {
            foreach (QHSStoreItemViewController item in m_Items)
            {
                item.OnBuy.AddListener(OnBuySelected);
            }
        }

        protected void RemoveViewEventListeners()
        {
            foreach (QHSStoreItemViewController item in m_Items)
            {
                item.OnBuy.RemoveListener(OnBuySelected);
            }
        }

        // client event hooks

        protected virtual void OnBuySelected(QHSStoreItemData item)
        {
            // Begins the transaction that the purchase callbacks finish. The value is the cost
            // times 100, truncated by the int cast; for example, a cost of 2.5 records 250. The
            // pick is stored for the coroutine loop, and the exit animation starts.
            Client.Monitor.BeginTransaction(TransactionPurchaseStartName);
            double itemCost = item.Cost * 100;
            Client.Monitor.SetTransactionValue(TransactionPurchaseStartName, (int)itemCost);
            SelectedItem = item;
            ClosePopup();


            //Upsight event
            if (Client != null)
            {
                // Sent after SelectedItem is set, so the event carries the picked item.
                Client.Analytics.ReportEvent(new QHSStoreItemClickedUpSightEvent(CurrentStore, SelectedItem));
            }
        }

        //UI Event Hooks

        public void OnCloseButtonClicked()
        {
            ClosePopup();
        }

        // utility
        void ClosePopup()
        {
            // This only starts the exit animation. The animation's end calls
            // OnExitAnimationFinished, which sets Close.
            this.m_Animator.SetBool("Exit", true);
        }

        public void OnExitAnimationFinished()
        {
            this.Close = true;
        }

        //Private Functions
        private void ExtractStore(Dictionary<string, object> bundle)
        {
            object input;
            if (bundle != null && bundle.TryGetValue("StoreData", out input))
            {
                // A direct cast: a "StoreData" value of another type throws InvalidCastException.
                CurrentStore = (QHSStoreData)input;
            }
        }

        //Properties
        private QHSStoreData CurrentStore
        {
            get { return m_CurrentStore; }
            // Null clears every item view. A different store fills the views in order, up to the
            // shorter of the two lengths, and clears any views left over. For example, 5 views and
            // 3 items fill views 0 to 2 and clear 3 and 4. Assigning the same store again changes
            // nothing.
            set
            {
                if (value == null)
                {
                    m_CurrentStore = null;

                    //Reset all items
                    foreach (var item in m_Items)
                    {
                        item.CurrentItem = null;
                    }
                }
                else if (value != CurrentStore)
                {
                    m_CurrentStore = value;

                    //Set all items
                    for (int i = 0; i < m_Items.Count && i < value.Items.Length; i++)
                    {
                        m_Items[i].CurrentItem = value.Items[i];
                    }

                    //Reset the rest
                    for (int i = value.Items.Length; i < m_Items.Count; ++i)
                    {
                        m_Items[i].CurrentItem = null;
                    }
                }
            }
        }
        /// <summary>
        /// Set by OnBuySelected and cleared by the coroutine after each purchase.
        /// </summary>
        private QHSStoreItemData SelectedItem { get; set; }
        /// <summary>
        /// Set only by OnExitAnimationFinished; it ends both loops in OnCreateScreen.
        /// </summary>
        private bool Close { get; set; }


        //Inspector Variables
        [SerializeField]
        private Button m_CloseButton;
        [SerializeField]
        SGUITimerViewModel m_Timer;
        [SerializeField]
        Image m_TimerPanel;
        [SerializeField]
        Scrollbar scrollBar;
        [SerializeField]
        ScrollRect scrollRect;
        [SerializeField]
        Animator m_Animator;
        /// <summary>
        /// The item count at which scrolling stays enabled.
        /// </summary>
        [SerializeField]
        int showScrollFromNumerOfItems;
        /// <summary>
        /// Item views, bound by position to the store's items.
        /// </summary>
        [SerializeField]
        List<QHSStoreItemViewController> m_Items = null;

        //Private Variables
        private QHSStoreData m_CurrentStore = null; //Currently displayed store
       
    }

}
