/*
 * Runs the lucky chest introduction popup. It reports an impression when it starts. A button click
 * reports a start click and sets the Animator's Exit flag. When the exit animation finishes,
 * OnExitAnimationFinished broadcasts QHSUpdateLuckyChestOpenTooltipEvent, which
 * QHSLuckyChestBarController answers by toggling its text bubble, and then closes the screen.
 */
using static RENNOTIA.Client.QHS.Analytics;
using RENNOTIA;
using RENNOTIA.Client.QHS;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSLuckyChestIntroductionPopupController : QHSPopupViewController
    {
        #region Constants

        public const string AssetName = "LuckyChestIntro";

        #endregion 

        #region Serialized Fields

        #endregion

        #region Anim Trigger

        [SerializeField] private Animator animator;

        #endregion

        #region Components

        #endregion

        #region Unity Contrilled Variables

        #endregion

        #region Unity Events

        void Start()
        {
            ReportNewChestImpression();
        }

        #endregion
        
        #region Anim Events
        
        /// <summary>
        /// Reports the click first, then starts the exit animation; the popup does not close here
        /// but waits for OnExitAnimationFinished.
        /// </summary>
        public void onBtnClicked()
        {
            ReportNewChestClick(QHSNewChestClickEvent.ChestStatus.Start);
            animator.SetBool("Exit",true);
        }
        
        public void OnExitAnimationFinished()
        {
            Broadcast(new QHSUpdateLuckyChestOpenTooltipEvent());
            // The close runs as a coroutine on this popup through the screen manager.
            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        #endregion

        
        #region Local Methods
        
        void ReportNewChestImpression()
        {
            Client.Analytics.ReportEvent(new QHSNewChestImpressionEvent());
        }
        
        void ReportNewChestClick(QHSNewChestClickEvent.ChestStatus chestStatus)
        {
            Client.Analytics.ReportEvent(new QHSNewChestClickEvent(chestStatus));
        }

        #endregion
    }

}
