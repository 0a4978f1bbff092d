/*
 * Runs the daily bonus popup. It reads a QHSDailyBonusFeatureData from the screen bundle and fills
 * the lottery, return bonus, friend bonus and total win child controllers. On a first run the
 * panels play in sequence, chained through QHSBonusAnimationFinishEvent broadcasts: the lottery's
 * finish starts the return bonus, that finish starts the friend bonus, and that finish shows the
 * total win. On later runs the same steps run back to back with animation off. Collecting, sharing
 * or closing goes through OnDoClose, which fast-forwards every panel and sends the collect
 * request; the total win's QHSTotalWinFinishAnimationEvent then sets the animator's close flag.
 */
using System.Collections;
using System.Collections.Generic;

using Facebook;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Assets.Sources.SG.Client.QHS;
using Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.DailyBonusData;
using Assets.Sources.SG.Client.QHS.Services.Server;



namespace RENNOTIA.Client.QHS
{
    public class QHSDailyBonusController : QHSPopupViewController
    {

        /// <summary>
        /// Identifies which panel finished in a QHSBonusAnimationFinishEvent; Ball is handled only
        /// by the lottery controller, while Lottery, ReturnBonus and FriendBonus drive this
        /// controller's sequence.
        /// </summary>
        public enum DailyBonusEnum
        {
            Lottery,
            Ball,
            ReturnBonus,
            FriendBonus
        }

        public const string AssetName = "DailyBonus";
        /// <summary>
        /// Bundle key under which OnCreateScreen expects the QHSDailyBonusFeatureData; every step
        /// below reads that object, so it must be in the bundle when the screen opens.
        /// </summary>
        public const string DataBundleKey = @"DailyBonusDatas";

        #region Public Fields
        [SerializeField]
        QHSDailyBonusLotteryBonuseController lotteryBonus;
        [SerializeField]
        QHSDailyBonusDataBonuseController ReturnBonus;
        [SerializeField]
        QHSDailyBonusDataBonuseController FriendBonus;
        [SerializeField]
        QHSDailyBonusTotalWinController TotalWin;
        #endregion

        #region Private Fields

        /// <summary>
        /// Label reported with the claim analytics event; stays "default" unless RecieveButtonName
        /// runs before OnDoClose.
        /// </summary>
        private string ButtonName = "default";
        private QHSDailyBonusFeatureData dailyBonusFeatureData;

        [SerializeField]
        private Animator dailyBonusAnimator;

        [SerializeField]
        private Animator plusFirst;

        [SerializeField]
        private Animator plusSecond;

        [SerializeField]
        private Button CollectButton;

        [SerializeField]
        private Button ShareButton;

        [SerializeField]
        private Button CloseButton;

        /// <summary>
        /// 1 when the share button is offered and 0 when the collect button is; it is only passed
        /// to the impression analytics event.
        /// </summary>
        private int Share;
        private bool ShouldWait;
        /// <summary>
        /// Cleared by OnDoClose; from then on the device back button only logs instead of closing
        /// the popup.
        /// </summary>
        private bool backEnabled = true;
        private bool _waitForFBScreen;
        #endregion

        #region ViewController
        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {

            Client.Audio.Play("DailyMusic", true);


            // A Facebook login with sharing enabled swaps the collect button for the share button;
            // the same two checks plus isShare gate the feed post in OnDoClose.
            if (Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook && Client.AppData.ConfigData.Share.enabled)
            {
                ShareButton.gameObject.SetActive(true);
                CollectButton.gameObject.SetActive(false);
                Share = 1;
            }
            else
            {
                ShareButton.gameObject.SetActive(false);
                CollectButton.gameObject.SetActive(true);
                Share = 0;
            }

            object data;
            // TryGetValue leaves dailyBonusFeatureData unchanged when the key is absent, and the
            // cast throws if the value has another type.
            if (bundle.TryGetValue(DataBundleKey, out data))
            {
                dailyBonusFeatureData = (QHSDailyBonusFeatureData)data;
            }


            Client.Analytics.ReportEvent(new QHSDailyBonusImpressionEvent(Share));
            // Registered on both paths, because OnDoClose can end the screen whether or not the
            // animated sequence ran.
            Add<QHSTotalWinFinishAnimationEvent>(TotalWinFinishAnimation, int.MaxValue);

            // Only the first run registers BonusAnimationFinished, so only then do panel finish
            // broadcasts advance the sequence, and UpdatePayout alone starts it. Later runs call
            // each step directly with animation off; the finish broadcasts those steps still send
            // find no handler here.
            if (dailyBonusFeatureData.IsFirstRun)
            {
                Add<QHSBonusAnimationFinishEvent>(BonusAnimationFinished, int.MaxValue);
                yield return StartCoroutine(UpdatePayout());
            }
            else
            {
                yield return StartCoroutine(UpdatePayout());
                yield return StartCoroutine(UpdateReturnBonus());
                yield return StartCoroutine(UpdateFriendBonus());
                yield return StartCoroutine(TotalWin.ShowWin(dailyBonusFeatureData.ToatalWin, dailyBonusFeatureData.IsFirstRun));
            }

        }

