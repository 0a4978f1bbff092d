/*
 * Shows the player's rewards one after another in an animated popup. Awake subscribes to
 * QHSRewardsFeatureData and Start reads the rewards the service already holds, and both hand the
 * array to ShowRewards. ShowRewards starts ShowMessages only while nothing has been shown yet and
 * the array is not empty. When rewards are enabled in the config, ShowMessages marks them
 * collected, shows each one for m_WaitForSeconds, asks the service for new progressive rewards and
 * plays the exit animation. OnExitAnimationFinished then destroys the popup's object.
 */
using System.Collections;
using RENNOTIA.Client.QHS;
using RENNOTIA.Client.QHS.Services;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSMotdRewardsPopupViewController : QHSViewController
    {
        #region Constants

        public const string AssetName = "MotdRewardsPopup";

        #endregion

        #region Inspector Properties

        [SerializeField]
        private Animator PopupAnimator;
        [SerializeField]
        private CurvedText m_CongratulationsText;
        [SerializeField]
        private Text m_HeadlineText;
        [SerializeField]
        private Text m_DescriptionText;
        /// <summary>
        /// This is the number of seconds each reward stays on screen; with three rewards and a
        /// value of 2, Exit is set about 6 seconds after the first one appears.
        /// </summary>
        [SerializeField]
        private int m_WaitForSeconds;

        #endregion

        /// <summary>
        /// Each headline or description field that is hidden for an empty value is shown again
        /// for a later reward in the same popup that has text for it.
        /// </summary>
        private QHSRewardData[] rewardsDataForTesting;
        private QHSRewardData popupData;
        public QHSRewardData PopupData
        {
            set
            {
                // A null value is ignored, so the previous reward and its texts stay as they are.
                if (value != null)
                {
                    popupData = value;

                    if (string.IsNullOrEmpty(value.Title))
                    {
                        m_HeadlineText.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_HeadlineText.gameObject.SetActive(true);
                        m_HeadlineText.text = value.Title;
                    }

                    if (string.IsNullOrEmpty(value.Message))
                    {
                        m_DescriptionText.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_DescriptionText.gameObject.SetActive(true);
                        m_DescriptionText.text = value.Message;
                    }
                }
            }
            get
            {
                return popupData;
            }
        }

        private void OnEnterAnimationFinished()
        {
            // The Enter flag is cleared once the enter animation is done, so it does not stay set
            // after the animation.
            PopupAnimator.SetBool("Enter", false);
        }

        private void OnExitAnimationFinished()
        {
            PopupAnimator.SetBool("Exit", false);
            // Destroying the object also runs OnDestroy, which removes the rewards subscription.
            Destroy(gameObject);
        }

        protected override void Awake()
        {
            base.Awake();
            // This subscription is paired with the Remove in OnDestroy; both must name the same
            // handler.
            Add<QHSRewardsFeatureData>(OnRewardsFeature);
        }

        /// <summary>
        /// Rewards granted before the lobby was built are shown at its start.
        /// </summary>
        private void Start()
        {
            ShowRewards(Client.Get<QHSMissionsAndRewardsService>().GetCurrentMOTDRewards());
        }

        private void OnDestroy()
        {
            Remove<QHSRewardsFeatureData>(OnRewardsFeature);
        }

        private void OnRewardsFeature(QHSRewardsFeatureData rewards)
        {
            ShowRewards(rewards.MOTD);
        }

        /// <summary>
        /// Shown once: every answer repeats the rewards until they are claimed.
        /// </summary>
        private void ShowRewards(QHSRewardData[] rewards)
        {
            // popupData is set by the first reward shown, so after that every later call is
            // ignored for the rest of this object's life, whether it comes from Start or from a
            // feature event.
            if (popupData == null && rewards != null && rewards.Length > 0)
            {
                StartCoroutine(ShowMessages(rewards));
            }
        }

        private void ReportMissionCollectPopUpImp()
        {
            Client.Analytics.ReportEvent(new QHSLuckyChestMissionCollectPopUpImpEvent(Analytics.MissionType.MOTD));
        }

        private IEnumerator ShowMessages(QHSRewardData[] RewardDataArray)
        {
            Log("Popups - MOTD Rewards Event Received");

            ReportMissionCollectPopUpImp();

            PopupAnimator.SetBool("Enter", true);

            // With rewards disabled, the enter animation still plays, but no reward is shown or
            // collected.
            if (this.Client.AppData.ConfigData.Rewards.enabled)
            {
                // Rewards are marked collected before the first one is displayed.
                Client.Get<QHSMissionsAndRewardsService>().RewardsCollected();
                foreach (QHSRewardData p in RewardDataArray)
                {
                    PopupData = p;
                    // WaitForSeconds uses scaled game time, so a change to Time.timeScale changes
                    // how long each reward is shown.
                    yield return new WaitForSeconds(m_WaitForSeconds);
                }
                Log("QHSMOTDRewardPoup - GetNewProgressiveRewards");
                Client.Get<QHSMissionsAndRewardsService>().GetNewProgressiveRewards();

                PopupAnimator.SetBool("Exit", true);
            }
        }
    }
}
