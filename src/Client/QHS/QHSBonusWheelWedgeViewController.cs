/*
 * Controls one wheel wedge's visual state. Setting CurrentState to a new value starts a coroutine
 * that moves the view to the state named after the enum value.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    [RequireComponent(
        typeof(QHSBonusWheelWedgeView)
    )]
    public class QHSBonusWheelWedgeViewController
        : QHSViewController<
            QHSBonusWheelWedgeViewModel,
            QHSBonusWheelWedgeView
        >
    {
        public enum State
        {
            Idle,
            Win,
        }

        /// <summary>
        /// Public and serialized; it starts at Idle, the enum's first value, unless set in the
        /// inspector.
        /// </summary>
        public QHSBonusWheelWedgeViewController.State m_currentState;

        #region Properties

        public QHSBonusWheelWedgeViewController.State CurrentState
        {
            get
            {
                return m_currentState;
            }
            set
            {
                // Setting the same state again is ignored, so the transition is not replayed. For
                // example, setting Win twice starts only one coroutine.
                if (value != CurrentState)
                {
                    m_currentState = value;
                    // Not awaited: the setter returns at once while the transition runs on this
                    // component.
                    StartCoroutine(GotoState(value));
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Sends the enum name, "Idle" or "Win", to the base string-based state change.
        /// </summary>
        protected virtual IEnumerator GotoState(QHSBonusWheelWedgeViewController.State state)
        {
            yield return StartCoroutine(GotoState(state.ToString()));
        }
        #endregion

    }
}
