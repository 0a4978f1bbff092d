/*
 * Popup shown when this player wins a jackpot. OnCreateScreen takes the win data from the screen
 * bundle, counts up the awarded credits and reports the shown event. Collect, share and back all
 * go through OnCollectSharePressed, which reports the click, posts to the Facebook feed when
 * sharing applies, and sets the Exit flag. The exit animation's finish event closes the screen,
 * and OnCloseScreen holds the base close until the share callback clears _waitForFBScreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook;

namespace RENNOTIA.Client.QHS
{
    public class QHSJackpotUserWinPopupViewController : QHSPopupViewController
    {
        // Sprint asset name
        public const string AssetName = "JackpotWinnerPopup";

        // Keys
        public const string KeyBundlePopupData = "PopupData";

        /// <summary>
        /// Set while a share is pending; OnCloseScreen waits on it one frame at a time.
        /// </summary>
        private bool _waitForFBScreen;
        private string mSlotName;
        private long mMoneyValue;

        [SerializeField]
        private QHSCountable moneyCountable;

        [SerializeField]
        private Animator PopupAnimator;

        [SerializeField]
        private Button ShareButton;

        [SerializeField]
        private Button CollectButton;

        private QHSJackpotSlotFeatureData popupData;

        public QHSJackpotSlotFeatureData PopupData
        {
            get { return popupData; }
            set
            {
                // Ignores null and a repeat of the same object, so repeated assignments don't redo
                // the button setup.
                if (value == null || value == popupData)
                    return;
                
                popupData = value;

                if (string.IsNullOrEmpty(value.Name))
                {
                    // "none" is the slot name placed in the share text when the data carries no
                    // name.
                    mSlotName = "none";
                }
                else
                {
                    mSlotName = value.Name;
                }

                mMoneyValue = value.SpinResult.CreditsAwarded;

                // Share replaces Collect only for Facebook logins with sharing enabled in config.
                if (this.Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook && this.Client.AppData.ConfigData.Share.enabled)
                {
                    ShareButton.gameObject.SetActive(true);
                    CollectButton.gameObject.SetActive(false);
                }
                else
                {
                    ShareButton.gameObject.SetActive(false);
                    CollectButton.gameObject.SetActive(true);
                }
            }
        }

        public void AnimateAwarded()
        {
            moneyCountable.SetTarget(mMoneyValue);
        }

        private void ExtractData(Dictionary<string, object> bundle)
        {
            object bundleObject;
            if (bundle != null && bundle.TryGetValue(KeyBundlePopupData, out bundleObject))
            {
                // The bundle value is expected to be jackpot slot feature data.
                PopupData = (QHSJackpotSlotFeatureData)bundleObject;
            }
        }
        
        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {
            ExtractData(bundle);
            AnimateAwarded();
            this.Client.Analytics.ReportEvent(new QHSWinJackpotPopupShownEvent(true));
			yield break;
		}
        
		/// <summary>
		/// Back is treated as an exit with isNotExit false, which reports the click but never
		/// shares.
		/// </summary>
		protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
		{
            //We dont want the button to act in any state other than IDLE.
            //As such we close the scree in the exit animation finished event.
            OnCollectSharePressed(false);
		}

        public void OnExitAnimationFinished()
        {                
            // Called when the exit animation finishes.
            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        public void OnCollectSharePressed(bool isNotExit)
        {
            // Reported on every exit path, with the raw credit value as text.
            this.Client.Analytics.ReportEvent(new QHSWinJackpotPopupClickedEvent(isNotExit, mMoneyValue.ToString()));
            if (this.Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook && isNotExit)
            {
                if (this.Client.AppData.ConfigData.Share.enabled)
                {
                    _waitForFBScreen = true;
                    Dictionary<string, string> keyValue = new Dictionary<string, string>();
                    keyValue.Add("<player_name>", this.Client.Account.PlayerInfo.FirstName);
                    keyValue.Add("<slot_name>", mSlotName);
                    // The amount is integer-divided by 100 for the share text; e.g., 123456
                    // becomes 1234.
                    keyValue.Add("<amount>", (mMoneyValue/100L).ToString());
                    Client.SocialService.ShareToFBFeed(ShareTypes.Jackpot, (FBResult) =>
                        {
                            _waitForFBScreen = false;
                        }, keyValue);
                }
            }
            // Exit is set even while the share is pending; closing waits in OnCloseScreen.
            PopupAnimator.SetBool("Exit", true);
        }

        protected override IEnumerator OnCloseScreen()
        {
            // The base close runs only after the share callback has cleared the flag.
            while (_waitForFBScreen)
            {
                yield return null;
            }
            // The base close is started as a separate coroutine rather than awaited, so this
            // coroutine ends right away.
            StartCoroutine(base.OnCloseScreen());
        }
    }
}
