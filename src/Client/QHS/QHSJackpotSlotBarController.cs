/*
 * Drives the in-slot jackpot bar for the slot being played. It picks the one-item or three-item
 * bar from the slot's jackpot entries and keeps their countables rolling. It also animates the bar
 * and a qualify or not-qualify message as the total bet crosses the jackpot's minimum. Awake
 * records the slot id and subscribes to total-bet changes and jackpot info updates. Start and each
 * update event run setupGUI and then SetAmounts, which reads the style that setupGUI stored.
 * GotoAnimation maps a named state onto both bar animators and arms HandleTotalBetUpdated, which
 * changes no messages until then. Both subscriptions are removed in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSJackpotSlotBarController : QHSScreenViewController
    {
        [SerializeField]
        private Animator jackpotOneSlotBarAnimator;

        [SerializeField]
        private Animator jackpotThreeSlotBarAnimator;

        [SerializeField]
        private QHSJackpotSlotBarMessageController notQualifyMessage;

        [SerializeField]
        private QHSJackpotSlotBarMessageController qualifyMessage;

        [SerializeField]
        private QHSCountable m_JackpotCountable;

        [SerializeField]
        private RectTransform m_OneItemBar;

        [SerializeField]
        private RectTransform m_ThreeItemsBar;

        [SerializeField]
        private List<QHSCountable> m_JackpotCountablesList;

        /// <summary>
        /// Forces the first HandleTotalBetUpdated after arming to show a message even when
        /// qualification has not changed.
        /// </summary>
        bool isFirstQualifyMessage = true;
        /// <summary>
        /// False until GotoAnimation runs; until then bet changes leave the messages alone.
        /// </summary>
        bool shouldUpdateMessage;
        /// <summary>
        /// Last qualification result shown; a new message is shown only when this flips.
        /// </summary>
        bool isQualified;

        int slotId;
        List<QHSJackpotSlotFeatureData> m_CurrentJackpotSlotData;
        QHSJackpotItemController.JP_STYLE jpStyle;


        /// <summary>
        /// Unlike the item controller, expiry always hides the bar here: an expired jackpot or null
        /// data gives UNKNOWN and deactivates this whole object, not just the item panels.
        /// </summary>
        private void setupGUI()
        {
            this.jpStyle = QHSJackpotItemController.JP_STYLE.JP_STYLE_UNKNOWN;
            if (!Client.SlotsService.IsJackpotExpired(slotId) && m_CurrentJackpotSlotData != null)
            {
                this.jpStyle = m_CurrentJackpotSlotData.Count > 1 ? QHSJackpotItemController.JP_STYLE.JP_STYLE_MULTI : QHSJackpotItemController.JP_STYLE.JP_STYLE_SINGLE;
            }

            if (this.jpStyle == QHSJackpotItemController.JP_STYLE.JP_STYLE_UNKNOWN)
            {
                this.gameObject.SetActive(false);
            }
            else
            {
                this.gameObject.SetActive(true);
                if (this.jpStyle == QHSJackpotItemController.JP_STYLE.JP_STYLE_SINGLE)
                {
                    m_OneItemBar.gameObject.SetActive(true);
                    m_ThreeItemsBar.gameObject.SetActive(false);
                }
                else
                {
                    m_OneItemBar.gameObject.SetActive(false);
                    m_ThreeItemsBar.gameObject.SetActive(true);
                }
            }
        }

        public void Start()
        {
            // Expects slotId, set in Awake from the current slot, to have an entry in the jackpot
            // data.
            m_CurrentJackpotSlotData = Client.SlotsService.JackpotsFeatureData[slotId];
            setupGUI();
            SetAmounts();
        }
        
        public void ShowProgressiveJackpot()
        {
            // Starts the first entry's game; the coroutine runs on the slots service, so it is not
            // stopped if this bar is destroyed.
            Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(m_CurrentJackpotSlotData[0].GameId, false));
        }

        private void SetAmounts()
        {
            // Unlike the item controller, the countables restart on every call, with no
            // already-counting check.
            switch (jpStyle)
            {
                case QHSJackpotItemController.JP_STYLE.JP_STYLE_SINGLE:
                    m_JackpotCountable.StartCounting(m_CurrentJackpotSlotData[0].CurrentPayout, m_CurrentJackpotSlotData[0].GetRealtimeRollupOffset(), m_CurrentJackpotSlotData[0].Rollup);
                    break;
                case QHSJackpotItemController.JP_STYLE.JP_STYLE_MULTI:
                    // Loops over the countables, stopping early when the data list holds fewer
                    // entries than there are countables.
                    for (int i = 0; i < m_JackpotCountablesList.Count && i < m_CurrentJackpotSlotData.Count; i++)
                    {
                        m_JackpotCountablesList[i].StartCounting(m_CurrentJackpotSlotData[i].CurrentPayout, m_CurrentJackpotSlotData[i].GetRealtimeRollupOffset(), m_CurrentJackpotSlotData[i].Rollup);
                    }
                    break;
                case QHSJackpotItemController.JP_STYLE.JP_STYLE_UNKNOWN:
                    // UNKNOWN stops the single countable and every countable in the list.
                    m_JackpotCountable.StopCounting();
                    for (int i = 0; i < m_JackpotCountablesList.Count; i++)
                    {
                        m_JackpotCountablesList[i].StopCounting();
                    }
                    break;
            }
        }

        private void HandleJackpotUpdate(QHSJackpotInfoUpdateEvent jackpotInfoUpdateEvent)
        {
            // The stored list is replaced before the null check, and a null entry leaves the
            // display as it was.
            m_CurrentJackpotSlotData = jackpotInfoUpdateEvent.Data[slotId];
            if (m_CurrentJackpotSlotData != null)
            {
                setupGUI();
                SetAmounts();
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // slotId is fixed from the slot being played when the bar wakes, before Start reads
            // the data for it.
            slotId = Client.SlotsService.CurrentPlayingSlotModel.Id;
            Client.SlotsService.Interface.OnTotalBetUpdated.AddListener(HandleTotalBetUpdated);
            Add<QHSJackpotInfoUpdateEvent>(HandleJackpotUpdate, UInt32.MaxValue);
        }

        public void OnDestroy()
        {
            Client.SlotsService.Interface.OnTotalBetUpdated.RemoveListener(HandleTotalBetUpdated);
            Remove<QHSJackpotInfoUpdateEvent>(HandleJackpotUpdate);
        }

        private void HandleJackpotBetIndexUpdated(int index)
        {
            HandleTotalBetUpdated((Client.SlotsService.GetBetAmounts()[index]) * Client.SlotsService.GetServerLineAmounts());
        }

        /// <summary>
        /// "Payout" is treated as "Hidden", and "Idle" waits 0.5 s before acting; any other name
        /// clears every show and hide flag.
        /// </summary>
        public IEnumerator GotoAnimation(string state)
        {
            if (state == "Payout")
            {
                state = "Hidden";
            }
            if (state.Equals("Idle"))
            {
                yield return new WaitForSeconds(0.5f);
            }

            // From here on, bet changes update the qualify messages.
            shouldUpdateMessage = true;
            // Qualifies when minimum bet times server line amount is at most the total bet; e.g.,
            // a minimum of 10 with 25 lines needs a total bet of at least 250.
            if (m_CurrentJackpotSlotData[0].MinimumBet * Client.SlotsService.GetServerLineAmounts() <= Client.SlotsService.Interface.TotalBet)
            {
                // The show flag for the current qualification follows Idle, the opposite show flag
                // is cleared, and Hide follows Hidden.
                ShowJackpotBarEnable(state.Equals("Idle"));
                jackpotOneSlotBarAnimator.SetBool("ShowJackpotBarEnable", state.Equals("Idle"));
                jackpotOneSlotBarAnimator.SetBool("ShowJackpotBarDisable", false);
                jackpotOneSlotBarAnimator.SetBool("HideJackpotBar", state.Equals("Hidden"));
                jackpotThreeSlotBarAnimator.SetBool("ShowJackpotBarEnable", state.Equals("Idle"));
                jackpotThreeSlotBarAnimator.SetBool("ShowJackpotBarDisable", false);
                jackpotThreeSlotBarAnimator.SetBool("HideJackpotBar", state.Equals("Hidden"));
            }
            else
            {
                jackpotOneSlotBarAnimator.SetBool("ShowJackpotBarDisable", state.Equals("Idle"));
                jackpotOneSlotBarAnimator.SetBool("ShowJackpotBarEnable", false);
                jackpotOneSlotBarAnimator.SetBool("HideJackpotBar", state.Equals("Hidden"));
                jackpotThreeSlotBarAnimator.SetBool("ShowJackpotBarDisable", state.Equals("Idle"));
                jackpotThreeSlotBarAnimator.SetBool("ShowJackpotBarEnable", false);
                jackpotThreeSlotBarAnimator.SetBool("HideJackpotBar", state.Equals("Hidden"));
            }
            // In lobby popup mode, Idle waits another 0.5 s and then evaluates the current bet at
            // once, which shows a message because of isFirstQualifyMessage; any other case hides
            // both messages.
            if (state.Equals("Idle") && Client.AppData.ConfigData.Jackpot.PopupModeLobby)
            {
                yield return new WaitForSeconds(0.5f);
                HandleTotalBetUpdated(Client.SlotsService.Interface.TotalBet);
            }
            else
            {
                qualifyMessage.ShowMessage(false);
                notQualifyMessage.ShowMessage(false);
            }
        }

        protected virtual void HandleTotalBetUpdated(long totalBet)
        {
            if (!shouldUpdateMessage)
            {
                return;
            }

            bool isBetQualified = Client.SlotsService.Interface.TotalBet >= m_CurrentJackpotSlotData[0].MinimumBet * Client.SlotsService.GetServerLineAmounts();
            // Runs on the first call after arming or when qualification flips; e.g., with a
            // threshold of 250, raising the total bet from 200 to 250 flips false to true and
            // swaps to the qualify message.
            if (isFirstQualifyMessage || isQualified != isBetQualified)
            {
                isFirstQualifyMessage = false;
                isQualified = isBetQualified;
                // Both messages are reset first, so the previous message's flag does not stay set
                // alongside the new one.
                notQualifyMessage.OnMessageAnimationFinshed();
                qualifyMessage.OnMessageAnimationFinshed();
                if (isQualified)
                {
                    ShowJackpotBarEnable(true);
                    notQualifyMessage.ShowMessage(false);
                    qualifyMessage.ShowMessage(true);
                }
                else
                {
                    ShowJackpotBarEnable(false);
                    qualifyMessage.ShowMessage(false);
                    // The not-qualify message displays the threshold the player must reach.
                    notQualifyMessage.ShowMessage(true, m_CurrentJackpotSlotData[0].MinimumBet * Client.SlotsService.GetServerLineAmounts());
                }
            }
        }

        /// <summary>
        /// Sets the same enable and disable pair on both animators, so whichever bar is active
        /// reflects the current qualification.
        /// </summary>
        public void ShowJackpotBarEnable(bool isShow)
        {
            jackpotOneSlotBarAnimator.SetBool("SwitchBarsEnable", isShow);
            jackpotOneSlotBarAnimator.SetBool("SwitchBarsDisable", !isShow);
            jackpotThreeSlotBarAnimator.SetBool("SwitchBarsEnable", isShow);
            jackpotThreeSlotBarAnimator.SetBool("SwitchBarsDisable", !isShow);
        }

        protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
        {
            // Disable back button from the jackpots
        }
    }
}
