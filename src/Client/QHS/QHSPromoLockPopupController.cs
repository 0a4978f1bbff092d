/*
 * Shows a preview popup for the locked promo slot. OnCreateScreen reports a preview event and
 * starts the idle animation. It then replaces the two placeholder tokens in subText with the hours
 * left until the promo ends and the hours since it opened, and shows the jackpot panel when a
 * jackpot is active for that game. ClosePromoPopup starts the hide animation, and
 * OnAnimtionFinished closes the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS {
    public class QHSPromoLockPopupController : QHSScreenViewController {
        #region Constants

        public const string AssetName = "PromoLockPopup";

        #endregion

        /// <summary>
        /// These tokens are searched for in subText's existing text and replaced with hour strings.
        /// </summary>
        public const string TimeToOpen = "<TimeToUnlock>";
        public const string OpenTime = "<TimeOpened>";

        [SerializeField]
        private Text subText;

        [SerializeField]
        private Animator PromoLockPopupAnimator;
        [SerializeField]
        private RectTransform jackpotPanel;
        [SerializeField]
        private GameObject SlotTrackHead;

        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle) {

            Client.Analytics.ReportEvent(new QHSPreviewSlotPopupUpsightEvent(Client.SlotsService.Slots[Client.SlotsService.PromoSlotFeatureData.UnlockGameID].Name));

            PromoLockPopupAnimator.SetBool("Idle", true);
            PromoLockPopupAnimator.SetBool("Hidden", false);

            //setup the time left sub title
            float hoursLeft = (int)(Client.SlotsService.PromoSlotFeatureData.EndTime - DateTime.Now).TotalHours;
            // hoursLeft is the whole number of hours left, cut toward zero: 5.7 hours gives "5
            // hours", and 0.5 hours gives 0 and so "<1 hour".
            if (hoursLeft > 1f) {               
                subText.text = subText.text.Replace(TimeToOpen, string.Format("{0} hours", hoursLeft));
            } else {
                subText.text = subText.text.Replace(TimeToOpen, "<1 hour");
            }

            //and the time since open
            if (Client.SlotsService.PromoSlotFeatureData.ExtraData != null) {
                // For example, Hours 3 gives "3 hours", while 1 or less gives "<1 hour".
                if (Client.SlotsService.PromoSlotFeatureData.ExtraData.Hours <= 1) {
                    subText.text = subText.text.Replace(OpenTime, "<1 hour");
                } else {
                    subText.text = subText.text.Replace(OpenTime, string.Format("{0} hours", Client.SlotsService.PromoSlotFeatureData.ExtraData.Hours));
                }
            }

            //check jackpot is active
            if (Client.SlotsService.IsJackpotActiveForGame(Client.SlotsService.PromoSlotFeatureData.UnlockGameID)) {
                SetJackpot(true);
            }

            yield break;
        }

        private void SetJackpot(bool isActive) {
            // The panel is activated before the search below, because GetComponentInChildren does
            // not find components on inactive objects by default.
            jackpotPanel.gameObject.SetActive(isActive);
            QHSJackpotItemController jackpotItemTiming = jackpotPanel.GetComponentInChildren<QHSJackpotItemController>();
            jackpotItemTiming.StartJackpotPayout(Client.SlotsService.PromoSlotFeatureData.UnlockGameID);

            // The jackpot panel and SlotTrackHead take turns, so showing one hides the other.
            SlotTrackHead.SetActive(!isActive);
        }

        public void OnAnimtionFinished() {
            // This closes the screen when the animation finishes.
            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        public void ClosePromoPopup() {
            // Clearing Idle and setting Hidden starts the hide animation.
            PromoLockPopupAnimator.SetBool("Idle", false);
            PromoLockPopupAnimator.SetBool("Hidden", true);
        }
    }
}