        /// <summary>
        /// Runs once: it removes itself, then sets the animator's CloseDailyBonus flag after the
        /// total win panel reports it has finished.
        /// </summary>
        void TotalWinFinishAnimation(QHSTotalWinFinishAnimationEvent arg0)
        {
            Remove<QHSTotalWinFinishAnimationEvent>(TotalWinFinishAnimation);
            dailyBonusAnimator.SetBool("CloseDailyBonus", true);
        }



        /// <summary>
        /// Restores the lobby music before asking the screen service to close this popup.
        /// </summary>
        public void OnCloseAnimationFinished()
        {
            Client.Audio.Play("LobbyMusic", true);
            StartCoroutine(Client.Screens.CloseScreen(this, null));
        }

        /// <summary>
        /// Closing through the screen service claims the bonus without sharing; if OnDoClose
        /// already ran, its button guard makes this call return at once.
        /// </summary>
        protected override IEnumerator OnCloseScreen()
        {
            OnDoClose(false);
            yield break;
        }


        protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
        {
            if (backEnabled)
            {
                base.OnDeviceBackPressed(evt);
            }
            else
            {
                Log(string.Format("{0} back button is not enabled", AssetName));
            }
        }


        /// <summary>
        /// Both handlers are removed because either may still be registered at destruction,
        /// depending on whether the first-run path ran and whether the total win finished.
        /// </summary>
        public void OnDestroy()
        {
            Remove<QHSBonusAnimationFinishEvent>(BonusAnimationFinished);
            Remove<QHSTotalWinFinishAnimationEvent>(TotalWinFinishAnimation);
        }

        #endregion

        #region public functions


        public void RecieveButtonName(string buttonName)
        {
            ButtonName = buttonName;
        }

        /// <summary>
        /// Claims the bonus. It can be reached from collect, share, close or OnCloseScreen, and it
        /// locks the UI before fast-forwarding the panels and sending the request.
        /// </summary>
        public void OnDoClose(bool isShare)
        {
            // Every claim disables all three buttons below, so a second call finds them
            // non-interactable and returns; this keeps the collect request from being sent twice.
            if (!(CollectButton.interactable && ShareButton.interactable && CloseButton.interactable) )
            {
                return;
            }

            CollectButton.interactable = false;
            ShareButton.interactable = false;
            CloseButton.interactable = false;

            // backEnabled is set to false so that the player can not hit escape while waiting for the server response
            backEnabled = false;

            // This function use to prematurely stop the animation
            StopAnimation();


            // The response callback adds the returned Balance to the local credits; for example,
            // 5000 credits plus a Balance of 1200 becomes 6200.
            Client.ServerService.Send<DailyBonusResponseData>
            (
                new QHSDailyBonusCollectRequest(Client.Account.PlayerInfo.ID),
                null,
                (response) =>
                {
                    Client.Account.PlayerInfo.Credits += response.Balance;
                }
            );



            Client.Analytics.ReportEvent(new QHSDailyBonusClaimEvent(dailyBonusFeatureData, ButtonName));

            // The feed post happens only when isShare is true and the Facebook login and share
            // config checks from OnCreateScreen still hold.
            if (Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook && isShare && Client.AppData.ConfigData.Share.enabled)
            {
                _waitForFBScreen = true;
                Client.SocialService.ShareToFBFeed(ShareTypes.Daily, (a) =>
                {
                    _waitForFBScreen = false;
                   
                }, null);
            }

            // These are cleared only after StopAnimation has passed the values to the panels, and
            // ToatalWin went to CollectWin by value, so the totals on screen are not changed.
            dailyBonusFeatureData.ToatalWin = 0;
            dailyBonusFeatureData.FriendBonusData = null;
            dailyBonusFeatureData.LotteryData = null;
            dailyBonusFeatureData.ReturnBonusData = null;

            
        }
        #endregion

