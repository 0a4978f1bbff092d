/*
 * Shows the lottery part of the daily bonus: one payout item per prize range and, for the range
 * that holds the winning ball number, a ball animation and a highlighted payout. With animation,
 * it starts the ball mix animator and waits for a QHSBonusAnimationFinishEvent of type Ball before
 * highlighting the payout. Without animation, both appear at once. The highlighted payout item
 * later broadcasts a Lottery finish event, which moves the daily bonus screen on to the return
 * bonus.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData;
using UnityEngine;


namespace RENNOTIA.Client.QHS
{
    public class QHSDailyBonusLotteryBonuseController : QHSViewController
    {

        /// <summary>
        /// Indexed in parallel with RangesData, as is the ball list below, so each list needs at
        /// least RangesData.Length entries.
        /// </summary>
        [SerializeField]
        private List<QHSDailyBonusPayoutItemController> PayoutItemList;

        [SerializeField]
        private List<QHSDailyBonusBallController> DailyBonusBallControllerList;

        [SerializeField]
        private Animator LotteryBallsAnimator;

        private DailyBonusLotteryData DailyBonusLotteryData;

        /// <summary>
        /// Read by ShowLotteryWin and ShowPayoutWin to choose animated or static playback;
        /// StopAnimation clears it so that a forced finish shows the static versions.
        /// </summary>
        private bool WithAnimation = false;

        public IEnumerator InitData(DailyBonusLotteryData dailyBonusLotteryData,bool withAnimation)
        {
            WithAnimation = withAnimation;
            DailyBonusLotteryData = dailyBonusLotteryData;
            for (int i = 0; i < DailyBonusLotteryData.RangesData.Length; i++)
            {
                yield return StartCoroutine(PayoutItemList[i].DoShow(DailyBonusLotteryData.RangesData[i]));
            }

            if (withAnimation)
            {
                // Registered only on the animated path, where the Ball finish event then calls
                // ShowPayoutWin; StopAnimation and OnDestroy remove it.
                Add<QHSBonusAnimationFinishEvent>(BonusAnimationFinish, int.MaxValue);
                Client.Audio.Play("BallMix", false);
                LotteryBallsAnimator.SetBool("StartAnimation", true);
            }
            else
            {
                ShowLotteryWin();
                yield return StartCoroutine(ShowPayoutWin());
            }
        }

        public void OnDestroy()
        {
            StopAllCoroutines();
            WithAnimation = false;
            Remove<QHSBonusAnimationFinishEvent>(BonusAnimationFinish);
        }

        public void StopAnimation()
        {
            Remove<QHSBonusAnimationFinishEvent>(BonusAnimationFinish);
            StopAllCoroutines();
            WithAnimation = false;
            ShowLotteryWin();
            StartCoroutine(ShowPayoutWin());
        }

        public void ShowLotteryWin()
        {
            for (int i = 0; i < DailyBonusLotteryData.RangesData.Length; i++)
            {
                // Ranges are inclusive at both ends. Winning number 15 matches 11-20, and also
                // 10-15 if ranges overlap, since every matching index plays. A number outside all
                // ranges plays nothing.
                if ((DailyBonusLotteryData.WinningBallData.Number >= DailyBonusLotteryData.RangesData[i].StartRange) &&
                   (DailyBonusLotteryData.WinningBallData.Number <= DailyBonusLotteryData.RangesData[i].EndRange))
                {
                    StartCoroutine(DailyBonusBallControllerList[i].PlayAnimation(DailyBonusLotteryData.WinningBallData.Number, WithAnimation));
                }
            }
        }

        public IEnumerator ShowPayoutWin()
        {
            for (int i = 0; i < DailyBonusLotteryData.RangesData.Length; i++)
            {
                if ((DailyBonusLotteryData.WinningBallData.Number >= DailyBonusLotteryData.RangesData[i].StartRange) &&
                    (DailyBonusLotteryData.WinningBallData.Number <= DailyBonusLotteryData.RangesData[i].EndRange))
                {
                    PayoutItemList[i].PlayWinAnimation(WithAnimation);
                    
                }
            }
            yield break;
        }

        /// <summary>
        /// After the bonus finish the animation start the next animation
        /// </summary>
        /// <param name="bonusAnimationFinishEvent"></param>
        private void BonusAnimationFinish(QHSBonusAnimationFinishEvent bonusAnimationFinishEvent)
        {
            StartCoroutine(_BonusAnimationFinish(bonusAnimationFinishEvent));
        }

        /// <summary>
        /// Only the Ball type is handled; Lottery, ReturnBonus and FriendBonus broadcasts that
        /// reach this handler are ignored.
        /// </summary>
        private IEnumerator _BonusAnimationFinish(QHSBonusAnimationFinishEvent bonusAnimationFinishEvent)
        {
            switch (bonusAnimationFinishEvent.BonusType)
            {
                case QHSDailyBonusController.DailyBonusEnum.Ball:
                    yield return StartCoroutine(ShowPayoutWin());
                    break;
            }
        }
    }
}
