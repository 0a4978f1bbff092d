/*
 * Drives the wheel spin animation's landing position. Setting Stop writes the integer "stop"
 * parameter on the cached Animator, which the bonus wheel controller sets when the spin animation
 * starts.
 */
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    [RequireComponent(typeof(SGUIView))]
    [RequireComponent(typeof(Animator))]
    public class QHSWheelStopViewController : QHSViewController<SGUIViewModel, SGUIView>
    {
        #region Properties
        /// <summary>
        /// Cached in Awake; it is null before that, so setting Stop earlier would throw.
        /// </summary>
        private Animator Animator { get; set; }

        private int m_stop;
        public int Stop
        {
            get
            {
                return m_stop;
            }
            set
            {
                m_stop = value;
                // The animator controller must define an integer parameter named "stop" for this
                // value to take effect.
                Animator.SetInteger("stop", m_stop);
            }
        }

        #endregion

        #region Unity API
        protected override void Awake()
        {
            base.Awake();
            Animator = GetComponent<Animator>();
        }
        #endregion
    }
}
