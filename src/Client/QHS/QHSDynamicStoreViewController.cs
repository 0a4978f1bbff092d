/*
 * Shows a store popup whose rows are filled from the store data passed in the screen bundle, then
 * runs a coroutine loop that waits until the player either closes the popup or picks an item. A
 * pick starts a purchase through the biller, and the loop polls flags that the success, failure
 * and cancel callbacks set. Buying, the close button, the back button and the timer running out
 * all just set the animator's "Exit" flag. Close becomes true only when OnExitAnimationFinished
 * runs, which ends the loop and closes the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static RENNOTIA.Client.QHS.Analytics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	public class QHSDynamicStoreViewController : QHSPopupViewController
	{
		/// <summary>
		/// Bundle key whose value must be a QHSStoreData; OnCreateScreen dereferences the store, so
		/// a bundle without it fails there.
		/// </summary>
		public const string KeyBundleStoreData = "StoreData";
		/// <summary>
		/// Monitor transaction name shared by OnBuySelected, which begins it, and the purchase
		/// callbacks, which end or fail it.
		/// </summary>
		public const string TransactionPurchaseStartName = "Purchase";

		[SerializeField]
		private GameObject m_TimerPanel;
		[SerializeField]
		private QHSTimer m_Timer;
		[SerializeField]
		private Scrollbar scrollBar;
		[SerializeField]
		private ScrollRect scrollRect;
		[SerializeField]
		private Animator m_Animator;
		/// <summary>
		/// Scrolling is turned off when the store has fewer items than this, e.g. with 4 and a
		/// 3-item store the scroll rect is disabled and the scrollbar hidden.
		/// </summary>
		[SerializeField]
		private int showScrollFromNumerOfItems;

		/// <summary>
		/// Fixed pool of row views, matched to store items by index.
		/// </summary>
		[SerializeField]
		private List<QHSDynamicStoreItemViewController> m_Items;

		private QHSStoreData m_CurrentStore;
		/// <summary>
		/// Null clears every row; assigning the current store again does nothing. Example: 5 rows
		/// and 3 items fill rows 0–2 and clear rows 3–4, while a 7-item store shows only its first
		/// 5 items.
		/// </summary>
		public QHSStoreData CurrentStore
		{
			get
			{
				return m_CurrentStore;
			}
			set
			{
				if (value == null)
				{
					m_CurrentStore = null;
					foreach (QHSDynamicStoreItemViewController item in m_Items)
					{
						item.CurrentItem = null;
					}
				}
				else if (value != CurrentStore)
				{
					m_CurrentStore = value;
					// Sets the store's multiplier flag when any item that has a row carries a
					// non-zero ExtraMultiplier; nothing here sets the flag back to false.
					for (int i = 0; i < m_Items.Count && i < value.Items.Length; i++)
					{
						if ((null != value.Items[i].ExtraMultiplier) && (value.Items[i].ExtraMultiplier.Value !=0.0f))
						{
							CurrentStore.isAtLeastOneRowMultiplierActive = true;
						}						
					}
					for (int i = 0; i < m_Items.Count && i < value.Items.Length; i++)
					{
						m_Items[i].CurrentItem = value.Items[i];
					}

					for (int i = value.Items.Length; i < m_Items.Count; i++)
					{
						m_Items[i].CurrentItem = null;
					}
				}
			}
		}

		/// <summary>
		/// Set by OnBuySelected and polled by the coroutine; cleared after each purchase attempt so
		/// the loop waits for the next pick.
		/// </summary>
		private QHSStoreItemData SelectedItem { get; set; }
		private bool Close { get; set; }

		private void ExtractStore(Dictionary<string, object> bundle)
		{
			object value;
			// A null bundle or a missing key leaves CurrentStore unchanged; a value of another
			// type throws on the cast.
			if (bundle != null && bundle.TryGetValue(KeyBundleStoreData, out value))
			{
				CurrentStore = (QHSStoreData)value;
			}
		}

		protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
		{
			ExtractStore(bundle);
			// Paired with RemoveViewEventListeners in OnCloseScreen.
			AddViewEventListeners();
			Client.Analytics.ReportEvent(new QHSStoreImpressionUpSightEvent(CurrentStore));
			if (m_TimerPanel != null)
			{
				// A positive TimeLeft shows the countdown, and its expiry starts the exit
				// animation through OnTimerFinished.
				if(CurrentStore.TimeLeft>0)
				{
					m_TimerPanel.SetActive (true);
					m_Timer.SetTime ((long)CurrentStore.TimeLeft, OnTimerFinished);
				}
				else {
					m_TimerPanel.SetActive (false);
				}
			}
			if(m_CurrentStore.Items.Length< showScrollFromNumerOfItems)
			{
				if(scrollRect != null) scrollRect.enabled = false;
				if(scrollBar != null) scrollBar.gameObject.SetActive (false);

			}

			while (!Close)
			{
				// Wait for user to close store or select item
				while (!Close && SelectedItem == null)
				{
					yield return null;
				}

				if (SelectedItem != null && Client != null)
				{
					// Locals captured by the three callbacks below; the coroutine checks
					// purchaseComplete once per frame.
					bool purchaseComplete = false;
					bool purchaseSuccess = false;
					bool purchaseCanceled = false;
					Log(string.Format("StoreItemClicked - {0}", SelectedItem));

					// Send verify purchase request and wait for response
					Client.Biller.Purchase<QHSVerifyPurchaseResponse>(new QHSVerifyPurchaseRequest(SelectedItem, Client.Account.PlayerId, Client.AppData.ConfigData.GenericPricePoints.enabled),
						// Puchased successfully
                        (QHSVerifyPurchaseResponse a) =>  {
							Client.Monitor.EndTransaction(TransactionPurchaseStartName);
						    Log(LogLevel.Trivial, "Purchased: " + SelectedItem);
							purchaseComplete = true;
							purchaseSuccess = true;
							// After a successful purchase a BuyCoins store request is sent; its
							// response is not awaited here.
							Client.ServerService.Send<QHSStoreResponse>(new QHSStoreRequest(Client.Account.PlayerId, StoreTypes.BuyCoins));
						},
						// Purchase Failed
						(Exception a) =>
						{
							Client.Monitor.FailTransaction(TransactionPurchaseStartName);
							Log(LogLevel.Trivial, "Purchased Failed: " + SelectedItem);
							purchaseComplete = true;
							purchaseSuccess = false;
						},
						// Purchase Canceled
						(QHSVerifyPurchaseResponse response)=>
						{
							// A cancel also fails the monitor transaction but sets
							// purchaseCanceled rather than leaving the outcome as a plain failure.
							Client.Monitor.FailTransaction(TransactionPurchaseStartName);
							Log(LogLevel.Trivial, "Purchased Canceled: " + SelectedItem);
							purchaseComplete = true;
							purchaseCanceled = true;
						});

					// Wait for purchase response
					while (!purchaseComplete)
					{
						yield return null;
					}

					// Cancel is checked first because purchaseSuccess is false after both a cancel
					// and a failure. On success neither branch runs, and the screen stays open
					// until Close becomes true.
					if (purchaseCanceled)
					{
						yield return StartCoroutine(Client.Screens.CloseScreen(this));
					}
					else if (!purchaseSuccess)
					{
						Client.Screens.CloseScreen(this);
						// Display a failed to purchase popup
						Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, QHSPopupService.Templates.GeneratePurchaseFailurePopupData(Client),
							null, null);
					}
					SelectedItem = null;
				}

			}

			// Close this store
			yield return StartCoroutine(Client.Screens.CloseScreen(this));
			// Clears every row view.
			CurrentStore = null;
		}

		protected override IEnumerator OnCloseScreen()
		{
			RemoveViewEventListeners();
			return base.OnCloseScreen();
		}

		private void AddViewEventListeners()
		{
			foreach (QHSDynamicStoreItemViewController dynamicStoreItemViewController in m_Items)
			{
				dynamicStoreItemViewController.OnBuy.AddListener(OnBuySelected);
			}
		}

		private void RemoveViewEventListeners()
		{
			foreach (QHSDynamicStoreItemViewController dynamicStoreItemViewController in m_Items)
			{
				dynamicStoreItemViewController.OnBuy.RemoveListener(OnBuySelected);
			}
		}

		/// <summary>
		/// Cost is recorded in hundredths, e.g. 2.50 gives 250; the int cast drops any fraction
		/// left over.
		/// </summary>
		protected virtual void OnBuySelected(QHSStoreItemData item)
		{
			Client.Monitor.BeginTransaction(TransactionPurchaseStartName);
			double value = item.Cost*100.0;
			Client.Monitor.SetTransactionValue(TransactionPurchaseStartName, (int)value);

			// The coroutine notices this on its next frame, while the exit animation started below
			// is still playing.
			SelectedItem = item;

			ClosePopup ();

			if (Client != null)
			{
				Client.Analytics.ReportEvent(new QHSStoreItemClickedUpSightEvent(CurrentStore, SelectedItem));
			}            
		}

		public void OnCloseButtonClicked()
		{
			ClosePopup();
		}

		private void ClosePopup()
		{
			m_Animator.SetBool("Exit", true);
		}

        /// <summary>
        /// Ends the coroutine's wait loops at their next check.
        /// </summary>
        public void OnExitAnimationFinished()
        {
            Close = true;
        }

		private void OnTimerFinished()
		{
			ClosePopup ();
		}

		protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
		{
			ClosePopup();
		}
	}
}
