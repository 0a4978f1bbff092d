/*
 * Gives every UI view model its state, disabled, visible and paused flags. Disabled, Visible and
 * Paused are pushed down to all child models. State, Visible and Paused mark the model updated.
 * Disabled instead fires OnDisabledToggled, so it does not set the update flag.
 */
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUIViewModel<T> : SGModel<T>, ISGModel where T : SGUIViewModel<T>
    {
        private string m_state;
        private bool m_disabled;
        private bool m_visible;
        private bool m_paused;

        public SGUIViewModel() : base()
        {
            // Models start visible. The base constructor has already built the children, which set
            // the same default in their own constructors.
            m_visible = true;

            OnDisabledToggled = new UnityEvent();
        }

        /// <summary>
        /// With Order set to int.MinValue, the state is written before the other properties.
        /// </summary>
        [JsonProperty("state", Order = int.MinValue)]
        public string State
        {
            get { return m_state; }
            set
            {
                if (value != State)
                {
                    m_state = value;
                    Updated();
                }
            }
        }

        [JsonProperty("disabled")]
        public override bool Disabled
        {
            get { return m_disabled; }
            set
            {
                if (value != Disabled)
                {
                    m_disabled = value;
                    // No Updated call here, so a change only in Disabled triggers no
                    // OnModelUpdated for this model.
                    OnDisabledToggled.Invoke();

                    foreach (var model in SubModels)
                    {
                        // Each child's own setter skips the change if it already has the value,
                        // and then it does not recurse into its own children.
                        model.Disabled = value;
                    }
                }
            }
        }

        [JsonProperty("visible")]
        public override bool Visible
        {
            get { return m_visible; }
            set
            {
                if (value != Visible)
                {
                    m_visible = value;
                    Updated();

                    // For example, setting Visible to false on a parent with two visible children
                    // hides both, and each child marks itself updated.
                    foreach (var model in SubModels)
                    {
                        model.Visible = value;
                    }
                }
            }
        }

        [JsonProperty("paused")]
        public override bool Paused
        {
            get { return m_paused; }
            set
            {
                if (value != Paused)
                {
                    m_paused = value;
                    Updated();

                    foreach (var model in SubModels)
                    {
                        model.Paused = value;
                    }
                }
            }
        }

        public override UnityEvent OnDisabledToggled { get; protected set; }
    }

    /// <summary>
    /// Closes the generic type over itself for views that need no extra fields.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUIViewModel : SGUIViewModel<SGUIViewModel>
    {
    }
}
