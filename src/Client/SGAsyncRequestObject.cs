/*
 * Declares serializable concrete event types and a plain-object counterpart of SGAsyncRequest
 * whose constructor, rather than OnEnable, sets up the same self-updating events, so requests
 * without a Unity asset can be queued in SGAsyncRequestController through AddRequest.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Non-generic [Serializable] subclasses let Unity serialize these events as fields, as the
	/// controller's SGProgressEvent and SGErrorEvent fields are.
	/// </summary>
	[Serializable]
	public class SGProgressEvent : UnityEvent<float> { }
    [Serializable]
    public class SGErrorEvent : UnityEvent<Exception> { }
    [Serializable]
    public class SGIntEvent : UnityEvent<int> { }
    
    public abstract class SGAsyncRequestObject : SGClientObject<ISGClient>, ISGAsyncRequest
    {
        /// <summary>
        /// Defaults the weight to 0, which the controller counts as 1 when summing and running
        /// requests.
        /// </summary>
        protected SGAsyncRequestObject()
            : this(0)
        {

        }
        protected SGAsyncRequestObject(int weight)
        {
            this.Weight = weight;
            this.WeightScale = 1f;
            this.Progress = 0f;
            this.Exception = null;
            this.IsDone = false;
            this.HasBeenCancelled = false;

            this.OnStarted = new UnityEvent();
            this.OnProgress = new ProgressEvent();
            this.OnComplete = new UnityEvent();
            this.OnException = new ErrorEvent();

            //Reset the async flags.
            this.OnStarted.AddListener(delegate()
            {
                // Unlike SGAsyncRequest, starting resets Progress to 0 but leaves HasBeenCancelled
                // set.
                this.Progress = 0f;
                this.IsDone = false;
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
                delegate(Exception ex)
                {
                    //Cache the exception for the Async Request Controller.
                    this.Exception = ex;
                    this.IsDone = true;
                }
            );

            this.OnComplete.AddListener(delegate()
            {
                this.Progress = 1f;
                this.IsDone = true;
            });
        }

        public virtual float Progress { get; protected set; }
        public virtual Exception Exception { get; protected set; }
        public virtual bool IsDone { get; protected set; }
        public virtual bool HasBeenCancelled { get; protected set; }

        public virtual int Weight { get; set; }
        /// <summary>
        /// Settable here, unlike SGAsyncRequest; the controller multiplies Weight by it for this
        /// request's share, e.g. Weight 2 and WeightScale 0.5 advance progress by 1 out of the
        /// unscaled total.
        /// </summary>
        public virtual float WeightScale { get; set; }

        public UnityEvent OnStarted { get; private set; }
        public UnityEvent<float> OnProgress { get; private set; }
        public UnityEvent OnComplete { get; private set; }
        public UnityEvent<Exception> OnException { get; private set; }

        public virtual void Reset()
        {
            this.Progress = 0f;
            this.Exception = null;
            this.IsDone = false;
            this.HasBeenCancelled = false;
        }

        /// <summary>
        /// Leaves listeners and Progress untouched; only the flags change, so a cancelled request
        /// is not done.
        /// </summary>
        public virtual void Cancel()
        {
            this.HasBeenCancelled = true;
            this.IsDone = false;
        }
    }
}
