/*
 * Describes one entry in a batch of asynchronous requests: a Unity object, serialized start,
 * progress, completion and error events, and an integer weight. When the object implements
 * ISGAsyncRequest, AsyncRequest exposes it and its WeightScale scales Weight. Otherwise
 * AsyncRequest is null and the scale is 1.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	[Serializable]
	public class ProgressEvent : UnityEvent<float>{}
	
	[Serializable]
	public class ErrorEvent : UnityEvent<Exception>{}
	
	[Serializable]
	public class SGAsyncRequestItem
	{
		[SerializeField]UnityEvent m_OnItemStarted;
		[SerializeField]ProgressEvent m_OnItemProgress;
		[SerializeField]UnityEvent m_OnItemComplete;
		[SerializeField]ErrorEvent m_OnItemError;
		[SerializeField]int m_weight;
		public UnityEngine.Object Request;

		public SGAsyncRequestItem(UnityEngine.Object request)
		{
			Request=request;
		}

		public UnityEvent OnItemStarted {
			get {
				return m_OnItemStarted;
			}
			private set {
				m_OnItemStarted = value;
			}
		}

		public ProgressEvent OnItemProgress {
			get {
				return m_OnItemProgress;
			}
			private set {
				m_OnItemProgress = value;
			}
		}

		public UnityEvent OnItemComplete {
			get {
				return m_OnItemComplete;
			}
			private set {
				m_OnItemComplete = value;
			}
		}

		public ErrorEvent OnItemError {
			get {
				return m_OnItemError;
			}
			private set {
				m_OnItemError = value;
			}
		}
		
		/// <summary>
		/// The scale is applied on write and again on read, so with WeightScale 2, setting 10
		/// stores 20 and reads back 40.
		/// </summary>
		public int Weight{ 
			get{ 
				return Mathf.RoundToInt(m_weight*(AsyncRequest==null?1:AsyncRequest.WeightScale)); 
			} 
			set{ 
				m_weight=Mathf.RoundToInt(value*(AsyncRequest==null?1:AsyncRequest.WeightScale)); 
			}
		}

		public ISGAsyncRequest AsyncRequest{ get { return Request as ISGAsyncRequest; } }
	}
}
