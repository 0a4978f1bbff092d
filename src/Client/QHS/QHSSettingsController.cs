/*
 * Drives a settings popup: on Awake it copies the stored sound, notification, jackpot-win and
 * cheat settings into toggles, hides rows that the config or account does not allow, and fills in
 * the version, player ID and build text. The sound, notification and jackpot handlers write
 * changes back to Client.Settings and report an analytics event only when the new value differs
 * from the stored one. Turning notifications off is deferred to a confirmation popup, and its two
 * buttons settle the final state through ToggleNotification. Opening and closing use animator
 * bools that OnSettingsExitAnimationFinished clears, and sign-out resets settings before reloading
 * the client in a coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

namespace RENNOTIA.Client.QHS
{
	public class QHSSettingsController : QHSViewController
	{
		private const string NotificationsDisabledPopupTitleString = "Push notifications are disabled";
		private const string NotificationsDisabledPopupMessageString = "To enable push notifications, open \nSettings -> Notifications and tap Allow Notifications.";
		private const string NotificationsDisabledPopupOKButtonString = "Open Settings";
		private const string NotificationsDisabledPopupCancelButtonString = "Not Now";

		public const string AssetName = "SettingsPopup";

		public Animator myAnimator;
		public Button closeButton;
		public Toggle soundToggleButton;
		public Toggle notificationsToggleButton;
		public Button signOutButton;
		public Button termsAndConditionsButton;
		public Button privacyPolicyButton;
		public Toggle cheatButton;
		public Toggle winJackpotToggleButton;
		public Text supportText;
		public Button supportButton;
		public Text versionText;
		public Text playerIdText;
		public Text buildText;

		protected override void Awake ()
		{
			base.Awake ();
			Setup ();
		}

		public void OpenSettingsMenu()
		{
			// Open and Close are separate bools, and each stays set until
			// OnSettingsExitAnimationFinished clears both.
			myAnimator.SetBool ("Open", true);
		}

		public void OnDoClose()
		{
			myAnimator.SetBool ("Close", true);
		}

		void Setup()
		{
			Log ("setup settings. sound " + Client.Settings.Sound.Value);
			soundToggleButton.isOn = Client.Settings.Sound.Value;
			// A toggle's image is visible only while its setting is false, and the handlers below
			// keep that inverse pairing.
			soundToggleButton.image.enabled = !Client.Settings.Sound.Value;

			if (Client.AppData.ConfigData.Notifications.enabled) 
			{
				notificationsToggleButton.isOn = Client.Settings.Notifications.Value;
				notificationsToggleButton.image.enabled = !Client.Settings.Notifications.Value;
			} 
			else 
			{
				// Hiding the parent removes the whole row, label included, not just the toggle.
				notificationsToggleButton.transform.parent.gameObject.SetActive(false);
			}

			winJackpotToggleButton.isOn = Client.Settings.JackpotWin.Value;
			winJackpotToggleButton.image.enabled = !Client.Settings.JackpotWin.Value;

			versionText.text = "Version " + Client.Version;

			playerIdText.text = "Player ID: " + Client.Account.PlayerInfo.ID;

			// The build number shows only in development builds with a positive number; for
			// example, a development build with BuildNumber 0 still hides the text.
			if (Client.BuildNumber <= 0 || !Client.IsDevelopmentBuild) 
			{
				buildText.gameObject.SetActive (false);
			} 
			else 
			{
				buildText.text = "Build #" + Client.BuildNumber;
			}

			if (Client.AppData.ConfigData.CanCheat) {
				cheatButton.transform.parent.gameObject.SetActive (true);
				cheatButton.isOn = Client.Settings.SlotCheatsActive.Value;
				cheatButton.image.enabled = !Client.Settings.SlotCheatsActive.Value;
			} else {
				cheatButton.transform.parent.gameObject.SetActive (false);
			}

			// Contact Us takes precedence over the help page, and if the account allows neither,
			// the support row's parent is hidden.
			if (Client.Account.CanContactUs ()) {
				supportText.text = "Contact Us";
				supportButton.GetComponentInChildren<Text> ().text = "Contact Us";
			} else if (Client.Account.CanAccessSupportPage ()) {
				supportText.text = "Help";
				supportButton.GetComponentInChildren<Text> ().text = "Show";
			} else {
				supportText.transform.parent.gameObject.SetActive (false);
			}
		}

		public void HandleOnSoundToggled(bool soundOn)
		{
			// When the value matches the stored setting this does nothing, so repeating the
			// current state writes nothing and reports no event.
			if (Client != null && Client.Settings.Sound.Value != soundOn) 
			{
				soundToggleButton.image.enabled = !soundOn;
				Client.Settings.Sound.Value = soundOn;

				Client.Analytics.ReportEvent(new QHSSettingClickedItemUpSightEvent(Analytics.SettingOrigin.Setting, (soundOn ? Analytics.SettingItem.SoundsOn : Analytics.SettingItem.SoundsOff)));
			}
		}

		/// <summary>
		/// Applies a final notification choice: it registers or deregisters with analytics, cancels
		/// pending notifications when turning off, then syncs the toggle, the stored setting and
		/// the image.
		/// </summary>
		void ToggleNotification(bool notificationOn)
		{
			if (notificationOn) {
				Client.Analytics.RegisterNotifications ();
			} else {
				Client.Analytics.DeregisterNotifications ();
				Client.Notification.CancelAllNotification ();
			}

			notificationsToggleButton.isOn = notificationOn;
			Client.Settings.Notifications.Value = notificationOn;
			notificationsToggleButton.image.enabled = !notificationOn;
		}

		public void HandleOnNotificationToggled(bool notificationOn)
		{
			if (Client != null && Client.Settings.Notifications.Value != notificationOn) 
			{
				Client.Analytics.ReportEvent(new QHSSettingClickedItemUpSightEvent(Analytics.SettingOrigin.Setting, (notificationOn ? Analytics.SettingItem.NotificationsOn : Analytics.SettingItem.NotificationsOff)));

				// Turning on applies at once. Turning off only shows the toggle as off while the
				// stored setting stays true until the popup is answered: the main button commits
				// off, and the optional button restores on.
				if (notificationOn) {
					ToggleNotification (notificationOn);
				} else {
					notificationsToggleButton.isOn = notificationOn;
					QHSPopupData popUpData = QHSPopupService.Templates.GenerateNotificationsOffPopupData ();
					popUpData.MainButtonData.OnAction = new ButtonUnityEvent ();
					popUpData.MainButtonData.OnAction.AddListener ((QHSPopupData data) => {
						ToggleNotification (false);
					});

					popUpData.OptionalButtonData.OnAction = new ButtonUnityEvent ();
					popUpData.OptionalButtonData.OnAction.AddListener ((QHSPopupData data) => {
						ToggleNotification (true);
					});
					Client.Popups.AddPopup (QHSPopupService.PopupPriority.Info, popUpData);
				}
			}
		}

		public void HandleOnJacpotWinToggled(bool jackpotWinOn)
		{
			if (Client != null && Client.Settings.JackpotWin.Value != jackpotWinOn) 
			{
				winJackpotToggleButton.image.enabled = !jackpotWinOn;

				Client.Analytics.ReportEvent(new QHSSettingClickedItemUpSightEvent(Analytics.SettingOrigin.Setting, (jackpotWinOn ? Analytics.SettingItem.JackpotWinOn : Analytics.SettingItem.JackpotWinOff)));

				Client.Settings.JackpotWin.Value = jackpotWinOn;
			}
		}

		public void HandleOnCheatToggled(bool cheatOn)
		{
			// Unlike the other toggles, there is no change check and no analytics event, so the
			// value is written on every call.
			if (Client != null) {
				Client.Settings.SlotCheatsActive.Value = cheatOn;
				cheatButton.image.enabled = !cheatOn;
			}
		}

		public void HandleTermsConditionsClicked()
		{
			Application.OpenURL (Client.AppData.GameSettings.TermOfServiceURL);
		}

		public void HandlePrivacyPolicyClicked()
		{
			Application.OpenURL (Client.AppData.GameSettings.PrivacyPolicyURL);
		}

		public void HandleSupportClicked()
		{
			AppUtils.ContactUsOrSupport (Client, QHSSupportContext.SUPPORT_CONTEXT_LOBBY);
			// The close animation starts after the support action has been launched.
			myAnimator.SetBool ("Close", true);
		}

		public void HandleSignOutClicked()
		{
			Client.Analytics.ReportEvent (new QHSSettingClickedItemUpSightEvent (Analytics.SettingOrigin.Setting, Analytics.SettingItem.Signout));
			StartCoroutine (OnSignOut ());
		}

		IEnumerator OnSignOut()
		{
			// stop the music
			Client.Audio.Stop ("LobbyMusic", true, 0f);

			// reset the settings so they become the new players settings
			Client.Settings.Sound.Value = true;
			// The defaults are sound, notifications and jackpot win on, with cheats off.
			Client.Settings.Notifications.Value = true;
			Client.Settings.JackpotWin.Value = true;
			Client.Settings.SlotCheatsActive.Value = false;

			// Both the tournament state and the screen cache are reset before QHSSignOutEvent is
			// broadcast.
			Client.SlotsService.Tournaments.ResetTournament ();

			// clear the existing scene cache
			Client.Screens.ResetScreenCache ();
			StopAllCoroutines ();

			// broadcast for others that we are signing out
			// e.g., tourney signing out
			Client.Broadcast (new QHSSignOutEvent ());

			// The coroutine ends only after QHSClient.Instance.DoLoad has finished.
			yield return StartCoroutine (QHSClient.Instance.DoLoad(false, true));
		}

		/// <summary>
		/// Clears both bools so the next OpenSettingsMenu starts with Close false; otherwise Close
		/// would stay set from the last exit.
		/// </summary>
		public void OnSettingsExitAnimationFinished()
		{
			myAnimator.SetBool ("Close", false);
			myAnimator.SetBool ("Open", false);
		}
	}
}
