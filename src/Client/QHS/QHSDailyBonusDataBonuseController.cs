/*
 * Drives one progress panel of the daily bonus, used for both the return bonus and the friend
 * bonus: it writes the count text, a percent label and the win amount, then fills a progress bar.
 * InitData can animate the bar, while StopAnimation jumps straight to the final state. Both end in
 * UpdateProgressBar, which broadcasts a QHSBonusAnimationFinishEvent tagged with the stored
 * BonusType so the daily bonus screen can take its next step.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSDailyBonusDataBonuseController : QHSViewController
    {

        [SerializeField]
        private Text ReturnBonusCurrentStateText;

        [SerializeField]
        private QHSCountable ReturnBonusWinAmount;

        [SerializeField]
        private Text ReturnBonuspercenteg;

        [SerializeField]
        private Image ReturnBonusProgress;

        [SerializeField]
        private Image CoinAnimation;

        /// <summary>
        /// Set by InitData or StopAnimation and read by the finish broadcast in UpdateProgressBar.
        /// </summary>
        private QHSDailyBonusController.DailyBonusEnum BonusType;
        /// <summary>
        /// Seconds a full bar takes to fill; partial bars take proportionally less.
        /// </summary>
        private float AnimationTime = 2.0f;
        

        public IEnumerator InitData(bool withAnimation, QHSDailyBonusController.DailyBonusEnum type, int cureent, int outOf, int currentAmount, int outOfAmount, long winAmount)
        {
            BonusType = type;
            // ReturnBonus shows text like "Day 3/7" and FriendBonus shows "3/7"; any other type
            // leaves the previous text in place.
            if (type == QHSDailyBonusController.DailyBonusEnum.ReturnBonus)
            {
                ReturnBonusCurrentStateText.text = string.Format("Day {0}/{1}", cureent, outOf);
            }
            else if (type == QHSDailyBonusController.DailyBonusEnum.FriendBonus)
            {
                ReturnBonusCurrentStateText.text = string.Format("{0}/{1}", cureent, outOf);
            }
            ReturnBonusCurrentStateText.gameObject.SetActive(true);
            CoinAnimation.gameObject.SetActive(true);
            // The float cast avoids integer division, so 3 of 4 gives 0.75, shown as "75%".
            // Rounding to two places turns a ratio of 0.996 into 1, which shows "Max". A zero
            // outOfAmount with a positive currentAmount gives infinity, which also shows "Max".
            double Percent = (float)currentAmount / outOfAmount;
            Percent = System.Math.Round(Percent, 2);

            if (Percent >= 1)
            {
                ReturnBonuspercenteg.text = "Max";
            }
            else
            {
                ReturnBonuspercenteg.text = string.Format("{0}%", Percent*100);
            }
            // The win amount is divided by 100 before display, so 12345 becomes 123.45.
            ReturnBonusWinAmount.SetTarget(winAmount / 100.0, withAnimation);
            yield return StartCoroutine(UpdateProgressBar((float)Percent, withAnimation));

        }

        public void StopAnimation(QHSDailyBonusController.DailyBonusEnum type, int cureent, int outOf, int currentAmount, int outOfAmount, long winAmount)
        {
            // Cancels an InitData fill still in progress, then redraws the same values without
            // animation.
            StopAllCoroutines();
            BonusType = type;
            if (type == QHSDailyBonusController.DailyBonusEnum.ReturnBonus)
            {
                ReturnBonusCurrentStateText.text = string.Format("Day {0}/{1}", cureent, outOf);
            }
            else if (type == QHSDailyBonusController.DailyBonusEnum.FriendBonus)
            {
                ReturnBonusCurrentStateText.text = string.Format("{0}/{1}", cureent, outOf);
            }
            ReturnBonusCurrentStateText.gameObject.SetActive(true);
            ReturnBonusWinAmount.SetTarget(winAmount / 100.0, false);
            CoinAnimation.gameObject.SetActive(true);
            double Percent = (float)currentAmount / outOfAmount;
            Percent = System.Math.Round(Percent, 2);

            if (Percent >= 1)
            {
                ReturnBonuspercenteg.text = "Max";
            }
            else
            {
                ReturnBonuspercenteg.text = string.Format("{0}%", Percent * 100);
            }
            StartCoroutine(UpdateProgressBar((float)Percent, false));
        }


        private IEnumerator UpdateProgressBar(float Percent, bool withAnimation)
        {
            // Fill time scales with the percent: 0.75 gives 1.5 seconds, and 0 skips the loop. The
            // loop exits before i reaches time, so the last assignment sets the exact final
            // percent.
            float time = AnimationTime * Percent;
            if (withAnimation)
            {
                Client.Audio.Play("DailyProgress", false);
                for (float i = 0; i < time; i += Time.deltaTime)
                {
                    ReturnBonusProgress.fillAmount = Percent * i / time;
                    yield return null;
                }
                ReturnBonusProgress.fillAmount = Percent;
            }
            else
            {
                ReturnBonusProgress.fillAmount = Percent;
            }
            // Sent on both paths, including StopAnimation, so listeners that should ignore a
            // forced finish must be removed before it.
            Broadcast(new QHSBonusAnimationFinishEvent(BonusType));
        }

    }
}
