/*
 * Announces another player's jackpot win. While jackpots are enabled in config, it listens for
 * jackpot info update events. For each entry that carries a last winner name, it fills the name,
 * amount and slot fields through the PopupData setter and sets the animator's Enter flag. The
 * listener is added in Awake and OnEnable and removed in OnDisable and OnDestroy. After each entry
 * is checked, its winner name and payout are cleared, so a later event carrying the same data
 * object does not announce that win again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSJackpotPopupViewController : QHSViewController
    {
        // Sprint asset name
        public const string AssetName = "JackpotAnnouncmentPopup";

        // Keys
        public const string KeyBundlePopupData = "PopupData";

        [SerializeField]
        private Text Name;
        [SerializeField]
        private Text SlotName;
        [SerializeField]
        private QHSCountable Money;

        [SerializeField]
        private Animator PopupAnimator;

        [SerializeField]
        private GameObject Title;

        [SerializeField]
        private GameObject Stars;

        private QHSJackpotSlotFeatureData popupData;

        /// <summary>
        /// The setter ignores null and only hides fields, never reactivates them, so a field hidden
        /// for one winner stays hidden for the next even when that winner has a value.
        /// </summary>
        public QHSJackpotSlotFeatureData PopupData
        {
            get { return popupData; }
            set
            {
                if (value != null)
                {
                    popupData = value;

                    if (string.IsNullOrEmpty(value.LastWinnerName))
                    {
                        Name.gameObject.SetActive(false);
                    }
                    else
                    {
                        Name.text = value.LastWinnerName;
                    }

                    if (value.LastWinnerPayout == 0)
                    {
                        Money.gameObject.SetActive(false);
                    }
                    else
                    {
                        // The payout is converted to double for the countable's target.
                        Money.SetTarget((double)value.LastWinnerPayout);
                    }

                    if (string.IsNullOrEmpty(value.Name))
                    {
                        SlotName.gameObject.SetActive(false);
                    }
                    else
                    {
                        // Example: a slot named X is displayed as "in X".
                        SlotName.text = "in " + value.Name;
                    }
                }
            }
        }

        private void AddListerns()
        {
            Add<QHSJackpotInfoUpdateEvent>(OnJackpotUpdate);
        }

        private void RemoveListeners()
        {
            Remove<QHSJackpotInfoUpdateEvent>(OnJackpotUpdate);
        }

        private void OnEnable()
        {
            AddListerns();
        }

        private void OnDisable()
        {
            RemoveListeners();
        }

        public void OnDestroy()
        {
            RemoveListeners();
        }

        void OnExitAnimationFinished()
        {
        }

        void OnEnterAnimationFinished()
        {
            // Resets Enter once the entrance has played, so the flag stays false until the next
            // win sets it.
            PopupAnimator.SetBool("Enter", false);
        }

        protected override void Awake()
        {
            base.Awake();
            AddListerns();
        }

        private void OnJackpotUpdate(QHSJackpotInfoUpdateEvent jackpotInfoUpdateEvent)
        {
            // The config switch gates everything, including the clearing below, so with jackpots
            // disabled the winner data stays on the entries.
            if (Client.AppData.ConfigData.Jackpot.enabled)
            {
                foreach (KeyValuePair<int, List<QHSJackpotSlotFeatureData>> jackpotList in jackpotInfoUpdateEvent.Data)
                {
                    foreach (QHSJackpotSlotFeatureData jackpotData in jackpotList.Value)
                    {
                        // Requires both the player's JackpotWin setting and a winner name; when
                        // one event holds several winners, each one overwrites PopupData and the
                        // last one stays displayed.
                        if (Client.Settings.JackpotWin.Value && !string.IsNullOrEmpty(jackpotData.LastWinnerName))
                        {
                            Log("Popups - Jackpot other player Win received");
                            PopupData = jackpotData;

                            PopupAnimator.SetBool("Enter", true);
                            Client.Analytics.ReportEvent(new QHSWinJackpotPopupShownEvent(false));
                        }

                        // clear after notification
                        jackpotData.LastWinnerName = null;
                        jackpotData.LastWinnerPayout = 0;
                    }
                }
            }
        }
    }
}
