/*
 * View model for the client loader whose Progress value reads and writes the nested progress view
 * model filled from the "progress" JSON field.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSClientLoaderViewModel : SGUIViewModel<QHSClientLoaderViewModel>
    {
        #region Properties
        [JsonProperty("progress")]
        internal SGUIProgressViewModel ProgressModel { get; private set; }

        /// <summary>
        /// Forwards straight to ProgressModel, so it throws if the JSON held no "progress" object.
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
