/*
 * Shows the local player's own profile image and keeps it current. Awake fills it from the
 * account's player info, and while the view is enabled a login-response listener refreshes it
 * after each login.
 */
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSMyPlayerProfileImageViewController : QHSPlayerImageViewController
    {

        protected override void Awake()
        {
            base.Awake();
            UpdateMyPlayerProfileImage();
        }

        private void OnLogin(QHSLoginResponse response)
        {
            UpdateMyPlayerProfileImage();
        }

        void OnEnable()
        {
            AddListener();
        }

        void OnDestroy()
        {
            RemoveListener();
        }

        /// <summary>
        /// Removing the listener in both OnDisable and OnDestroy mirrors the subscribe in OnEnable,
        /// so a disabled view does not react to logins.
        /// </summary>
        void OnDisable()
        {
            RemoveListener();
        }

        private void AddListener()
        {
            Add<QHSLoginResponse>(OnLogin, 1 );
        }

        private void RemoveListener()
        {
            Remove<QHSLoginResponse>(OnLogin);
        }

        private void UpdateMyPlayerProfileImage()
        {
            SetData(Client.Account.PlayerInfo);
        }

    }
}
