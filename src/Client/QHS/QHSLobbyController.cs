/*
 * Drives the lobby screen: it shows the bankroll, shows or hides lobby features, and gates input
 * while popups and slot loading run. Start handles the first activation; each later OnEnable
 * repeats the same setup. That setup sets the bankroll display, subscribes to credit, popup and
 * slot-cancel events, applies config and screen-shape layout, and runs the _Start coroutine.
 * _Start asks the server for lobby data if no slots are loaded yet and waits for the answer. It
 * then queues the rate-us popup if the player is eligible, broadcasts QHSLobbyReadyEvent and
 * enables input only when no popup is waiting. From then on, popup start and finish events, slot
 * selection and slot-load cancellation switch the CanvasGroup's input on and off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client.QHS.Services;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using RENNOTIA.Client.QHS.Events;

namespace RENNOTIA.Client.QHS
{
	/// <summary>
	/// Carries no data; it is broadcast once _Start has finished loading.
	/// </summary>
	public class QHSLobbyReadyEvent : UnityEngine.Events.UnityEvent {}

    /// <summary>
    /// QHS lobby controller.
    /// </summary>
    public class QHSLobbyController : QHSScreenViewController
    {
        /// <summary>
        /// QHSLobbyLoaderController passes this name to open the lobby screen.
        /// </summary>
        public const string AssetName = "Lobby";

        [SerializeField] private GameObject settingsPopup;
        [SerializeField] private GameObject socialZoneNonFB;
        [SerializeField] private GameObject socialZoneFB;
        [SerializeField] private GameObject sendGiftsNonFB;
        [SerializeField] private GameObject inviteFriendsNonFB;
        [SerializeField] private GameObject inviteFriendsFB;
        [SerializeField] private GameObject LeavePopup;

        /// <summary>
        /// Shows credits divided by 100, so 12345 credits appear as 123.45.
        /// </summary>
        public QHSCountable bankRoll;
        public Button backButton;
        public Button menuButton;
        public Button sendGiftsButton;
        public Button friendsButton;
        public Button socialZoneButton;

        public GameObject wheelButton;

        [SerializeField] private RectTransform promoSlotObjec;
        [SerializeField] private RectTransform featureSlotObjec;
        [SerializeField] private RectTransform slotPanelObjec;
        [SerializeField] private RectTransform bottomBar;
        [SerializeField] private GameObject SocialPopupHolders;

        private QHSSlotLoaderViewController SlotLoaderViewController;
        private QHSLeavePopupViewController LeavePopupController;
        private CanvasGroup canvasGroup;

        /// <summary>
        /// Lets OnEnable skip setup on the first activation, because Start performs it then.
        /// </summary>
        private bool firstRun = true;
        private bool isShowDailyBonus = false;
        private bool isSpecialOffe = false;

        [SerializeField] private AudioSource m_BackgroundSound;
        private float backGroundVolume;


        private void Start()
        {
            canvasGroup = GetComponent<CanvasGroup>();
            // Input stays blocked until _Start decides whether popups are waiting.
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;

            LeavePopupController = LeavePopup.GetComponent<QHSLeavePopupViewController>();

            // The first value is set without animation; later credit changes animate in
            // OnPlayerBankrollChanged.
            bankRoll.SetTarget(Client.Account.PlayerInfo.Credits / 100.0, false);
            AddListerns();
            RemoveFeaturesAccordingToConfig();
            StartCoroutine(_Start());
            firstRun = false;
        }

        void AddListerns()
        {
            Client.Account.PlayerInfo.OnCreditChanged.AddListener(OnPlayerBankrollChanged);

            Add<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled, uint.MaxValue);
            Add<QHSPopupService.StartShowingPopupsEvent>(OnStartShowingPopups, uint.MaxValue);
            Add<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups, uint.MaxValue);
        }

        /// <summary>
        /// Called on both disable and destroy, so the credit listener does not outlive an active
        /// lobby.
        /// </summary>
        void RemoveListeners()
        {
            Client.Account.PlayerInfo.OnCreditChanged.RemoveListener(OnPlayerBankrollChanged);

            Remove<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled);
            Remove<QHSPopupService.StartShowingPopupsEvent>(OnStartShowingPopups);
            Remove<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups);
        }

        void OnEnable()
        {
            // Unity calls OnEnable before Start on the first activation, while firstRun is still
            // true, so that pass is skipped. Only re-enables repeat the setup here.
            if(!firstRun)
            {
                // Input comes on at once; _Start may turn it off again if a popup is queued.
                SetInteractable(true, "OnEnabled");
                bankRoll.SetTarget(Client.Account.PlayerInfo.Credits / 100.0, false);
                AddListerns();
                RemoveFeaturesAccordingToConfig();
                StartCoroutine(_Start());
            }

            base.OnEnable();
        }

        void OnDisable()
        {
            RemoveListeners();
            base.OnDisable();
        }

        /// <summary>
        /// Interactable and blocksRaycasts always change together, so a locked lobby neither
        /// responds nor catches clicks.
        /// </summary>
        void SetInteractable(bool state, string comment = null)
        {
            if (comment != null)
            {
                Debug.Log(string.Format("Lobby: Intreractable comment - {0}", comment));
            }
            Debug.Log(string.Format("Lobby: Interactable changed to {0} from {1}", state, canvasGroup.interactable));
            canvasGroup.interactable = state;
            canvasGroup.blocksRaycasts = state;
        }

        IEnumerator _Start()
        {
            Client.Audio.Play("LobbyMusic", true);
            
            // Null slots mean lobby data has not been loaded yet. When slots exist, the server
            // request is skipped.
            if (Client.SlotsService.Slots == null)
            {
                QHSLobbyResponse success = null;
                System.Exception exception = null;

                // Facebook logins also send the app-friend count and the Facebook ID.
                if (Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook)
                {
                    Client.ServerService.Send(
                        new QHSLobbyRequest(Client.Account.PlayerInfo.ID, Client.SocialService.AmountOfAppFriends, Client.Account.PlayerInfo.FacebookId),
                            onSuccess: (QHSLobbyResponse response) => success = response,
                            onError: (System.Exception e) => exception = e
                    );
                }
                else
                {
                    Client.ServerService.Send(
                        new QHSLobbyRequest(Client.Account.PlayerInfo.ID),
                            onSuccess: (QHSLobbyResponse response) => success = response,
                            onError: (System.Exception e) => exception = e
                    );
                }

                while (exception == null && success == null) yield return null;
                // The loop above waits one frame at a time until a callback fills either variable.
                // An error queues a popup whose button quits the app; a successful response is
                // used only as the signal to go on.
                if (exception != null)
                {
                    ShowErrorPopup();
                }
            }
            // The menu button becomes usable only after the lobby load attempt.
            menuButton.interactable = true;

            if (Client.RateUs.IsEligibleForRateUs())
            {
                Log(string.Format("{0} User eligible for rate us adding to queue", "RateUs - "));
                Client.Popups.AddPopup(QHSPopupService.PopupPriority.RateUs, new StartScreenParams("RateUsPopup", true, true, false, false));
            }

            Broadcast(new QHSLobbyReadyEvent());
            // When a popup is waiting, input stays off until OnFinishedShowingPopups turns it on.
            SetInteractable(!Client.Popups.IsPopupWaiting(), "Is Popups waitings");
        }

        void OnStartShowingPopups(QHSPopupService.StartShowingPopupsEvent evt = null)
        {
            // Opens a monitoring transaction that OnFinishedShowingPopups closes under the same
            // name.
            Client.Monitor.BeginTransaction("Lobby Popups");
            SetInteractable(false, "Start Showing Popups");
        }

        void OnFinishedShowingPopups(QHSPopupService.FinishedShowingPopupsEvent evt = null)
        {
            Client.Monitor.EndTransaction("Lobby Popups");
            SetInteractable(true, "Finished Showing Popups");
        }

        private void RemoveFeaturesAccordingToConfig()
        {
            // Aspect ratios up to 1.5, such as 4:3 (1.33) or 3:2 (1.5), qualify, while 16:9 (1.78)
            // does not. On those screens, when a promo or feature slot is shown, the bottom bar
            // and social holders shrink to 0.8. The bar's horizontal offsets are also set to plus
            // or minus 211.9, keeping its vertical offsets.
            if (UnityEngine.Camera.main.aspect <= 1.5)
            {
                if (Client.SlotsService.IsPromoSlotValid() || Client.SlotsService.IsFeatureSlotValid())
                {
                    if (bottomBar != null)
                    {
                        bottomBar.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                        bottomBar.offsetMin = new Vector2(-211.9f, bottomBar.offsetMin.y);
                        bottomBar.offsetMax = new Vector2(211.9f, bottomBar.offsetMax.y);
                    }

                    if (SocialPopupHolders != null)
                    {
                        SocialPopupHolders.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }
                }
            }

            // This method only deactivates these buttons and never reactivates them; it only turns
            // the promo and feature panels on.
            if (!Client.AppData.ConfigData.BonusWheel.enabled)
            {
                wheelButton.SetActive(false);
            }
            if (!Client.AppData.ConfigData.Gifts.enabled)
            {
                sendGiftsButton.gameObject.SetActive(false);
            }
            if (!Client.AppData.ConfigData.Invite.enabled)
            {
                friendsButton.gameObject.SetActive(false);
            }
            if (!Client.AppData.ConfigData.SocialZone.enabled)
            {
                socialZoneButton.gameObject.SetActive(false);
            }
            if (Client.SlotsService.IsPromoSlotValid())
            {
                promoSlotObjec.gameObject.SetActive(true);
            }
            if (Client.SlotsService.IsFeatureSlotValid())
            {
                featureSlotObjec.gameObject.SetActive(true);
            }
        }

        public void OnSocialZoneClicked()
        {
            // Reports the number of gifts to collect, with zeros in the other two fields.
            Client.Analytics.ReportEvent(new QHSSocialZoneClickedEvent(Client.SocialService.CollectGiftsList.Count, 0, 0));

            if (Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook)
            {
                socialZoneFB.SetActive(true);
            }
            else
            {
                socialZoneNonFB.SetActive(true);
            }
        }

        void showInviteFacebookFriends()
        {
            inviteFriendsFB.SetActive(true);
        }

        public void OnFriendsClicked()
        {
            Client.Analytics.ReportEvent(new QHSInviteClickedUpsightEvent());

            // Facebook players use the native invite when config marks it native, and the Facebook
            // invite panel otherwise. Everyone else gets the non-Facebook invite panel.
            if (Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook)
            {
                if (Client.AppData.ConfigData.Invite.isNative)
                {
                    Client.SocialService.InviteFriends(RENNOTIA.Client.QHS.Analytics.SocialSource.InviteButton, false);
                }
                else
                {
                    showInviteFacebookFriends();
                }
            }
            else
            {
                inviteFriendsNonFB.SetActive(true);
            }

        }

        override protected void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
        {
            
            // With the leave popup closed and the screen not paused, back opens the popup. With
            // the popup open, back acts as "No". When paused and no popup is open, nothing
            // happens.
            if (!LeavePopupController.IsPopUpShown && !IsPaused)
            {
                Client.Analytics.ReportEvent(new QHSBackButtonUpSightEvent(true));
                ShowLeaveApplicationPopup();
            }
            else if(LeavePopupController.IsPopUpShown)
            {
                LeavePopupController.OnNoClicked();
            }
        }

        public void OnSendGidtsClicked()
        {
            if (Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook)
            {
                Client.SocialService.SendGifts(RENNOTIA.Client.QHS.Analytics.SocialSource.SendButton);
            }
            else
            {
                sendGiftsNonFB.SetActive(true);
            }
        }

        public void OnMenuClicked()
        {
            Log("Settings clicked");
            Client.Analytics.ReportEvent(new QHSSettingClickedUpSightEvent());
            settingsPopup.GetComponent<QHSSettingsController>().OpenSettingsMenu();
        }

        /// <summary>
        /// Input stays off while the slot loads; SlotLoadCancled turns it back on if loading is
        /// cancelled.
        /// </summary>
        protected virtual void OnSlotSelected(QHSSlotData slot)
        {
            SetInteractable(false, "On Slot Selected");
            // The coroutine runs on the slots service rather than on this screen.
            Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(slot.Id));
        }

        void SlotLoadCancled(QHSSlotGameService.LoadingSlotCanceledEvent evt)
        {
            SetInteractable(true, "On Slot Loaded Cancled");
        }        

        public void OnDestroy()
        {
            RemoveListeners();
        }

        /// <summary>
        /// QHSLobbyCollectController calls this with false when the app pauses and with true when
        /// it resumes.
        /// </summary>
        public void ToggleBackgroundMusic(bool isOn)
        {
            if (isOn)
            {
                Client.Audio.Resume(1.5f);
            }
            else
            {
                Client.Audio.Pause(0.0f);
            }
        }

        private void ShowErrorPopup()
        {
            var data = QHSPopupService.Templates.GenerateGeneralErrorPopupData();
            // The template's main action is replaced by a new event whose only listener quits the
            // application.
            data.MainButtonData.OnAction = new ButtonUnityEvent();
            data.MainButtonData.OnAction.AddListener((QHSPopupData popupData) => Application.Quit());
            Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, data);
        }

        private void ShowLeaveApplicationPopup()
        {
            LeavePopup.GetComponent<QHSLeavePopupViewController>().OpenLeavePopup();
        }

        virtual protected void OnPlayerBankrollChanged(long bankroll)
        {
            // Converts credits the same way as at startup, but animates the change.
            bankRoll.SetTarget(bankroll / 100.0, animate: true);
        }

        /// <summary>
        /// Starts from the base list. A player with zero lifetime spins loses the daily-bonus popup
        /// when config says to wait for the first spin, and rate-us is added whenever it is
        /// enabled.
        /// </summary>
        public override List<QHSPopupService.PopupPriority> SupportedPopups()
        {
            var popups = base.SupportedPopups();

            if(Client.AppData.ConfigData.DailyBonus.enabled && Client.AppData.ConfigData.DailyBonus.WaitForFirstSpin && Client.Account.PlayerInfo.TotalLifetimeSpins == 0)
            {
                popups.Remove(QHSPopupService.PopupPriority.DailyBonus);
            }

            if(Client.AppData.ConfigData.RateUs.enabled)
            {
                popups.Add(QHSPopupService.PopupPriority.RateUs);
            }
            return popups;
        }
        public const string KeyBundleShowRateUs = "ShowRateUs";
        private const float bottomBarRatioSides = 211.9f;
        private const string NotificationsPopupTimeStampString = "NotificationsPopupTimeStamp";

    }
}
