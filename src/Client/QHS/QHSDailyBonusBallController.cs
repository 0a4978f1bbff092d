/*
 * Shows a daily bonus ball with its drawn number, either playing the draw animation with its sound
 * or going straight to the shown state, and broadcasts a finish event for the Ball bonus type.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSDailyBonusBallController : QHSViewController
    {
        [SerializeField]
        private Animator winAnimation;

        [SerializeField]
        private Text Number;

        /// <summary>
        /// Sets the label first, then sets one Animator bool; the coroutine ends at once without
        /// waiting for the animation.
        /// </summary>
        public IEnumerator PlayAnimation(int number, bool withAnimation)
        {
            Number.text = string.Format("{0}", number);

            if (withAnimation)
            {
                Client.Audio.Play("BallDrawn");
                winAnimation.SetBool("StartBallAnimation", true);
            }
            else
            {
                winAnimation.SetBool("ShowBallNoAnimation", true);
            }

            yield break;
        }

        /// <summary>
        /// Broadcasts the finish event tagged with the Ball bonus type.
        /// </summary>
        public void WinAnimationFinished()
        {
            Broadcast(new QHSBonusAnimationFinishEvent(QHSDailyBonusController.DailyBonusEnum.Ball));
        }
    }
}
