/*
 * Drives the lobby's promo slot bar: a progress fill and percentage while the slot is locked, and
 * an unlock panel with a play button once it is open. Awake subscribes to promo feature updates,
 * popup start and finish events and paychart viewing, and OnDestroy removes each of these. Every
 * feature update recomputes the progress and calls OnPromoFeatureTimerUpdate, which switches the
 * lock and unlock panels and restarts a countdown whose end calls it again. currentState moves
 * from None to Lock or Unlock; a Lock bar reaching 100% plays the win sequence once and moves to
 * Unlock.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS {
    public class QHSPromoProgressBar : QHSViewController {
        #region Constants

        [SerializeField]
        private QHSTimer timer;
        [SerializeField]
        private Image progressBar;
        [SerializeField]
        private Text progressPercentText;
        [SerializeField]
        private RectTransform LockPanel;
        [SerializeField]
        private RectTransform UnlockPanel;
        [SerializeField]
        private RectTransform PromoRectTransform;
        [SerializeField]
        private Animator promoSlotBarAnimator;
        [SerializeField]
        private Button playButton;
        [SerializeField]
        private Button promoBarButton;
		[SerializeField]
		private bool shouldCloseProgressBar;
        [SerializeField]
        private bool shouldAnimateProgress;
        private float AnimationTime = 2f;
        /// <summary>
        /// This holds a whole percent from 0 to 100, not a fraction; the fill is set from it
        /// divided by 100.
        /// </summary>
        private float progressAmount = 0f;
        /// <summary>
        /// State is None until the first timer update, Lock while the promo is closed, and Unlock
        /// after the win sequence or when the promo is first seen open.
        /// </summary>
        private enum State { None, Lock, Unlock } 
        private State currentState;
        private bool shouldSendUnlockEvent = true;

        #endregion



        protected override void Awake() {
            base.Awake();

            // The feature data subscription is made on Client, while the popup events use this
            // controller's Add, and OnDestroy removes each from the same source.
            Client.Add<QHSPromoSlotFeatureData>(UpdatePromoProgressBar);
            Add<QHSPopupService.StartShowingPopupsEvent>(OnStartShowingPopups);
            Add<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups);
            Client.SlotsService.Interface.OnIsViewingPaychartsUpdated.AddListener(OnPayoutWatchingChanged);
              if (playButton != null) {
                playButton.interactable = true;
            }

            currentState = State.None;                                                                  
        }

        public void Start()
        {
            // The fill is reset to empty before the first update, so a closed promo starts from
            // zero.
            progressAmount = 0f;
            progressBar.fillAmount = progressAmount;
            UpdatePromoProgressBar();
        }

        public virtual void OnPayoutWatchingChanged(bool isWatchingPayout) {
            // The bar is hidden while paycharts are being viewed and shown again afterwards.
            bool isShow = !isWatchingPayout;
            ShowPromoBar(isShow);
        }

		/// <summary>
		/// Updates the promo progress bar UI controller. Calls progress bar and timer updates when necessary.
		/// </summary>
        private void UpdatePromoProgressBar(QHSPromoSlotFeatureData promoSlotFeatureData = null) {
            // Progress is computed only for a valid promo, but the timer update always runs,
            // because that is where an invalid promo is handled.
            if (Client.SlotsService.IsPromoSlotValid()) {
                UpdateProgressBar();
            }

            OnPromoFeatureTimerUpdate();
        }

        private void UpdateProgressBar() {
			// The XP ratio becomes a whole percent rounded down; a ratio of 0.756 gives 75.
			progressAmount = Mathf.FloorToInt((Client.SlotsService.PromoSlotFeatureData.UnLockXP / Client.SlotsService.PromoSlotFeatureData.UnLockXPTarget) * 100);
            // An open promo is forced to 100% whatever the XP says.
            if (Client.SlotsService.PromoSlotFeatureData.isOpen == false) {
                SetValue(progressAmount / 100);
            } else {
                progressAmount = 100f;
                // On the first update, while the state is still None, an already open promo is
                // filled directly, skipping SetValue and with it the win sequence.
                if (currentState == State.None) {
                    progressBar.fillAmount = progressAmount/100f;
                    UpdateTextProgress();
                } else {
                    SetValue(progressAmount/100);
                }
            }
        }

        private void UpdateTextProgress() {
            progressPercentText.text = String.Format("{0}%", progressAmount);
        }

        public void SetValue(float value)
        {
			int animationDurration = 1;
            float oldValue = progressAmount / 100f;

            if (shouldAnimateProgress) {
                for (float i = 0; i < animationDurration; i += Time.deltaTime)
                {
                    progressBar.fillAmount = oldValue + ((value - oldValue) * i / animationDurration);
                    UpdateTextProgress();
                }
            } else {
                // Without animation, the fill jumps straight to the new value.
                progressBar.fillAmount = value;
                UpdateTextProgress();
            }

            // progressAmount is a whole number here, so only 100 passes: 99.6% floors to 99 and
            // does not trigger the win. Setting Unlock at the end makes the sequence run once per
            // Lock period.
            if (progressAmount > 99f && currentState == State.Lock) {
                shouldSendUnlockEvent = false;
                Client.Analytics.ReportEvent(new QHSPreviewSlotWinMeterUpsightEvent(Client.SlotsService.Slots[Client.SlotsService.PromoSlotFeatureData.UnlockGameID].Name, Client.SlotsService.PromoSlotFeatureData.TimeTillUnlock));
                Client.Audio.Play("BarFilled", false);

                if (promoSlotBarAnimator != null) {
                    promoSlotBarAnimator.SetBool("Idle", false);
                    promoSlotBarAnimator.SetBool("WinAnimation", true);
                }
                Client.Audio.Play("Siren", false);
                // The Siren started above is stopped in OnWinAnimationFinished.
                currentState = State.Unlock;
            }
        }



		/// <summary>
		/// Called when the feature timer updates. Used to animate locked or unlocked
		/// promo state. Calls Timer update to update the timer display.
		/// </summary>
        private void OnPromoFeatureTimerUpdate() {
            
            // An invalid promo either hides the bar or returns early, depending on
            // shouldCloseProgressBar, so the else branch only reads valid PromoSlotFeatureData.
            if (!Client.SlotsService.IsPromoSlotValid()) {
                // shouldCloseProgressBar decides whether an invalid promo hides the whole bar or
                // just leaves it as it is.
                if (shouldCloseProgressBar) {
                    gameObject.SetActive(false);
                } else {
                    return;
                }
            } else {
                // Each update of a closed promo sets the state back to Lock and shows the lock
                // panel.
                if (Client.SlotsService.PromoSlotFeatureData.isOpen == false) {
                    currentState = State.Lock;
                    if (UnlockPanel != null) {
                        UnlockPanel.gameObject.SetActive(false);
                    }
                    LockPanel.gameObject.SetActive(true);

                } else if (Client.SlotsService.PromoSlotFeatureData.isOpen == true && currentState == State.None) {
                    List<int> promoSlotIDs = new List<int>();
                    promoSlotIDs.Add(Client.SlotsService.PromoSlotFeatureData.UnlockGameID);
                    
                    // This applies the end state of the win animation directly, showing the unlock
                    // panel and IdleUnLock without playing the win sequence.
                    OnWinAnimationFinished();
                    LockPanel.gameObject.SetActive(false);

                    // Later updates while the promo is open skip this branch, because the state is
                    // no longer None.
                    currentState = State.Unlock;
                }
                //Update timer display
                timer.SetTime((long)(Client.SlotsService.PromoSlotFeatureData.EndTime - DateTime.Now).TotalSeconds,
                () => {
                    // When the countdown ends it runs this method again, so the bar re-checks
                    // validity and may hide itself. The remaining seconds are cut to a whole
                    // number.
                    OnPromoFeatureTimerUpdate();
                });
            }
        }

        public void OnWinAnimationFinished() {

            if (UnlockPanel != null) {
                UnlockPanel.gameObject.SetActive(true);
            }
            // This stops the Siren that SetValue started, then switches the animator from
            // WinAnimation to IdleUnLock.
            Client.Audio.Stop("Siren");
            if (promoSlotBarAnimator != null) {
                promoSlotBarAnimator.SetBool("WinAnimation", false);
                promoSlotBarAnimator.SetBool("IdleUnLock", true);
            }
        }

        /// <summary>
        /// Called when the promo slot button is clicked.
        /// </summary>
        public void OnPromSlotClicked()
        {
            if (promoBarButton != null) {
                // The bar button stays disabled after a click until a FinishedShowingPopupsEvent
                // enables it again.
                promoBarButton.interactable = false;
            }

            // The lock popup opens only while the lock panel is showing; for game id 42 its name
            // is "PromoLockPopup_42".
            if (LockPanel.gameObject.activeInHierarchy) {
                //open lock popup
                string popupName = string.Format("{0}_{1}", QHSPromoLockPopupController.AssetName, Client.SlotsService.PromoSlotFeatureData.UnlockGameID);
                Client.Popups.AddPopup(QHSPopupService.PopupPriority.Other, new StartScreenParams(popupName, true));
            }
        }
        public void OnDestroy() {
            Client.Remove<QHSPromoSlotFeatureData>(UpdatePromoProgressBar);
            Remove<QHSPopupService.StartShowingPopupsEvent>(OnStartShowingPopups);
            Remove<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups);
            Client.SlotsService.Interface.OnIsViewingPaychartsUpdated.RemoveListener(OnPayoutWatchingChanged);
        }

        private void OnStartShowingPopups(QHSPopupService.StartShowingPopupsEvent evt) {
            if (playButton != null) {
                // Both buttons are disabled while the popup service is showing popups and enabled
                // again when it finishes.
                playButton.interactable = false;
            }
            if (promoBarButton != null) {
                promoBarButton.interactable = false;
            }
        }

        private void OnFinishedShowingPopups(QHSPopupService.FinishedShowingPopupsEvent evt) {
            if (playButton != null) {
                playButton.interactable = true;
            }
            if (promoBarButton != null) {
                promoBarButton.interactable = true;
            }
        }

        public void ShowPromoBar(bool isShow) {
            // Nothing changes while there is no feature data or no animator. The idle flag set
            // depends on whether the promo is open.
            if (Client.SlotsService.PromoSlotFeatureData != null && promoSlotBarAnimator != null) {
                if (Client.SlotsService.PromoSlotFeatureData.isOpen == false) {
                    promoSlotBarAnimator.SetBool("Idle", isShow);
                } else {
                    promoSlotBarAnimator.SetBool("IdleUnLock", isShow);
                }
                promoSlotBarAnimator.SetBool("Hidden", !isShow);
            }
        }

        public void OnPlayGameClicked() {
            // Popups are blocked and the play button is disabled before the slot starts, so a
            // second tap cannot start it twice.
            Client.Popups.Block = true;
            if (playButton != null) {
                playButton.interactable = false;
            }

            int promoSlotID = Client.SlotsService.PromoSlotFeatureData.UnlockGameID;

            Client.Analytics.ReportEvent(new QHSPreviewSlotPlayUpsightEvent(Client.SlotsService.Slots[Client.SlotsService.PromoSlotFeatureData.UnlockGameID].Name, false));
			// The slot coroutine runs on the slots service, so its life is not tied to this bar.
			Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(promoSlotID, true));
        }
    }
}
