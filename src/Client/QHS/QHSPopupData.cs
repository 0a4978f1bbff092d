/*
 * Generic server-driven popup: texts, optional countdown, a button list, a theme, ids and a cancel
 * flag. MainButtonData and OptionalButtonData are views onto the first and second entries of
 * Buttons. OnCloseAction, IsDismissed and Bundle are runtime members without JSON names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSPopupData
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
        [JsonProperty("footer")]
        public string Footer { get; set; }
        [JsonProperty("seconds_left")]
        public long? SecondsLeft { get; set; }
        [JsonProperty("buttons")]
        public List<QHSButtonData<QHSPopupData>> Buttons { get; set; }
        [JsonProperty("theme")]
        public QHSPopupDataTheme Theme;
        [JsonProperty("id")]
        public string PopupId { get; set; }
        /// <summary>
        /// Defaults to true when the JSON has no "is_cancelable" key.
        /// </summary>
        [JsonProperty("is_cancelable")]
        private bool mIsCancelable = true;
        [JsonProperty("type_id")]
        public string TypeId { get; set; }

        public QHSButtonData<QHSPopupData> MainButtonData
        {
            get
            {
                // Index 0 is the main button; an empty list gives null.
                return this.Buttons.Count > 0 ? this.Buttons[0] : null;
            }
            set
            {
                // Appends rather than replaces, and null is ignored. Set Optional then Main, and
                // Main's getter returns the optional button at index 0.
                if (value != null)
                    this.Buttons.Add(value);
            }
        }

        public QHSButtonData<QHSPopupData> OptionalButtonData
        {
            get
            {
                return this.Buttons.Count > 1 ? this.Buttons[1] : null;
            }
            set
            {
                if (value != null)
                    this.Buttons.Add(value);
            }
        }

        public QHSPopupData()
        {
            // Buttons and Theme start non-null, so the button getters and Theme readers work
            // before any JSON is applied.
            this.Buttons = new List<QHSButtonData<QHSPopupData>>(2);
            this.Theme = new QHSPopupDataTheme();
        }

        public UnityEvent<QHSPopupData, bool> OnCloseAction { get; set; }
        public bool IsDismissed { get; set; }
        public bool IsCancelable { get { return this.mIsCancelable; } set { this.mIsCancelable = value; } }

        /// <summary>
        /// Holds extra key/value data for the popup and has no JSON name.
        /// </summary>
        public Dictionary<string, object> Bundle { get; set; }
    }
}
