/*
 * Popup that asks the player to pick a bet for a jackpot slot. OnCreateScreen reads the slot id
 * and a close callback from the bundle, shows the jackpot panel when the slot's jackpot is active,
 * and labels each bet button from the jackpot's dialog denomination indices. A bet button or the
 * close button sets the result and the Exit flag, and the exit animation's finish event closes the
 * screen. After the base close finishes, the callback receives the chosen denomination index, or
 * NO_SELECTION when the popup was cancelled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSQualifyingBetJackpotPopup : QHSScreenViewController
    {
        // A constant wich means that no denomination was selected
        public const int NO_SELECTION = -1;

        /// <summary>
        /// Starting value of selectedIndex, distinct from NO_SELECTION, passed to the callback if
        /// the screen closes without any choice.
        /// </summary>
        public const int QUALIFY_BET_INIT = -2;

        // Sprint asset name
        public const string AssetName = "JackpotQualifyPopup";

        // Keys
        public const string KeyBundleSlotID = "SlotID";
        public const string KeyBundleResponse = "GameLoadResponse";
        public const string KeyBundleOnCloseDelegate = "CloseDelegate";
        public const string UpSightQualifyingBet = "Qualifying";
        public const string UpSightNotQualifyingBet = "notQualifying";
        public const string UpSightCancelJackpotBet = "CancelJackpot";

        private int slotId;
        /// <summary>
        /// The value the close callback receives.
        /// </summary>
        private int selectedIndex = QUALIFY_BET_INIT;
        /// <summary>
        /// Latches on the first bet button press, so later presses and the close button do nothing.
        /// </summary>
        private bool isUserInput = false;

        [SerializeField]
        GameObject SlotImageDefault;

        [SerializeField]
        GameObject slotImage;

        [SerializeField]
        RectTransform jackpotPanel;

        [SerializeField]
        Button closeButton;

        [SerializeField]
        GameObject SlotImageHead;

        [SerializeField]
        List<QHSCountable> buttonsTextList;

        [SerializeField]
        private Animator qualifyingBetJackpotPopupAnimator;

        private UnityEvent<int> onCloseDelegate;

        #region ScreenStates
        private void Update()
        {
            // Escape acts only while the close button is visible, so it is disabled during slot
            // play just as the button is.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Escape) && closeButton.gameObject.activeSelf)
            {
                OnCloseButtonPressed();
            }
        }

        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {
            if (bundle != null)
            {
                object bundleObject;
                if (bundle.TryGetValue(KeyBundleSlotID, out bundleObject))
                {
                    slotId = (int)bundleObject;
                }
                if (bundle.TryGetValue(KeyBundleOnCloseDelegate, out bundleObject))
                {
                    this.onCloseDelegate = (UnityEvent<int>)bundleObject;
                }
            }
            // When the jackpot is inactive, the jackpot panel and slot header keep their prefab
            // state.
            if (Client.SlotsService.IsJackpotActiveForGame(slotId))
            {
                SetJackpot(true);
            }

            SetupGUI();

            yield return null;
        }

        private void SetJackpot(bool isActive)
        {
            jackpotPanel.gameObject.SetActive(isActive);
            // Starts the item controller on this slot's data so the panel shows live amounts.
            QHSJackpotItemController jackPotItem = jackpotPanel.GetComponentInChildren<QHSJackpotItemController>();
            jackPotItem.StartJackpotPayout(slotId);
            // The slot header image is shown only when the jackpot panel is not.
            SlotImageHead.SetActive(!isActive);
        }

        private void SetupGUI()
        {
            QHSJackpotSlotFeatureData jackpotData = Client.SlotsService.JackpotsFeatureData[slotId][0];
            long betAmount;
            int denominationIndex;
            int lineAmount = Client.SlotsService.GetServerLineAmounts();
            for(int i = 0; i< jackpotData.DialogDenominationIndices.Length; i++)
            {
                denominationIndex = Client.SlotsService.JackpotsFeatureData[slotId][0].DialogDenominationIndices[i];
                // Integer division happens before multiplying; e.g., a bet amount of 5000 with 20
                // lines labels the button (5000 / 100) * 20 = 1000.
                betAmount = (Client.SlotsService.GetBetAmounts()[denominationIndex] / 100L) * lineAmount;
                buttonsTextList[i].SetTarget(betAmount);
            }
            // While a slot is being played, the popup can only be left by choosing a bet.
            if (Client.SlotsService.IsPlayingSlot)
            {
                closeButton.gameObject.SetActive(false);
            }
        }
        #endregion

        /// <summary>
        /// Handle the click on a button and close the popup
        /// </summary>
        public void OnClick(int index)
        {
            if (isUserInput)
            {
                return;
            }
            isUserInput = true;
            // The button position is mapped through the dialog indices, so the callback gets a
            // bet-amount index rather than the button position.
            selectedIndex = Client.SlotsService.JackpotsFeatureData[slotId][0].DialogDenominationIndices[index];
            // Buttons at position 2 and beyond are reported as qualifying, and the first two as
            // not qualifying.
            if(index >= 2)
            {
                this.Client.Analytics.ReportEvent(new QHSBetDialogPopupEvent(this.Client.SlotsService.Slots[slotId].Name, UpSightQualifyingBet));
            }
            else
            {
                this.Client.Analytics.ReportEvent(new QHSBetDialogPopupEvent(this.Client.SlotsService.Slots[slotId].Name, UpSightNotQualifyingBet));   
            }
            qualifyingBetJackpotPopupAnimator.SetBool("Exit", true);
        }

        protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
        {
            if (closeButton.gameObject.activeSelf)
            {
                OnCloseButtonPressed();
            }
        }

        public void OnCloseButtonPressed()
        {
            // Once a bet has been chosen, cancel is ignored so the choice stands.
            if (isUserInput)
            {
                return;
            }
            selectedIndex = NO_SELECTION;
            this.Client.Analytics.ReportEvent(new QHSBetDialogPopupEvent(this.Client.SlotsService.Slots[slotId].Name, UpSightCancelJackpotBet));
            qualifyingBetJackpotPopupAnimator.SetBool("Exit", true);
        }

        public void OnExitAnimationFinished()
        {
            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        protected override IEnumerator OnCloseScreen()
        {
            // The callback runs only after the base close has finished.
            yield return StartCoroutine(base.OnCloseScreen());
            if (onCloseDelegate != null)
            {
                onCloseDelegate.Invoke(selectedIndex);
            }
        }
    }
}
