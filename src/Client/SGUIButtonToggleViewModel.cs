/*
 * Holds the state of a two-button toggle. Changes to Toggled and Interactable are mirrored into
 * the two child button models, which CreateChildren builds from the internal properties.
 */
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    [JsonObject( MemberSerialization.OptIn )]
    public class SGUIButtonToggleViewModel : SGUIToggleViewModel<SGUIButtonToggleViewModel>
    {
        [JsonProperty("toggled")]
        public override bool Toggled
        {
            get { return base.Toggled; }
            set
            {
                // With Toggled true the untoggled button is disabled and the toggled button is
                // enabled, and the reverse when it is false. So exactly one of the two is enabled.
                base.Toggled = value;
                ToggledButtonModel.Disabled = !value;
                UntoggledButtonModel.Disabled = value;
            }
        }

        [JsonProperty("interactable")]
        public override bool Interactable
        {
            get { return base.Interactable; }
            set
            {
                // Both buttons follow the toggle's interactable state.
                base.Interactable = value;
                ToggledButtonModel.Interactable = value;
                UntoggledButtonModel.Interactable = value;
            }
        }

        /// <summary>
        /// The JSON key keeps its own spelling.
        /// </summary>
        [JsonProperty("toogle_on_click")]
        public virtual bool ToggleOnClick
        {
            get { return toogleOnClick; }
            set
            {
                if (value != ToggleOnClick)
                {
                    toogleOnClick = value;
                    Updated();
                }
            }
        }

        [JsonProperty("toogle_on_hold")]
        public virtual bool ToggleOnHold
        {
            get { return toogleOnHold; }
            set
            {
                if (value != ToggleOnHold)
                {
                    toogleOnHold = value;
                    Updated();
                }
            }
        }


        [JsonProperty("Untoggled")]
        internal SGUIButtonViewModel UntoggledButtonModel { get; set; }

        [JsonProperty("Toggled")]
        internal SGUIButtonViewModel ToggledButtonModel { get; set; }

		/// <summary>
		/// These initializers run before the base constructor, so both flags default to true.
		/// </summary>
		public bool toogleOnClick = true;
        public bool toogleOnHold = true;

        public SGUIButtonToggleViewModel() : base()
        {
            // ToggledButtonModel already exists because the base constructor created it. Disabling
            // it here matches the initial Toggled value, false.
            ToggledButtonModel.Disabled = true;
        }
    }
}
