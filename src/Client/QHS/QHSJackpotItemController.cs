/*
 * Shows a slot's live jackpot amounts, using a single-amount panel or a multi-amount panel
 * depending on how many jackpot entries the slot has. StartJackpotPayout subscribes to jackpot
 * info update events and then passes the slot's current entries from the slots service through
 * HandleDataUpdate. Each later event passes that slot's entries through the same path.
 * HandleDataUpdate runs SetupGUI before UpdateAmounts because UpdateAmounts picks which countables
 * to drive from the style that SetupGUI has just stored. The subscription is removed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{

    public class QHSJackpotItemController : QHSViewController
    {
        /// <summary>
        /// UNKNOWN means nothing is to be counted: there is no data, or the jackpot is expired and
        /// expiry is set to remove it.
        /// </summary>
        public enum JP_STYLE
        {
            JP_STYLE_UNKNOWN,
            JP_STYLE_SINGLE,
            JP_STYLE_MULTI
        }

        // Key for the Jackpot SpinePrefab
        public const string jackpotAssetName = "JackpotBar";

        [SerializeField]
        private QHSCountable jackpotAmount;

        [SerializeField]
        private QHSCountable[] tripleJackpotAmount;

        [SerializeField]
        private RectTransform singlePanel;

        [SerializeField]
        private RectTransform triplePanel;

        /// <summary>
        /// Written by SetupGUI and read by UpdateAmounts, so the two must run in that order.
        /// </summary>
        private JP_STYLE jpStyle;

        private QHSJackpotSlotFeatureData currentJackpotSlotData;

        /// <summary>
        /// Key into the jackpot data dictionaries, set by StartJackpotPayout and reused for every
        /// later update event.
        /// </summary>
        private int slotID;

        // when entering lobby the jackpot is used to remain until the end of the jackpot, when in slot game it remains until the slot is switched
        // QHSJackpotItemController is controled just by jackpot, so should break this feature between different controllers with different behaviour
        private bool shouldRemoveWhenExpired = true;

        /// <summary>
        /// Call before StartJackpotPayout to affect the first setup; passing false makes SetupGUI
        /// ignore expiry and keep showing an expired jackpot.
        /// </summary>
        public void SetRemovedWhenExpired(bool remove)
        {
            shouldRemoveWhenExpired = remove;
        }

        public void StartJackpotPayout(int slotID)
        {
            Add<QHSJackpotInfoUpdateEvent>(HandleJackpotUpdate, UInt32.MaxValue);
            this.slotID = slotID;
            List<QHSJackpotSlotFeatureData> data = null;
            // A slot with no entry leaves data null, which SetupGUI turns into JP_STYLE_UNKNOWN,
            // so both sets of countables stop counting.
            Client.SlotsService.JackpotsFeatureData.TryGetValue(slotID, out data);
            HandleDataUpdate(data);
        }

        protected virtual void SetupGUI(List<QHSJackpotSlotFeatureData> data)
        {
            this.jpStyle = JP_STYLE.JP_STYLE_UNKNOWN;
            // Shown when the jackpot is not expired, or when expiry is set not to remove it.
            if (!Client.SlotsService.IsJackpotExpired(slotID) || !shouldRemoveWhenExpired)
            {
                if (data != null)
                {
                    // Example: a list of 3 entries gives MULTI and a list of 1 entry gives SINGLE.
                    this.jpStyle = data.Count > 1 ? JP_STYLE.JP_STYLE_MULTI : JP_STYLE.JP_STYLE_SINGLE;
                }
            }
            // For UNKNOWN neither panel is toggled, so both panels keep their previous active
            // state.
            if (this.jpStyle == JP_STYLE.JP_STYLE_SINGLE)
            {
                triplePanel.gameObject.SetActive(false);
                singlePanel.gameObject.SetActive(true);
            }
            else if (this.jpStyle == JP_STYLE.JP_STYLE_MULTI)
            {
                singlePanel.gameObject.SetActive(false);
                triplePanel.gameObject.SetActive(true);
            }
        }

        protected virtual void HandleJackpotUpdate(QHSJackpotInfoUpdateEvent jackpotSlotFeatureData)
        {
            List<QHSJackpotSlotFeatureData> data = null;
            jackpotSlotFeatureData.Data.TryGetValue(slotID, out data);
            HandleDataUpdate(data);
        }

        protected virtual void HandleDataUpdate(List<QHSJackpotSlotFeatureData> data)
        {
            SetupGUI(data);
            UpdateAmounts(data);           
        }

        protected virtual void UpdateAmounts(List<QHSJackpotSlotFeatureData> data) 
        {
            if (this.jpStyle == JP_STYLE.JP_STYLE_SINGLE)
            {
                // StartCounting is skipped when the countable reports it is already counting from
                // this payout, so repeated updates with the same payout don't restart the rollup.
                if (!jackpotAmount.IsAlreadyCountingFrom(data[0].CurrentPayout))
                {
                    jackpotAmount.StartCounting(data[0].CurrentPayout, data[0].GetRealtimeRollupOffset(), data[0].Rollup);
                }
            }
            else if (this.jpStyle == JP_STYLE.JP_STYLE_MULTI)
            {
                int index = 0;
                foreach (QHSJackpotSlotFeatureData jackpotData in data)
                {
                    // Entries beyond the number of triple countables are skipped; e.g., 4 entries
                    // with 3 countables leave the 4th unshown, while index still advances.
                    if (this.tripleJackpotAmount.Length > index)
                    {
                        if (!this.tripleJackpotAmount[index].IsAlreadyCountingFrom(jackpotData.CurrentPayout))
                        {
                            this.tripleJackpotAmount[index].StartCounting(jackpotData.CurrentPayout, jackpotData.GetRealtimeRollupOffset(), jackpotData.Rollup);
                        }
                    }
                    index++;
                }
            }
            else
            {
                // UNKNOWN stops every countable, the single one and all triple ones.
                jackpotAmount.StopCounting();
                foreach (QHSCountable countable in this.tripleJackpotAmount)
                {
                    countable.StopCounting();
                }
            }
        }

        protected virtual void OnDestroy()
        {
            Remove<QHSJackpotInfoUpdateEvent>(HandleJackpotUpdate);
        }
    }
}
