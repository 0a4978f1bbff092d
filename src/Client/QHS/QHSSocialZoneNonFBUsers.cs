/*
 * Panel for players not connected to Facebook that offers a Facebook login. Enabling subscribes to
 * login responses and plays the Open animation. The login button runs DoFacebookConnect, which
 * switches the account to Facebook and waits for its callbacks. Closing starts on a login response
 * while Facebook is logged in, or on a failed connect. OnCloseAnimationFinished then clears the
 * flags and hides the panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSSocialZoneNonFBUsers : QHSViewController
    {
        public const string AssetNameSocialZoneNonUsers = "SocialZoneNonFBUsers";
        public const string AssetNameSendGiftsNonUsers = "SendGiftNonFBUsers";
        public const string AssetNameInviteNonUsers = "InviteNonFBUsers";
        
        public const string BundleKeyRegistrationSource = "RegSource";
        
        [SerializeField] private Animator SocialZoneNonFBUsersAnimator;
        [SerializeField] Analytics.RegistrationSource m_RegistrationSource;


        public void HandleLoginClicked()
        {
            StopCoroutine(DoFacebookConnect());

            StartCoroutine(DoFacebookConnect());
        }

        public void OnDoClose()
        {
            if (SocialZoneNonFBUsersAnimator != null)
            {
                SocialZoneNonFBUsersAnimator.SetBool("Close", true);
            }
            // Unsubscribing here ends login handling as soon as closing begins, before the
            // animation finishes.
            Remove<QHSLoginResponse>(HandleLogin);
        }

        public void OnCloseAnimationFinished()
        {
            ResetAnimationFlags();
            gameObject.SetActive(false);
        }

        private void ResetAnimationFlags()
        {
            // Clearing both flags lets the next enable reopen the panel.
            SocialZoneNonFBUsersAnimator.SetBool("Close", false);
            SocialZoneNonFBUsersAnimator.SetBool("Open", false);
        }

        void OnEnable()
        {
            ActivateSocialZoneNonoFB();
        }

        public void ActivateSocialZoneNonoFB()
        {
            Add<QHSLoginResponse>(HandleLogin, 0);
            SocialZoneNonFBUsersAnimator.SetBool("Open", true);
        }


        protected virtual void HandleLogin(QHSLoginResponse response)
        {
            // Every login response arrives here, so closing waits for an actual Facebook login.
            if (Client.Facebook.IsLoggedIn)
            {
                OnDoClose();
            }
        }


        public IEnumerator DoFacebookConnect()
        {
            bool success = false;
            System.Exception exception = null;


            Client.Account.SwitchToFacebook<QHSLoginResponse>(
                new QHSFacebookLoginRequest(Client.Device.UUID),
                delegate(QHSLoginResponse response)
                {
                    Log("Connected!!");
                    success = true;
                },
                (System.Exception e) =>
                {
                    exception = e;
                }, m_RegistrationSource
                );


            // The callbacks only set flags; polling once per frame resumes as soon as either one
            // fires.
            while (!success && exception == null)
            {
                yield return null;
            }

            if (success)
            {
                // Success closes nothing here and relies on HandleLogin.
                yield break;
            }
            else if (exception != null)
            {
                // A cancelled login closes the panel without an error popup.
                if (!(exception is SGFacebookLoginCancelledException))
                {
                    Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, QHSPopupService.Templates.GenerateFacebookLoginFailurePopupData(exception), null, null);
                }

                OnDoClose();
            }
        }
    }
}
