/*
 * Level-up popup. OnCreateScreen reads the new level data and the pre-level-up bet list from the
 * bundle, reports tracking and analytics, and shows the level and credits won. It then holds the
 * Idle animation for ShowTime seconds or until SkipPopup is called. After that it moves the
 * animator to a denomination step when the level-up raised the highest bet, or straight to Exit.
 * OnDenominationFinished moves on from the denomination step, and CloseLevelUpScreen stops the
 * sound and closes the screen.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSLevelUpPopup : QHSPopupViewController
    {
        // Assets name
        public const string AssetName = "LevelUpPopup";
        public const string KeyBundleData = "DataBundle";
        public const string KeyPreviousBets = "PreviousBets";

        [SerializeField]
        float ShowTime;

        [SerializeField]
        QHSCountable CreditsWon;

        [SerializeField]
        Text Level;

        [SerializeField]
        Animator LevelUpAnimation;

        private OnClosed onClosed;

        private bool Skip { get; set; }

        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {
            this.Client.Audio.Play("LevelUp");
            // Empty when the bundle carries no previous bets.
            long[] previousBets = new long[]{};
            int level = 0;
            long credits = 0;
            bool isNewMaxBet = false;
            if (bundle != null)
            {
                object bundleObject;
                if (bundle.TryGetValue(QHSLevelUpPopup.KeyPreviousBets, out bundleObject))
                {
                    previousBets = (long[])bundleObject;
                }
                if (bundle.TryGetValue(QHSLevelUpPopup.KeyBundleData, out bundleObject))
                {
                    QHSLevelUpFeatureData data = (QHSLevelUpFeatureData)bundleObject;
                    level = data.Level;
                    credits = data.Credits;
                    if (data.BetAmounts != null)
                    {
                        // Compares only the last entries of the two bet arrays; e.g., a previous
                        // list ending in 500 and a new one ending in 1000 gives true.
                        isNewMaxBet = data.BetAmounts[data.BetAmounts.Length - 1] > previousBets[previousBets.Length - 1];
                    }
                }
            }
            this.Client.CampaignTracking.PlayerLevelChanged(level);
            // The analytics origin is "lobby" unless a slot is being played.
            string originSlotName = "lobby";
            if(this.Client.SlotsService.IsPlayingSlot)
            {
                originSlotName = this.Client.SlotsService.CurrentPlayingSlotModel.Name;
            }
            this.Client.Analytics.ReportEvent(new QHSLevelUpUpSightEvent(level, originSlotName));
            this.Client.Analytics.ReportEvent(new QHSCoinsSourceUpSightEvent(Analytics.CoinsSource.LevelUpBonus, credits, null));
            
            CreditsWon.SetTarget(credits);
            Level.text = level.ToString();

            LevelUpAnimation.SetBool("Idle", true);
            float startTime = Time.time;
            // Checked once per frame; Time.time is scaled time, so the wait stretches or shrinks
            // with Time.timeScale.
            while (!Skip && Time.time - startTime < ShowTime)
            {
                yield return null;
            }
            if (isNewMaxBet)
            {
                LevelUpAnimation.SetBool("Denomination", true);
                LevelUpAnimation.SetBool("Idle", false);
            } 
            else
            {
                LevelUpAnimation.SetBool("Exit", true);
                LevelUpAnimation.SetBool("Idle", false);
            }
        }
        public void OnDenominationFinished()
        {
            LevelUpAnimation.SetBool("ExitDenomination", true);
            LevelUpAnimation.SetBool("Denomination", false);
        }

        /// <summary>
        /// Runs the close listener if one is set, stops the level-up sound, then closes the screen.
        /// </summary>
        protected void CloseLevelUpScreen()
        {
            if(onClosed != null)
            {
                onClosed.Invoke();
            }
            this.Client.Audio.Stop("LevelUp");
            StartCoroutine(this.Client.Screens.CloseScreen(this));
        }

        /// <summary>
        /// Only shortens the Idle wait; once that loop has ended, setting it changes nothing.
        /// </summary>
        public void SkipPopup()
        {
            Skip = true;
        }

        public class OnClosed : UnityEvent {}
    }
}
