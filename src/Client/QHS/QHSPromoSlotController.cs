/*
 * Drives the lobby tile for a promoted slot game whose data lives in
 * SlotsService.PromoSlotFeatureData. Start refreshes the tile once and subscribes UpdatePromo to
 * QHSPromoSlotFeatureData broadcasts. Each refresh toggles the lock and unlock panels, restarts
 * the countdown, sets the XP progress bar, requests the machine artwork and shows the jackpot
 * panel when the game has an active jackpot. Play clicks either start the slot or, while it is
 * locked, queue a lock popup, and load events re-enable the play button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    public class QHSPromoSlotController : QHSViewController
    {
        public const string LOG_TAG = "PromoSlot - ";
        private const string SlotImageItem = "MachineTrackItem_";

        [SerializeField] QHSTimer TimerText;
        [SerializeField] GameObject SlotImagePanel;
        [SerializeField] Image ProgressBar;
        [SerializeField] RectTransform LockPanel;
        [SerializeField] RectTransform UnlockPanel;
        [SerializeField] QHSJackpotItemController jackpotPnael;
        [SerializeField] QHSLobbyController lobbyController;
        [SerializeField] Button playButton;

        public void Start()
        {

            UpdatePromo();
            // The handler's parameter is optional, so the same method serves both the direct call
            // above and the broadcast subscription.
            Client.Add<QHSPromoSlotFeatureData>(UpdatePromo);
        }

        private void UpdatePromo(QHSPromoSlotFeatureData promoSlotFeatureData = null)
        {
            // Runs first so that an invalid promo deactivates the tile before the artwork load,
            // which the activeSelf check below then skips.
            OnPromoFeatureTimerUpdate();
            // A negative UnLockXP leaves the progress bar at its previous fill.
            if (Client.SlotsService.PromoSlotFeatureData.UnLockXP >= 0)
            {
                ProgressBar.fillAmount = Client.SlotsService.PromoSlotFeatureData.UnLockXP / Client.SlotsService.PromoSlotFeatureData.UnLockXPTarget;

            }

            // Artwork is requested only while the tile is active, so an expired promo loads
            // nothing.
            if (gameObject.activeSelf)
            {
                DoLoadSlotItem();
            }
            
            playButton.interactable = true;
            if (Client.SlotsService.IsJackpotActiveForGame (Client.SlotsService.PromoSlotFeatureData.UnlockGameID)) 
            {
                jackpotPnael.gameObject.SetActive (true);
                jackpotPnael.StartJackpotPayout (Client.SlotsService.PromoSlotFeatureData.UnlockGameID);
            }

        }


        public void DoLoadSlotItem()
        {

            QHSAssetLoadRequest loadRequest = new QHSAssetLoadRequest();

            // The asset key is the fixed prefix plus the unlock game id, so game 42 gives
            // MachineTrackItem_42. The request is handed off through Broadcast below.
            loadRequest.AddItem(SlotImageItem + Client.SlotsService.PromoSlotFeatureData.UnlockGameID,  true, true, 1).OnInstantiated.AddListener(MachineTrackCreated);

            this.Broadcast(loadRequest);

            loadRequest.OnException.AddListener((Exception e) =>
            {

                Client.Monitor.LogHandledException(loadRequest.Exception);

                LogException(loadRequest.Exception);
            });
        }

        private void MachineTrackCreated(GameObject machineTrack, int num)
        {
            // Passing false keeps the artwork's local layout relative to the panel instead of its
            // previous world position.
            machineTrack.transform.SetParent(SlotImagePanel.transform, false);
        }

        public void OnDestroy()
        {
            Client.Remove<QHSPromoSlotFeatureData>(UpdatePromo);
            Remove<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled);
            Remove<QHSSlotGameService.LoadingSlotCompletedEvent>(SlotLoadCompleted);
        }


        private void OnPromoFeatureTimerUpdate()
        {
            if (!Client.SlotsService.IsPromoSlotValid())
            {
                Client.Remove<QHSPromoSlotFeatureData>(UpdatePromo);
                gameObject.SetActive(false);
                return;
            }

            if (Client.SlotsService.PromoSlotFeatureData.isOpen)
            {
                LockPanel.gameObject.SetActive(false);
                UnlockPanel.gameObject.SetActive(true);
            }
            else
            {
                UnlockPanel.gameObject.SetActive(false);
                LockPanel.gameObject.SetActive(true);
            }

            // This is the number of seconds left until EndTime, measured against local time. The
            // callback given to the timer re-enters this method, which re-checks validity and
            // either arms the next countdown or hides the tile.
            TimerText.SetTime((long)(Client.SlotsService.PromoSlotFeatureData.EndTime - DateTime.Now).TotalSeconds, () =>
            {
                OnPromoFeatureTimerUpdate();
            });


        }


        public void OnPlayGameClicked()
        {
            // The load listeners exist only for one play attempt, and whichever load event arrives
            // first removes both. The button stays disabled until then.
            Add<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled, uint.MaxValue);
            Add<QHSSlotGameService.LoadingSlotCompletedEvent>(SlotLoadCompleted, uint.MaxValue);
            playButton.interactable = false;
            int gameId = Client.SlotsService.PromoSlotFeatureData.UnlockGameID;
            // Slots is indexed by the unlock game id, so the promo game must be present there.
            Client.Analytics.ReportEvent(new QHSPreviewSlotPlayUpsightEvent(Client.SlotsService.Slots[gameId].Name, true));
            if (Client.SlotsService.PromoSlotFeatureData.isOpen)
            {
                Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(gameId, true));
            }
            else
            {
                // The popup id is PromoLockPopup followed by the game id, for example
                // PromoLockPopup_42, the same id OnPromSlotClicked builds.
                string promoLockPopupID = string.Format("{0}_{1}", "PromoLockPopup", Client.SlotsService.PromoSlotFeatureData.UnlockGameID);
                Client.Popups.AddPopup(QHSPopupService.PopupPriority.Other, new StartScreenParams(promoLockPopupID));
            }
        }

        public void OnPromSlotClicked()
        {
            if (!Client.SlotsService.PromoSlotFeatureData.isOpen)
            {
                string promoLockPopupID = string.Format("{0}_{1}", "PromoLockPopup", Client.SlotsService.PromoSlotFeatureData.UnlockGameID);
                Client.Popups.AddPopup(QHSPopupService.PopupPriority.Other, new StartScreenParams(promoLockPopupID));
            }
        }

        private void SlotLoadCancled(QHSSlotGameService.LoadingSlotCanceledEvent evt)
        {
            Remove<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled);
            Remove<QHSSlotGameService.LoadingSlotCompletedEvent>(SlotLoadCompleted);
            playButton.interactable = true;
        }

        private void SlotLoadCompleted(QHSSlotGameService.LoadingSlotCompletedEvent evt)
        {
            Remove<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled);
            Remove<QHSSlotGameService.LoadingSlotCompletedEvent>(SlotLoadCompleted);
            playButton.interactable = true;
        }
    }
}
