/*
 * Data for a jackpot popup: who won, on which slot and how much, plus the main and exit buttons.
 * It also carries popup members (cancel flag, close callback, dismissed flag) that are set at
 * runtime.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
#pragma warning disable 108,114
    public class QHSJackpotPopupData
    {
        [JsonProperty("player_name")]
        public string PlayerName { get; set; }
        [JsonProperty("slot_name")]
        public string SlotName  { get; set; }
        [JsonProperty("prize_amount")]
        public string PrizeAmount { get; set; }
        [JsonProperty("user_won")]
        public bool UserWon { get; set; }
        /// <summary>
        /// Starts as true and stays true when the JSON has no "is_cancelable" key, because Json.NET
        /// only overwrites members present in the input.
        /// </summary>
        [JsonProperty("is_cancelable")]
        private bool mIsCancelable = true;
        [JsonProperty("main_button_text")]
        public QHSButtonData<QHSPopupData> MainButtonData { get; set; }
        [JsonProperty("exit_button")]
        public QHSButtonData<QHSPopupData> ExitButton { get; set; }

        #region Common members
        public bool IsCancelable { get { return this.mIsCancelable; } set { this.mIsCancelable = value; } }
        /// <summary>
        /// Has no JsonProperty name and is assigned by the code that shows the popup, which is also
        /// where IsDismissed is set.
        /// </summary>
        public UnityEvent<QHSJackpotPopupData, bool> OnCloseAction { get; set; }
        public bool IsDismissed { get; set; }
        #endregion
    }
#pragma warning restore 108,114
}
