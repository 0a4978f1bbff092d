/*
 * Shows the player's level, level progress and experience-boost badge. Start and each later
 * OnEnable read the level and progress from the player info. Change listeners then keep them
 * current, with progress floored to two decimals. Progressive-reward updates switch the boost
 * animation, its timer and its "X" multiplier text. Listeners are added on enable and removed on
 * disable or destroy.
 */
using System;
using RENNOTIA.Client.QHS.Services;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS {
    public class QHSPlayerInfoController : QHSMonoBehaviour,IQHSProgressiveReward {
        [SerializeField] private QHSCountable rankRoll;
        [SerializeField] private QHSProgressableImage rankProgressImage;
        [SerializeField] private QHSProgressableText rankProgressText;

        [SerializeField] private QHSTimer xpBoostTimer;
        [SerializeField] private Text xpBoostMultiNumber;
        [SerializeField] private Animator xpBoostAnimator;

        /// <summary>
        /// OnEnable runs before Start on the first activation; this flag stops OnEnable from
        /// repeating Start's refresh then.
        /// </summary>
        private bool isFirstRun = true;
        
        void Start() {
            if (rankRoll != null) {
                rankRoll.SetTarget((double)Client.Account.PlayerInfo.Level.Value);
            }

            // Floors to two decimals: 0.4567 becomes 45.67, then 45, then 0.45.
            float progress = ((float)Math.Floor(Client.Account.PlayerInfo.LevelProgress.Value * 100)) / 100;
            if (rankProgressImage != null) {
                rankProgressImage.SetProgress(progress);
            }

            if(rankProgressText != null)
            {
                rankProgressText.SetProgress(progress);
            }

            AddListerns();
            OnProgressiveRewardReceived(new QHSUpdateProgressiveRewardsEvent(Client.Get<QHSMissionsAndRewardsService>().GetCurrentProgressiveRewards()));
            isFirstRun = false;
        }

        void OnEnable() {
            AddListerns();
            if (!isFirstRun) {
                if (rankRoll != null) {
                    rankRoll.SetTarget((double)Client.Account.PlayerInfo.Level.Value);
                }

                if (rankProgressImage != null) {
                    rankProgressImage.SetProgress(((float)Math.Floor(Client.Account.PlayerInfo.LevelProgress.Value * 100)) / 100);
                }

                if (rankProgressText != null) {
                    rankProgressText.SetProgress(((float)Math.Floor(Client.Account.PlayerInfo.LevelProgress.Value * 100)) / 100);
                }
            }
        }

        void OnDisable() {
            RemoveListeners();
        }

        void OnDestroy() {
            RemoveListeners();
        }

        void AddListerns() {
            Client.Account.PlayerInfo.Level.OnChanged.AddListener(OnPlayerLevelChanged);
            Client.Account.PlayerInfo.LevelProgress.OnChanged.AddListener(OnPlayerLevelProgressUpdated);
            Add<QHSUpdateProgressiveRewardsEvent>(OnProgressiveRewardReceived);
        }

        void RemoveListeners() {
            Client.Account.PlayerInfo.Level.OnChanged.RemoveListener(OnPlayerLevelChanged);
            Client.Account.PlayerInfo.LevelProgress.OnChanged.RemoveListener(OnPlayerLevelProgressUpdated);
            Remove<QHSUpdateProgressiveRewardsEvent>(OnProgressiveRewardReceived);
        }
        /// <summary>
        /// Each update lists every boost still running, so an experience boost not listed stops.
        /// </summary>
        private void OnProgressiveRewardReceived(RENNOTIA.Client.QHS.Services.QHSUpdateProgressiveRewardsEvent evt)
        {
            // Without the animator the badge cannot be shown, so the update is ignored entirely.
            if (xpBoostAnimator == null)
            {
                return;
            }
            // The flag is cleared first, and only a listed xp_multiplier sets it back.
            xpBoostAnimator.SetBool("BoostXp", false);
            if (evt.RewardData == null)
            {
                return;
            }
            foreach (QHSRewardData reward in evt.RewardData)
            {
                if (reward.Type == QHSRewardData.RewardType.xp_multiplier)
                {
                    // When the timer expires it only clears the flag; unlike the wheel boosts, it
                    // does not request new rewards.
                    xpBoostTimer.SetTime((long)reward.SecondsLeft, () => xpBoostAnimator.SetBool("BoostXp", false));
                    xpBoostMultiNumber.text = string.Format("X{0}", reward.WinValue);
                    xpBoostAnimator.SetBool("BoostXp", true);
                }
            }
        }

        virtual protected void OnPlayerLevelChanged(uint level) {
            if (rankRoll != null) {
                rankRoll.SetTarget((double)level);
            }
        }

        virtual protected void OnPlayerLevelProgressUpdated(float progress) {
            if (rankProgressImage != null) {
                rankProgressImage.SetProgress(((float)Math.Floor(progress * 100)) / 100);
            }
            if (rankProgressText != null)
            {
                // The text reads the stored progress value rather than the progress argument, with
                // the same two-decimal floor.
                rankProgressText.SetProgress(((float)Math.Floor(Client.Account.PlayerInfo.LevelProgress.Value * 100)) / 100);
            }
        }
    }
}
