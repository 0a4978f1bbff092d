using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Linq;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Add this to a GameObject to queue a bunch of requests and process them in order until all requests are complete (or error).
    /// Just observe the events on this object for aggregate queue completion.
    /// </summary>
    public class SGAsyncRequestController : SGClientMonoBehaviour<ISGClient>
    {
        [SerializeField] protected bool TrigerOnStart = false;
        [SerializeField]
        protected bool KeepDeviceAwake = true;
        [SerializeField]
        protected bool DestroyOnComplete = false;
        [SerializeField]
        protected List<UnityEngine.Object> Requests;
        protected List<object> AllRequests = new List<object>();
        /// <summary>
        /// Entries that are not ISGAsyncRequest are skipped here and during processing.
        /// </summary>
        protected IEnumerable<ISGAsyncRequest> AsyncRequests
        {
            get
            {
                foreach (object request in this.AllRequests)
                {
                    if (request is ISGAsyncRequest)
                    {
                        yield return request as ISGAsyncRequest;
                    }
                }
            }
        }

        //Async events
        [SerializeField]
        protected UnityEvent OnStarted;
        [SerializeField]
        protected SGProgressEvent OnProgress;
        [SerializeField]
        protected SGErrorEvent OnError;
        [SerializeField]
        protected UnityEvent OnComplete;

        //Individual async events that only fire when our queue isnt done.
        [SerializeField]
        protected UnityEvent OnItemStarted;
        [SerializeField]
        protected SGProgressEvent OnItemProgress;
        [SerializeField]
        protected UnityEvent OnItemComplete;

        protected ISGAsyncRequest currentRequest;

        public bool IsDone { get; protected set; }
        public bool Processing { get; protected set; }
        /// <summary>
        /// Fires OnProgress only when the value changes, so repeated reports of the same value are
        /// not sent again.
        /// </summary>
        public float Progress { get { return m_progress; } protected set { if(value != Progress) { m_progress = value; OnProgress.Invoke(value); } } }
        /// <summary>
        /// Clearing the exception with null sets it without firing OnError.
        /// </summary>
        public Exception Exception { get { return m_exception; } protected set { if(value != Exception) { m_exception = value; if(value != null) OnError.Invoke(value); } } }

        private float m_progress;
        private Exception m_exception;

        #region Unity Events

        protected override void Awake()
        {
            base.Awake();

            //Use the location in the requests list to set the orders of execution and the new AllRequests collection.
            this.AllRequests.AddRange(this.Requests.ToArray());
        }
        protected virtual void Start()
        {
            if (TrigerOnStart && !this.Processing)
            {
                StartCoroutine(ProcessRequests());
            }
        }

        #endregion

        #region Public API
        public void Trigger()
        {
            if(!this.Processing)
            {
                StartCoroutine(ProcessRequests());
            }
        }

        public void AddRequest(ISGAsyncRequest request)
        {
            this.AllRequests.Add(request);
        }

        public void AddRequestRange(ISGAsyncRequest[] requests)
        {
            this.AllRequests.AddRange(requests);
        }

        #endregion

        /// <summary>
        /// Logs an exception that a request has handled.
        /// </summary>
        public virtual void HandleHandledException(Exception ex)
        {
            LogException(ex);
        }

        public virtual void HandleUnhandledException(Exception ex)
        {
            LogException(ex);
            Broadcast(ex);
        }


        protected virtual IEnumerator ProcessRequests()
        {

            this.OnStarted.Invoke();

            this.Processing = true;
            this.IsDone = false;

            // The total applies the minimum of 1 but not WeightScale, so with scaled weights the
            // overall progress can pass 1.
            double totalWeight = (double)this.CalcualteTotalWeight();
            double currentWeight = 0d;
            double localProgress = 0d;
            bool itemCompleted = false;

            /***********************Handle Progress of current IEnumerator***********************/

            /*****Handle Starting*******/
            UnityAction requestStart = delegate()
            {
                this.OnItemStarted.Invoke();
            };

            /*****Handle Progress*******/
            UnityAction<float> requestProgress = (float progress) =>
            {
                if (currentRequest != null && currentRequest.HasBeenCancelled == false)
                {
                    this.OnItemProgress.Invoke(progress);
                    // Example: weights 2 and 3 (total 5), with the second at 0.5, gives (2 +
                    // 3*0.5) / 5 = 0.7.
                    this.Progress = (float)((currentWeight + localProgress * progress) / totalWeight);
                }
            };

            /*****Handle Errors*******/
            UnityAction<Exception> requestError = delegate(Exception e)
            {
                this.Exception = e;
            };

            /*****Handle Completions*******/
            UnityAction requestComplete = delegate()
            {
                // Accumulates the finished weight once per request, whether reached from the
                // request's own event or from the call below.
                if (itemCompleted)
                {
                    return;
                }
                itemCompleted = true;
                currentWeight += localProgress;

                this.OnItemProgress.Invoke(1f);
                this.Progress = (float)(currentWeight / totalWeight);
                this.OnItemComplete.Invoke();
            };

            /***********************Process all Requests***********************/

            foreach (object request in this.AllRequests)
            {
                if (request is ISGAsyncRequest)
                {
                    currentRequest = request as ISGAsyncRequest;
                    itemCompleted = false;
                    // Writes the minimum back into the request, which changes its Weight for later
                    // runs.
                    currentRequest.Weight = currentRequest.Weight <= 0 ? 1 : currentRequest.Weight;
                    localProgress = (double)currentRequest.Weight * (double) currentRequest.WeightScale;
                    //if the request is not done, hook events and wait until IsDone returns, then unhook
                    if (currentRequest.IsDone == false)
                    {
                        currentRequest.OnStarted.AddListener(requestStart);
                        currentRequest.OnProgress.AddListener(requestProgress);
                        currentRequest.OnException.AddListener(requestError);
                        currentRequest.OnComplete.AddListener(requestComplete);

                        //Wait for response.
                        Broadcast(currentRequest);
                        while (!currentRequest.IsDone && !currentRequest.HasBeenCancelled) { yield return null; }

                        currentRequest.OnStarted.RemoveListener(requestStart);
                        currentRequest.OnProgress.RemoveListener(requestProgress);
                        currentRequest.OnException.RemoveListener(requestError);
                        currentRequest.OnComplete.RemoveListener(requestComplete);

                        //If exception is still there, after IsDone has returned, a handled exception was thrown
                        if (Exception != null)
                        {
                            HandleHandledException(Exception);

                        }

                        //If the current request was cancelled, stop processing.
                        if (currentRequest.HasBeenCancelled)
                        {
                            // exit out of this method
                            Processing = false;
                            // Returns without OnComplete and leaves IsDone false.
                            yield break;
                        }

                        //If the current request finished, record its progress.
                        if (currentRequest.IsDone == true && !itemCompleted)
                        {
                            // Recomputed because a listener may have changed Weight or WeightScale
                            // during the run.
                            localProgress = (double)currentRequest.Weight * (double) currentRequest.WeightScale;
                            requestProgress.Invoke(1f);                         // update the progress
                            requestComplete.Invoke();                           // increment the weight
                        }
                    }
                    else //if the request is already done, count its weight
                    {                       
                        // A request that was already done counts at full weight without firing any
                        // item events.
                        currentWeight += localProgress; 
                    }
                }
            }

            /***********************Invoke Completion Events******************/

            this.OnComplete.Invoke();
            this.IsDone = true;
            this.Processing = false;

            if (DestroyOnComplete)
            {
                DoDestroy();
            }
        }

        protected virtual void DoDestroy()
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }

        /// <summary>
        /// Cancels only the current request; any later ones are never started because the coroutine
        /// dies with the object.
        /// </summary>
        protected virtual void OnDestroy()
        {
            //Cancel out the last request to stop any more initiate.
            if (this.currentRequest != null)
            {
                this.currentRequest.Cancel();
            }
        }

        protected long CalcualteTotalWeight()
        {
            long weight = 0;
            foreach (ISGAsyncRequest request in AsyncRequests)
            {
                weight += request.Weight <= 0 ? 1 : request.Weight;
            }
            return weight;
        }
    }
}
