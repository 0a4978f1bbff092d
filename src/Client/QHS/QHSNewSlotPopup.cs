/*
 * Shows a newly unlocked slot and lets the player play it or close the popup. OnCreateScreen reads
 * the slot id from the bundle and looks up the slot model, logging and ending early when it is
 * missing or unsupported. The play and close handlers share isUserInput so that only the first
 * input has any effect. Both end by setting the Hidden animation, and CloseNewLevelScreen closes
 * the screen.
 */
using RENNOTIA.Client.QHS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSNewSlotPopup : QHSPopupViewController
    {
        #region Constants

        public const string AssetName = "NewSlotPopup";
        public const string KeyBundleSlotId = "SlotId";
        public const string KeyBundleOnClosedEvent = "OnClosedEvent";

        #endregion

        #region Inspector Properties

        
        [SerializeField]
        private GameObject SlotImageDefault;
        [SerializeField]
        private Animator NewSlotAnimation;

        #endregion

        #region Data Properties

        /// <summary>
        /// This stays 0 when the bundle is null or has no slot id.
        /// </summary>
        private int slotID;
        private IQHSSlotGameServiceSlotModel slot;
        private bool isDone = false;
        private bool isUserInput = false;

        #endregion


        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {
            object bundleObject;
            if (bundle != null && bundle.TryGetValue(KeyBundleSlotId, out bundleObject))
            {
                // The bundle value must be a boxed int; any other type throws here.
                slotID = (int)bundleObject;
            }

            if (Client.SlotsService.IsSlotSupported(slotID))
            {
                slot = Client.SlotsService.Slots[slotID];

                // If the slot has no model, the popup logs the error and stops, so the Idle
                // animation never starts.
                if (slot == null) {
                    SGException e = new SGException("Unable to find slot data for slot id \"" + slotID + "\"!");
                    LogException(e);
                    Client.Monitor.LogHandledException(e);
                    yield break; ;
                }

                NewSlotAnimation.SetBool("Idle",true);
            }
            else
            {
                // An unsupported id is logged the same way, and the coroutine then ends without
                // starting Idle.
                SGException e = new SGException("Unable to find slot data for slot id \"" + slotID + "\"!");
                LogException(e);
                Client.Monitor.LogHandledException(e);
            }

        }

        public void OnPlayNewSlotClicked()
        {
            // Popups are blocked before any check, so even the already-in-this-slot path and a
            // repeated click leave Block set.
            Client.Popups.Block = true;
            // When the player is already in this slot, the popup closes as an automatic close,
            // which sends no close event.
            if (slotID == Client.SlotsService.GetCurrentSlotId()) {
                OnClosePopupClicked (true);
                return;
            } else if (isUserInput) {
                return;
            }
            isUserInput = true;

            Client.Analytics.ReportEvent (new QHSUnlockedSlotClickedUpSightEvent(Analytics.UnlockedSlotItem.PlayNow,  slot.Name));

			// The slot coroutine runs on the slots service rather than on this popup, so its life
			// is not tied to the popup.
			Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(slotID, false));

            isDone = true;

            // Hidden starts the hide animation, and Idle is cleared so the idle state does not
            // keep playing.
            NewSlotAnimation.SetBool("Hidden", true);
            NewSlotAnimation.SetBool("Idle", false);
        }

        /// <summary>
        /// isAutoClose true skips the close analytics event; only the close button passes false.
        /// </summary>
        public void OnClosePopupClicked(bool isAutoClose)
        {
            // This flag is shared with the play handler, so after a play click a close is ignored.
            if (isUserInput) {
                return;
            }
            isUserInput = true;

            if (!isAutoClose) {
                Client.Analytics.ReportEvent (new QHSUnlockedSlotClickedUpSightEvent(Analytics.UnlockedSlotItem.Close,  slot.Name));
            }

            NewSlotAnimation.SetBool("Hidden", true);
            NewSlotAnimation.SetBool("Idle", false);
        }

        protected void CloseNewLevelScreen()
        {
            // Closing the screen runs as a coroutine of the screens service, started on this
            // popup.
            StartCoroutine(Client.Screens.CloseScreen(this));
        }
    }
}
