/*
 * Shows the rewards claimed from a lucky chest, one at a time. Start reads a QHSRewardData array
 * from the screen bundle under "ClaimedRewards". It queues each reward whose type string matches a
 * serialized reward item's name, then shows the first one. Each Collect hides the active item.
 * When the hide animation reports back, the popup either shows the next queued reward or, once the
 * queue is empty, requests new progressive rewards, optionally shares to Facebook and triggers the
 * background close. OnCloseScreen holds the close until a pending share callback clears
 * _waitForFBScreen.
 */
using static RENNOTIA.Client.QHS.Analytics;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Client.QHS.Services;
using Facebook;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{

    public class QHSLuckyChestRewardPopupController : QHSPopupViewController
    {
        #region Constants
        
        public const string AssetName = "LuckyChestReward";

        #endregion 

        #region Serialized Fields

        /// <summary>
        /// Shows how many rewards are still queued; its parent object is the badge that is hidden
        /// once the last reward is on screen.
        /// </summary>
        [SerializeField] private Text            notificationText;
        [SerializeField] private Transform       share;
        [SerializeField] private Transform       shareCheckMark;
        /// <summary>
        /// Passed to the first item's Show so it opens with state 1; DisplayPopup clears it, so
        /// every later item opens with state 2.
        /// </summary>
        [SerializeField] private bool            isFirst = true;

        [SerializeField] private QHSLuckyChestRewardItem[]     luckyChestRewardItems;

        #endregion

        #region Anim Trigger

        [SerializeField] private Animator   anim;

        #endregion

        #region Components

        #endregion

        #region Unity Contrilled Variables

        /// <summary>
        /// The item now on screen. It stays null until DisplayPopup shows a reward, and in that
        /// case Collect closes the popup instead.
        /// </summary>
        private QHSLuckyChestRewardItem                activeItem;
        private Queue<QHSRewardData>            rewardQueue = new Queue<QHSRewardData>();

        /// <summary>
        /// True from the start of a Facebook share until its callback runs; OnCloseScreen waits on
        /// it.
        /// </summary>
        private bool            _waitForFBScreen = false;
        /// <summary>
        /// Decides whether a share happens after the last reward; SetBottomPopup sets it and Share
        /// toggles it.
        /// </summary>
        [SerializeField] private bool            isShareOn;

        #endregion


        #region Unity Events

        void Start()
        {
            // Without this bundle entry there is nothing to show, so the failure is logged as
            // handled and the screen closes.
            if (ScreenData.Bundle.ContainsKey("ClaimedRewards"))
            {
                var rewards = ScreenData.Bundle["ClaimedRewards"] as QHSRewardData[];
                updatePopupQueue(rewards);

                DisplayPopup();
            }
            else
            {
                Client.Monitor.LogHandledException(new Exception("ClaimedRewards was not found in bundle"));
                StartCoroutine(Client.Screens.CloseScreen(this));
            }
        }

        /// <summary>
        /// The device back button acts like the collect button: it advances to the next reward or
        /// finishes.
        /// </summary>
        protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
        {
            Collect();
        }

        #endregion
        
        #region Local Methods

        /// <summary>
        /// Rewards with no matching item are logged but not queued, so the queue can be shorter
        /// than the array; e.g. three rewards, one of an unknown type, queue two and log one
        /// handled exception.
        /// </summary>
        void updatePopupQueue(QHSRewardData[] rewards)
        {
            for (int i = 0; i < rewards.Length; ++i) //will check all the rewards type
            {
                QHSLuckyChestRewardItem item = null;
                for (int j = 0; j < luckyChestRewardItems.Length; j++)
                {
                    // The enum's string form must equal the item's serialized name exactly for the
                    // reward to be shown.
                    if (rewards[i].Type.ToString() == luckyChestRewardItems[j].GetRewardName())
                    {
                        rewardQueue.Enqueue(rewards[i]);
                        item = luckyChestRewardItems[j];
                        break;
                    }
                }

                if (item == null)
                {
                    string message = string.Format("RewardType dosent exist: {0}", rewards[i].Type);
                    Log(message);
                    Exception ex = new Exception(message);
                    Client.Monitor.LogHandledException(ex);
                }
            }
        }

        /// <summary>
        /// Returns the first item whose name compares equal to popupName, or null when none does.
        /// </summary>
        QHSLuckyChestRewardItem GetReleventPopupItem(string popupName)
        {
            foreach (var item in luckyChestRewardItems)
            {
                if (String.Compare(popupName, item.GetRewardName()) == 0)
                {
                    return item;
                }
            }

            return null;
        }

        void DisplayPopup()
        {
            // Reported on every call, so once for each reward shown.
            Client.Analytics.ReportEvent(new QHSLuckyChestMissionCollectPopUpImpEvent(RENNOTIA.Client.QHS.Analytics.MissionType.luckyChest));

            if (rewardQueue.Count > 0)
            {
                QHSRewardData rewardData  = rewardQueue.Dequeue();
                activeItem = GetReleventPopupItem(rewardData.Type.ToString());
                
                // Runs after the Dequeue so the badge counts the rewards left after this one; with
                // two queued, showing the first leaves the badge at 1.
                SetBottomPopup();
                activeItem.SetPopupData(rewardData.Title, rewardData.Message, rewardData.WinValue,
                    rewardData.Duration);
                activeItem.Show(isFirst);
                isFirst = false;
            }
        }
        #endregion

        private void SetBottomPopup()
        {
            if (notificationText != null)
            {
                if (rewardQueue.Count == 0)
                {
                    // On the last reward the count badge is hidden, and the share toggle appears
                    // only for Facebook-logged-in users with sharing enabled in config.
                    notificationText.transform.parent.gameObject.SetActive(false);
                    if (Client.Facebook.IsLoggedIn && Client.AppData.ConfigData.Rewards.ShareEnabled)
                    {
                        share.gameObject.SetActive(true);
                        isShareOn = true;
                    }
                    else
                    {
                        share.gameObject.SetActive(false);
                        isShareOn = false;
                    }
                }
                else
                {
                    notificationText.text = rewardQueue.Count.ToString();
                    if (!notificationText.transform.parent.gameObject.activeSelf)
                    {
                        notificationText.transform.parent.gameObject.SetActive(true);
                    }

                    if (share.gameObject.activeSelf)
                    {
                        share.gameObject.SetActive(false);
                    }
                }
            }
        }

        public void Collect()
        {                                               
            // Nothing is on screen, for example when no reward matched an item, so collecting just
            // closes the popup.
            if (activeItem == null)
            {
                CloseLuckyChestReward();
                return;
            }
            Client.Analytics.ReportEvent(new QHSLuckyChestMissionCollectPopUpCollectEvent(MissionType.luckyChest, QHSLuckyChestMissionCollectPopUpCollectEvent.ClickLocation.Collect, activeItem.GetRewardName()));
            // This callback runs later, when the item's hide animation calls
            // AfterAnimationTriggerEvent.
            activeItem.Hide(() =>
            {
                if (rewardQueue.Count == 0)
                {
                    Log(string.Format("LuckyCHestRewards Popup - GetNewProgressiveRewards"));                  
                    Client.Get<QHSMissionsAndRewardsService>().GetNewProgressiveRewards();
                    
                    if (isShareOn)
                    {
                        // Set before the share call so OnCloseScreen keeps waiting until the
                        // callback clears it.
                        _waitForFBScreen = true;
                        Client.SocialService.ShareToFBFeed(ShareTypes.lucky_chest, delegate(FBResult a) {
                            Log("FB share");
                            _waitForFBScreen = false;
                        });
                    }

                    // The popup is not closed here; only the CloseBackground trigger is set.
                    anim.SetTrigger("CloseBackground");
                    return;
                }
                DisplayPopup();
            });
        }

        public void CloseLuckyChestReward()
        {
            // The close coroutine runs on the screen manager, not on this popup.
            Client.Screens.StartCoroutine(Client.Screens.CloseScreen(this));
        }

        protected override IEnumerator OnCloseScreen()
        {
            // Polls once per frame until the share callback clears the flag, then starts the base
            // close as a new coroutine.
            while (_waitForFBScreen)
            {
                yield return null;
            }
            StartCoroutine(base.OnCloseScreen());
        }

        /// <summary>
        /// Toggles the share after the last reward and keeps the check mark in step; if the mark's
        /// active state disagrees with isShareOn, nothing changes.
        /// </summary>
        public void Share()
        {
            if (!isShareOn)
            {
                if (!shareCheckMark.gameObject.activeSelf)
                {
                    shareCheckMark.gameObject.SetActive(true);
                    isShareOn = true;
                }
            }
            else
            {
                if (shareCheckMark.gameObject.activeSelf)
                {
                    shareCheckMark.gameObject.SetActive(false);
                    isShareOn = false;
                }
            }
        }
    }

}
