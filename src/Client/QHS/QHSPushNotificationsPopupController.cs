/*
 * Opens the platform's push-permission alert through native plugin calls when the screen is
 * created, then waits for a QHSNotificationsPopupActionReceivedEvent carrying the user's choice. A
 * "True" answer registers for notifications with analytics and tells the native side the dialog
 * was shown. Any other answer stores the current time in PlayerPrefs. Either way the screen then
 * asks the screen service to close itself.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using System.Runtime.InteropServices;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Screen that shows the native push notifications permission alert.
    /// </summary>
    public class QHSPushNotificationsPopupController : QHSScreenViewController
    {
        #region -----[ Statics ]-----

        public const string AssetName = "PushNotificationsPopup";

        private const string NotificationsPopupTitleString = "Allow Notifications";
        private const string NotificationsPopupMessageString = "Don't miss your next FREE bonuses! \nClick YES now to get a reminder";
        private const string NotificationsPopupOKButtonString = "Yes";
        private const string NotificationsPopupCancelButtonString = "Later";
        private const string NotificationsPermissionActionTrue = "True";
        private const string NotificationsPopupTimeStampString = "NotificationsPopupTimeStamp";

        #endregion -----[ Statics ]-----

        #region -----[ Members ]-----

        private bool _waitForPushActionEvent;

        /// <summary>
        /// __Internal binds to functions linked into the app binary itself, the way Unity calls
        /// statically linked native plugins.
        /// </summary>
        [DllImport("__Internal")]
        public static extern void showNotificationsPermissionsNativeAlert(string title, string message, string oKButton, string cancelButton);
        [DllImport("__Internal")]
        public static extern void markDidShowRegisterForPushNativeDialog();

        #endregion -----[ Members ]-----

        #region -----[ Methods ]-----

        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {

            // Subscribing before the alert is shown means the answer event is handled even if it
            // arrives at once.
            Add <QHSNotificationsPopupActionReceivedEvent>(NotificationsPermissionNativePopupActionReceived, uint.MaxValue);


            showNotificationsPermissionsNativeAlert(NotificationsPopupTitleString, NotificationsPopupMessageString, NotificationsPopupOKButtonString, NotificationsPopupCancelButtonString);

            yield return null;
        }

        private void NotificationsPermissionNativePopupActionReceived(QHSNotificationsPopupActionReceivedEvent notificationsPopupActionReceivedEvent)
        {
            // A null event is ignored, which leaves the screen open.
            if (notificationsPopupActionReceivedEvent != null)
            {
                NotificationsPermissionNativePopupActionReceived(notificationsPopupActionReceivedEvent.Action);
            }
        }

        protected virtual void NotificationsPermissionNativePopupActionReceived(string action)
        {
            // The action has arrived, so the wait loop in OnCloseScreen below can end and
            // base.OnCloseScreen is reached.
            _waitForPushActionEvent = false;
            if (action == NotificationsPermissionActionTrue)
            {
                Client.Analytics.RegisterNotifications();
                markDidShowRegisterForPushNativeDialog();
            }
            else
            {
                // DateTime.Now.ToString uses the current culture's format, so whatever reads this
                // key later must parse it in that same format.
                PlayerPrefs.SetString(NotificationsPopupTimeStampString, DateTime.Now.ToString());
                PlayerPrefs.Save();
            }

            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        protected override IEnumerator OnCloseScreen()
        {
            // Waits one frame at a time while _waitForPushActionEvent is true. base.OnCloseScreen
            // is started as its own coroutine rather than yielded, so this method returns without
            // waiting for it.
            while (_waitForPushActionEvent)
            {
                yield return null;
            }
            StartCoroutine(base.OnCloseScreen());
        }

        #endregion -----[ Methods ]-----
    }
}
