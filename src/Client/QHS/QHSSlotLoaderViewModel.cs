/*
 * View model for the slot loader exposing a float Progress that reads and writes the nested
 * progress view model.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Opt-in serialization maps only members marked JsonProperty, so ProgressModel is mapped to
    /// "progress" but the float Progress wrapper is not.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSSlotLoaderViewModel : SGUIViewModel<QHSSlotLoaderViewModel>
    {
        
        #region Properties
        [JsonProperty("progress")]
        internal SGUIProgressViewModel ProgressModel { get; private set; }

        /// <summary>
        /// Forwards straight to ProgressModel, so it throws if "progress" was not deserialized.
        /// </summary>
        public float Progress
        {
            get
            {
                return ProgressModel.Progress;
            }
            set
            {
                ProgressModel.Progress = value;
            }
        }

        #endregion

    }
}