        /// <summary>
        /// Order matters here. BonusAnimationFinished is removed first because the child
        /// StopAnimation calls below still broadcast finish events (the data panels through
        /// UpdateProgressBar), which would otherwise restart the step sequence. StopAllCoroutines
        /// then halts any step already waiting in this controller.
        /// </summary>
        private void StopAnimation()
        {
            Remove<QHSBonusAnimationFinishEvent>(BonusAnimationFinished);
            StopAllCoroutines();
            lotteryBonus.StopAnimation();

            DailyBonusReturnBonusData returnBonusData = dailyBonusFeatureData.ReturnBonusData;
            // The return bonus passes Amount twice: once as the progress value against MaxAmount,
            // and once as the win amount.
            ReturnBonus.StopAnimation(DailyBonusEnum.ReturnBonus, returnBonusData.ConsecutiveDays, returnBonusData.MaxConsecutiveDays, returnBonusData.Amount, returnBonusData.MaxAmount, returnBonusData.Amount);

            DailyBonusFriendBonusData dailyBonusFriendsBonusData = dailyBonusFeatureData.FriendBonusData;
            // The friend bonus measures progress by friend count, NumFriends against MaxFriends,
            // and shows WinAmount as its win.
            FriendBonus.StopAnimation(DailyBonusEnum.FriendBonus, dailyBonusFriendsBonusData.NumFriends, dailyBonusFriendsBonusData.MaxFriends, dailyBonusFriendsBonusData.NumFriends, dailyBonusFriendsBonusData.MaxFriends, dailyBonusFriendsBonusData.WinAmount);

            Client.Audio.Play("DailyCollect", false);

            // CollectWin opens the total if it is not already visible, then starts the total win's
            // close animation.
            StartCoroutine(TotalWin.CollectWin(dailyBonusFeatureData.ToatalWin, true));
        }

        #region IEnumerator

        /// <summary>
        /// Every panel receives IsFirstRun as its animation flag, so animation plays only on the
        /// first run.
        /// </summary>
        private IEnumerator UpdatePayout()
        {
            yield return StartCoroutine(lotteryBonus.InitData(dailyBonusFeatureData.LotteryData,dailyBonusFeatureData.IsFirstRun));
        }

        private IEnumerator UpdateReturnBonus()
        {
            DailyBonusReturnBonusData dailyBonusReturnBonusData = dailyBonusFeatureData.ReturnBonusData;
            yield return StartCoroutine(ReturnBonus.InitData(dailyBonusFeatureData.IsFirstRun, DailyBonusEnum.ReturnBonus, dailyBonusReturnBonusData.ConsecutiveDays, dailyBonusReturnBonusData.MaxConsecutiveDays, dailyBonusReturnBonusData.Amount, dailyBonusReturnBonusData.MaxAmount, dailyBonusReturnBonusData.Amount));
        }

        private IEnumerator UpdateFriendBonus()
        {
            DailyBonusFriendBonusData dailyBonusFriendsBonusData = dailyBonusFeatureData.FriendBonusData;
            yield return StartCoroutine(FriendBonus.InitData(dailyBonusFeatureData.IsFirstRun, DailyBonusEnum.FriendBonus, dailyBonusFriendsBonusData.NumFriends, dailyBonusFriendsBonusData.MaxFriends, dailyBonusFriendsBonusData.NumFriends, dailyBonusFriendsBonusData.MaxFriends, dailyBonusFriendsBonusData.WinAmount));
        }
        


        #endregion
        /// <summary>
        /// After the bonus finish the animation start the next animation
        /// </summary>
        /// <param name="bonusAnimationFinishEvent"></param>
        private void BonusAnimationFinished(QHSBonusAnimationFinishEvent bonusAnimationFinishEvent)
        {
            StartCoroutine(BonusAnimationFinishIEnumerator(bonusAnimationFinishEvent));
        }

        /// <summary>
        /// Each case advances one step. Lottery raises the first plus sign, pauses half a second
        /// and starts the return bonus; ReturnBonus raises the second plus sign, pauses and starts
        /// the friend bonus; FriendBonus pauses and shows the total win. Ball matches no case and
        /// does nothing here.
        /// </summary>
        private IEnumerator BonusAnimationFinishIEnumerator(QHSBonusAnimationFinishEvent bonusAnimationFinishEvent)
        {
            switch (bonusAnimationFinishEvent.BonusType)
            {
                case DailyBonusEnum.Lottery:
                    plusFirst.SetBool("After", true);
                    Client.Audio.Play("DailyPlusSign", false);
                    yield return new WaitForSeconds(0.5f);
                    yield return StartCoroutine(UpdateReturnBonus());
                    break;
                case DailyBonusEnum.ReturnBonus:
                    plusSecond.SetBool("After", true);
                    Client.Audio.Play("DailyPlusSign", false);
                    yield return new WaitForSeconds(0.5f);
                    yield return StartCoroutine(UpdateFriendBonus());
                    break;
                case DailyBonusEnum.FriendBonus:
                    yield return new WaitForSeconds(0.5f);
                    yield return StartCoroutine(TotalWin.ShowWin(dailyBonusFeatureData.ToatalWin, dailyBonusFeatureData.IsFirstRun));
                    break;
            }
        }
    }
}
