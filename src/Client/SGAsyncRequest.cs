/*
 * Implements a ScriptableObject request whose state is driven by its own events: OnEnable creates
 * the four events with listeners that update Progress, IsDone and Exception, so code running a
 * request only invokes the events, and SGAsyncRequestController, which waits until IsDone or
 * HasBeenCancelled, reads the results.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Asynchronous request that tracks progress, completion, errors and cancellation through events.
    /// </summary>
	public class SGAsyncRequest : SGClientScriptableObject<ISGClient>, ISGAsyncRequest
	{
		/// <summary>
		/// Serialized backing field so Weight can be set per asset; the controller treats a value
		/// of 0 or less as 1.
		/// </summary>
		[SerializeField] int m_weight;

		#region ISGAsyncRequest implementation

		public virtual float Progress { get; protected set; }
		public virtual Exception Exception { get; protected set; }
		public virtual bool IsDone { get; protected set; }
        public virtual bool HasBeenCancelled { get; protected set; }

		public virtual int Weight { get { return m_weight; } set { m_weight = value; } }
		/// <summary>
		/// Fixed at 1, so the controller's share for this request equals its Weight.
		/// </summary>
		public virtual float WeightScale { get { return 1f; } }

		public UnityEngine.Events.UnityEvent OnStarted { get; private set; }
		public UnityEngine.Events.UnityEvent<float> OnProgress { get; private set; }
		public UnityEngine.Events.UnityEvent OnComplete { get; private set; }
		public UnityEngine.Events.UnityEvent<Exception> OnException { get; private set; }

		#endregion

        /// <summary>
        /// Note: These events should never be added/removed while the IEnumerator is running.
        /// </summary>
        protected virtual void OnEnable()
        {
            this.Progress = 0;
            this.Exception = null;
            this.IsDone = false;
            this.HasBeenCancelled = false;

            this.OnStarted = new UnityEngine.Events.UnityEvent();
            this.OnProgress = new ProgressEvent();
            this.OnComplete = new UnityEngine.Events.UnityEvent();
            this.OnException = new ErrorEvent();

            //Reset the async flags.
            this.OnStarted.AddListener(delegate()
            {
                // Progress is left as it was; only the done and cancelled flags are cleared.
                IsDone = false;
                HasBeenCancelled = false;
            });

            //Track progress for internal state management and broadcasting.
            this.OnProgress.AddListener
            (
                delegate(float progress)
                {
                    this.Progress = progress;
                }
            );

            this.OnException.AddListener
            (
                delegate (Exception ex)
                {
                    //Cache the exception for the Async Request Controller.
                    this.Exception = ex;
                    // A failure also counts as done, so the controller's wait loop ends and it
                    // then logs Exception as a handled exception.
                    IsDone = true;
                }
            );

            this.OnComplete.AddListener(delegate()
            {
                this.Progress = 1;
                IsDone = true;
            });
        }
        /// <summary>
        /// Clears state only; listeners added in OnEnable and by callers stay attached.
        /// </summary>
        public virtual void Reset()
        {
            this.Progress = 0;
            this.Exception = null;
            this.IsDone = false;
            this.HasBeenCancelled = false;
        }

        /// <summary>
        /// IsDone is cleared so the controller sees only the cancellation and stops processing the
        /// rest of its list.
        /// </summary>
        public virtual void Cancel()
        {
            this.HasBeenCancelled = true;
            this.IsDone = false;
        }
	}
}
