/*
 * Combines a button model and text models. The public properties forward to the child models that
 * CreateChildren built from the internal properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUITextButtonViewModel : SGUIViewModel<SGUITextButtonViewModel>
    {
        [JsonProperty("button")]
        internal SGUIButtonViewModel ButtonModel { get; set; }

        [JsonProperty("text")]
        internal SGUITextViewModel TextModel { get; set; }

        /// <summary>
        /// This list is created empty by CreateChildren. Items added to it later are not children,
        /// so flushes and Disabled, Visible or Paused changes do not reach them.
        /// </summary>
        [JsonProperty("texts")]
        internal List<SGUITextViewModel> TextModels { get; set; }

        public bool Interactable
        {
            // The value lives on the button model, so a change marks that child as updated, not
            // this model.
            get { return ButtonModel.Interactable; }
            set { ButtonModel.Interactable = value; }
        }

        public string Text
        {
            get { return TextModel.Text; }
            set { TextModel.Text = value; }
        }

        public bool DisableTyping
        {
            get { return TextModel.DisableTyping; }
            set { TextModel.DisableTyping = value; }
        }
    }
}
