/*
 * Stores whether a button can be interacted with. Only an actual change marks the model updated.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUIButtonViewModel : SGUIViewModel<SGUIButtonViewModel>
    {
        private bool m_interactable;

        [JsonProperty( "interactable" )]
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
