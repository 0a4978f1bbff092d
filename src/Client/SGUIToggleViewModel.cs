/*
 * Adds the toggled and interactable states to the view model. Both are virtual so that subclasses
 * can mirror changes into other models.
 */
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUIToggleViewModel<T> : SGUIViewModel<T> where T : SGUIToggleViewModel<T>
    {
        private bool m_toggled;

        private bool m_interactable;

        [JsonProperty("toggled")]
        public virtual bool Toggled
        {
            get { return m_toggled; }
            set
            {
                // Only a real change marks the model updated.
                if (value != Toggled)
                {
                    m_toggled = value;
                    Updated();
                }
            }
        }

        [JsonProperty("interactable")]
        public virtual bool Interactable
        {
            get { return m_interactable; }
            set
            {
                if (value != Interactable)
                {
                    m_interactable = value;
                    Updated();
                }
            }
        }

        /// <summary>
        /// Goes through the Toggled setter, so overrides such as the button toggle's mirroring also
        /// run.
        /// </summary>
        internal void Toggle()
        {
            Toggled = !Toggled;
        }
    }

    /// <summary>
    /// Closes the generic type over itself so that it can be used directly.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUIToggleViewModel : SGUIToggleViewModel<SGUIToggleViewModel>
    {
    }
}
