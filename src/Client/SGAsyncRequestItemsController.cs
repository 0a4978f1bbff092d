/*
 * Runs a list of SGAsyncRequestItem entries through the ProcessRequests coroutine and reports
 * batch-level start, progress, error and completion through Unity events. Awake copies the
 * inspector list into AllRequests, which AddRequest and the other list methods then edit. Trigger,
 * Start when TrigerOnStart is set, and RetryFromLastSuccessfulItem launch processing only while
 * Processing is false. ReTrigger first stops the stored coroutine and clears Processing, progress
 * and error. Destroying the component cancels and resets CurrentRequest.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace RENNOTIA.Client
{
	public partial class SGAsyncRequestItemsController : SGClientMonoBehaviour<ISGClient>
	{
		[SerializeField]protected bool TrigerOnStart;
		[SerializeField]public bool DestroyOnComplete;
		[SerializeField]public List<SGAsyncRequestItem> RequestItems;
		[SerializeField]public UnityEvent ResetExceptionControllerEvent;
		[SerializeField]public UnityEvent OnStarted;
		[SerializeField]public ProgressEvent OnProgress;
		[SerializeField]public ErrorEvent OnError;
		[SerializeField]public UnityEvent OnComplete;
		protected List<SGAsyncRequestItem> AllRequests = new List<SGAsyncRequestItem>();

		public bool IsDone { get; protected set; }
		public bool Processing { get; protected set; }
		protected bool RetryingFromLastSuccessfulItem;

		#region Properties
		public virtual float Progress
		{
			get{ return m_progress; }
			protected set{
				// OnProgress fires only on an actual change, so repeated equal values raise it
				// once.
				if(value!=Progress)
				{
					m_progress=value;
					OnProgress.Invoke(value);
				}
			}
		}
		
		public virtual Exception Exception
		{
			get{ return m_exception; }
			protected set{ 
				// Compared by reference; assigning null clears the stored error without invoking
				// OnError.
				if(!(value == Exception))	
				{
					m_exception=value;
					if(value !=null) OnError.Invoke(value);
				}
			}
		}
		protected ISGAsyncRequest CurrentRequest {get;set;}
		
		#endregion 
		#region Variables
		float m_progress;
		Exception m_exception;
		[SerializeField]protected bool KeepDeviceAwake = true;
		Coroutine m_processRoutine;
		
		#endregion
		#region Lifecycle
		
		protected override void Awake()
		{
			base.Awake();
			AllRequests.AddRange(RequestItems.ToArray());
		}
		
		protected virtual void Start(){
			if(TrigerOnStart && !Processing)
			{
				m_processRoutine = StartCoroutine(ProcessRequests());
			}
		}

		public void ReTrigger()
		{
			// Stopping the stored routine keeps two processing coroutines from running together
			// once Processing is forced false.
			if(m_processRoutine != null) StopCoroutine(m_processRoutine);
			Processing=false;
			Progress=0f;
			Exception=null;
			Trigger();
		}
		
		public virtual void Trigger()
		{
			if(!Processing)
			{
				m_processRoutine = StartCoroutine(ProcessRequests());
			}
		}
		
		public void RetryFromLastSuccessfulItem() {
			RetryingFromLastSuccessfulItem = true;
			Trigger();
		}
		
		public void AddRequest(SGAsyncRequestItem item)
		{
			AllRequests.Add(item);
		}
		
		public void AddRequestRange(SGAsyncRequestItem[] requests)
		{
			AllRequests.AddRange(requests);
		}
		
		public void ClearAllRequests()
		{
			AllRequests.Clear();
		}
		
		public void DestroySelf()
		{
			Destroy(this.gameObject);
		}
		
		
		public virtual void HandleHandledException(Exception ex)
		{
			LogException(ex);
		}
		
		public virtual void HandleUnhandledException(Exception ex)
		{
			LogException(ex);
			this.Broadcast(ex);
		}
		
		#endregion
		
		#region Processing

		public virtual void DoDestroy(){
			Destroy(gameObject);
		}

		protected virtual void OnDestroy(){
			if(CurrentRequest != null){
				CurrentRequest.Cancel();
				CurrentRequest.Reset();
			}
		}
		
		/// <summary>
		/// Sums only RequestItems, not AllRequests, and skips entries whose Request is not an
		/// ISGAsyncRequest or is already done: weights 3 and 5 with the second done give 3.
		/// </summary>
		protected long CalcualteTotalWeight()
		{
			long result=0;
			foreach (SGAsyncRequestItem itemItem in RequestItems)
			{
				ISGAsyncRequest asyncRequest = itemItem.Request as ISGAsyncRequest;
				if (asyncRequest != null && !asyncRequest.IsDone)
				{
					result += itemItem.Weight;
				}
			}
			return result;
		}
		#endregion
		
	}
}
