/*
 * Holds the displayed text and a flag that turns typing off. Each setter marks the model updated
 * only when the value changes.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUITextViewModel : SGUIViewModel<SGUITextViewModel>
    {
        private string m_text;

        private bool m_disableTyping;

        [JsonProperty("text")]
        public string Text
        {
            get { return m_text; }
            set
            {
                // This compares string values, so assigning equal text does nothing.
                if (value != Text)
                {
                    m_text = value;
                    Updated();
                }
            }
        }

        [JsonProperty("disable_typing")]
        public bool DisableTyping
        {
            get { return m_disableTyping; }
            set
            {
                if (value != DisableTyping)
                {
                    m_disableTyping = value;
                    Updated();
                }
            }
        }
    }
}
