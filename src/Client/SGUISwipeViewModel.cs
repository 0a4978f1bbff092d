/*
 * Stores whether a swipe view can be interacted with. Only an actual change marks the model
 * updated.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUISwipeViewModel : SGUIViewModel<SGUISwipeViewModel>
    {
        private bool m_interactable;

        [JsonProperty("interactable")]
        public bool Interactable
        {
            get { return m_interactable; }
            set
            {
                // Setting the same value does nothing and raises no update.
                if (value != Interactable)
                {
                    m_interactable = value;
                    Updated();
                }
            }
        }
    }
}
