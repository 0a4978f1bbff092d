/*
 * Runs the rate-us popup. Opening it reports an impression, and the player then goes to the store
 * page for the current platform, skips, or takes the not-satisfied path, picks a reason and sends
 * it as feedback. The store and feedback paths report analytics and close the screen, the feedback
 * path after a three-second thank-you panel. Any close after the not-satisfied path was opened
 * also reports a Skip click, including a close after feedback was sent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSRateUsController:QHSScreenViewController
    {
        
        public const string AssetName = "RateUsPopup";

        public Animator rateUsAnimator;
        public Text titleText;
        public GameObject sendReviewPanel;
        public GameObject thankYouPanel;
        /// <summary>
        /// Set once the not-satisfied path opens and never cleared, so it decides whether
        /// OnCloseScreen reports Skip.
        /// </summary>
        private bool openedNotSatisfied;
        private string message;

        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {
            Client.Analytics.ReportEvent(new QHSRateUsImpressionUpSightEvent());
            yield return null;
        }

        protected override IEnumerator OnCloseScreen()
        {
            if (openedNotSatisfied)
                Client.Analytics.ReportEvent(new QHSRateUsClickedUpSightEvent("Skip"));
            
            yield return null;
        }

        public void OnDoSkipRateUs()
        {
            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        public void GoToRateUsInStore(string buttonPressed)
        {
            Log("go to store " + Client.Device.LegacyPlatform);
            // Platforms not listed here open no page but still count as rated and close the
            // screen.
            switch (Client.Device.LegacyPlatform)
            {
                case SGLegacyPlatform.android:
                case SGLegacyPlatform.androidHD:
                    Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID");
                    break;
                case SGLegacyPlatform.kindle:
                    Application.OpenURL("http://www.amazon.com/dp/YOUR_AMAZON_APP_ID");
                           break;
                case SGLegacyPlatform.iOS:
                case SGLegacyPlatform.iOSHD:
                    Application.OpenURL("https://appsto.re/YOUR_IOS_APP_LINK");
                    break;
            }

            Client.RateUs.OnUserRated();
            Client.Analytics.ReportEvent(new QHSRateUsClickedUpSightEvent(buttonPressed));
            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        public void OpenNotSatisfied()
        {
            openedNotSatisfied = true;
            titleText.text = "Tell us why";
            Client.Analytics.ReportEvent(new QHSRateUsClickedUpSightEvent("Not Really"));
            rateUsAnimator.SetBool("OpenNotSatisfied", true);
        }

        public void SelectNotSatisfiedOption(string message)
        {
            // Only the last selected reason is kept, and SendNotSatisfied does nothing until one
            // is set.
            this.message = message;
        }

        public void SendNotSatisfied()
        {
            // A null or empty reason leaves the panel as it is, so the send button can be pressed
            // again after a reason is chosen.
            if (!string.IsNullOrEmpty(message))
            {
                sendReviewPanel.SetActive(false);
                thankYouPanel.SetActive(true);
                Client.Analytics.ReportEvent(new QHSRateUsSendFeedbackUpSightEvent(message));
                Log("sent "+message);
                rateUsAnimator.SetBool("OpenThankYou", true);
                StartCoroutine(WaitForThankYou());
            }
        }

        private IEnumerator WaitForThankYou()
        {
            // Gives the thank-you animation three seconds before the screen service closes this
            // screen.
            yield return new WaitForSeconds(3);
            yield return StartCoroutine(Client.Screens.CloseScreen(this));
        }
    }
}
