/*
 * Shows the daily bonus total and plays it in and out. ShowWin opens the panel, and CollectWin
 * makes sure the panel is open, then starts closing it a second later. OnDoClose broadcasts
 * QHSTotalWinFinishAnimationEvent, which the daily bonus screen answers by starting its own close.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSDailyBonusTotalWinController : QHSViewController
    {

        [SerializeField]
        private FormattedText TotalWin;

        [SerializeField]
        private Animator TotalWinAnimation;

        [SerializeField]
        private RectTransform TotalWinAreaRectTransform;

        public IEnumerator ShowWin(long TotalWinAmount, bool withAnimation)
        {
            // The amount is written unscaled here, unlike the divided value CollectWin writes when
            // it has to open the panel itself.
            TotalWin.text = TotalWinAmount.ToString();
            TotalWinAreaRectTransform.gameObject.SetActive(true);


            if (withAnimation)
            {
                Client.Audio.Play("DailyTotal", false);
                TotalWinAnimation.SetBool("StartOpenWithAnimation", true);
            }
            else
            {
                TotalWinAnimation.SetBool("StartOpenNoAnimation", true);
            } 

            yield break;
        } 

        public IEnumerator CollectWin(long TotalWinAmount, bool withAnimation)
        {
            if (!TotalWinAreaRectTransform.gameObject.activeInHierarchy)
            {
                // Integer division drops the last two digits before the amount is formatted with
                // group separators: 123456 becomes 1234, shown as "1,234".
                TotalWin.text = string.Format("{0:#,##0}", TotalWinAmount / 100 );
                TotalWinAreaRectTransform.gameObject.SetActive(true);
                TotalWinAnimation.SetBool("StartOpenNoAnimation", true);
            }
            // The one-second pause keeps the total visible before the close animation starts.
            yield return new WaitForSeconds(1);
            TotalWinAnimation.SetBool("StartCloseAnimation", true);
        }

        public void OnDoClose()
        {
            Broadcast(new QHSTotalWinFinishAnimationEvent());
        }
    }
}
