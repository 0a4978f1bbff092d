/*
 * Shows or hides one jackpot bar message through an animator flag, optionally updating the
 * minimum-bet amount it displays.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSJackpotSlotBarMessageController : QHSViewController
    {
        [SerializeField]
        private Animator JackpotMessageAnimator;

        [SerializeField]
        private QHSCountable NOTQualifyMessageAmount;

        public void ShowMessage(bool isShow, long MinimumBet = 0)
        {
            OnMessageAnimationFinshed();
            // Zero, the default, leaves the displayed amount unchanged, so the qualify message can
            // call this without an amount.
            if (MinimumBet > 0)
            {
                NOTQualifyMessageAmount.SetTarget(MinimumBet);
            }
            JackpotMessageAnimator.SetBool("ShowMessage", isShow);

        }

        public void OnMessageAnimationFinshed()
        {
            JackpotMessageAnimator.SetBool("ShowMessage", false);
        }
    }
}
