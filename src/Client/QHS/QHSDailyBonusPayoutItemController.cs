/*
 * Displays one lottery prize range with its jackpot and plays its win highlight, either animated
 * or static. WinAnimationFinished broadcasts a Lottery finish event, which the daily bonus screen
 * takes as the end of the lottery step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSDailyBonusPayoutItemController : QHSViewController
    {
        [SerializeField]
        private Text BallsRange;

        [SerializeField]
        private FormattedText Jackpot;

        [SerializeField]
        private Animator winAnimation;


        public IEnumerator DoShow(Assets.Sources.SG.Client.QHS.DailyBonusLotteryRangesData dailyBonusLotteryRangesData)
        {
            // Writes the range as "start-end", for example "11-20".
            BallsRange.text = string.Format("{0}-{1}", dailyBonusLotteryRangesData.StartRange, dailyBonusLotteryRangesData.EndRange);
            Jackpot.text = dailyBonusLotteryRangesData.Jackpot.ToString();
            gameObject.SetActive(true);

            yield break;
        }

        public void OnDoClose()
        {

        }

        public void PlayWinAnimation(bool withAnimation)
        {
            // Only the animated highlight plays the sound; the static one just sets its animator
            // flag.
            if (withAnimation)
            {
                Client.Audio.Play("WinHighlight", false);
                winAnimation.SetBool("PlayAnimation", true);
            }
            else
            {
                winAnimation.SetBool("WinNoAnimation", true);
            }
        }

        public void WinAnimationFinished()
        {
            Broadcast(new QHSBonusAnimationFinishEvent(QHSDailyBonusController.DailyBonusEnum.Lottery));
        }
    }
}
