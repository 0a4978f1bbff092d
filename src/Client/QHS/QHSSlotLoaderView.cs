/*
 * View for the slot loader whose model setter hands one shared progress sub-model to every
 * progress bar in the array. One Progress value then drives all of the bars at once.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSSlotLoaderView : SGUIView<QHSSlotLoaderViewModel>
    {
        [SerializeField]
        private SGUIProgressView[] m_progress;

        #region Properties

        internal SGUIProgressView[] Progress
        {
            get
            {
                return m_progress;
            }
        }

        public override QHSSlotLoaderViewModel Model
        {
            set
            {
                base.Model = value;
                // Every bar gets the same ProgressModel instance, so there is no per-bar value. An
                // empty array just leaves no bar bound.
                foreach (var progress in Progress)
                {
                    progress.Model = value.ProgressModel;
                }
            }
        }
        #endregion
    }
}
