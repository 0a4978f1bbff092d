/*
 * Describes a batch of asset items to load and tracks that load's state through four Unity events.
 * Each constructor creates the events and adds listeners that copy progress into Progress, store a
 * failure in Exception, and set Complete on success or failure. Callers can then poll Complete, as
 * the audio service does, and afterwards check Exception. The string constructor adds one item and
 * hands the request to Broadcast immediately. The parameterless constructor leaves items and
 * broadcasting to the caller. The coroutine Broadcast overload instead replaces the events with
 * the caller's and waits on them.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
	public class QHSAssetLoadRequest : SGClientObject<IQHSClient>, ISGAssetServiceLoadRequest, ISGAsyncRequest
	{
		public QHSAssetLoadRequest(bool asyncronous = false)
		{
			Asyncronous = asyncronous;
			
			OnStarted = new UnityEvent();
			OnProgress = new ProgressEvent();
			OnException = new ExceptionEvent();
			OnComplete = new UnityEvent();

			ItemRequests = new List<ISGAssetServiceLoadRequestItem>();
			Weight = 100;
			Progress = 0;

			// A failure also sets Complete, so code polling Complete stops waiting on errors and
			// has to check Exception to tell a failure from success.
			UnityAction<Exception> error = (Exception ex) => {
				Exception = ex;
				Complete = true;
			};
			OnException.AddListener(error);

			UnityAction<float> progressChanged = (float progress) => {
				Progress = progress;
			};
			OnProgress.AddListener(progressChanged);

			UnityAction complete = () => {
				Complete = true;
			};
			OnComplete.AddListener(complete);
		}



		public QHSAssetLoadRequest(string asset, bool load = true, bool autorelease = true, bool asyncronous = false)
		{
			Asyncronous = asyncronous;
			
			OnStarted = new UnityEvent();
			OnProgress = new ProgressEvent();
			OnException = new ExceptionEvent();
			OnComplete = new UnityEvent();

			ItemRequests = new List<ISGAssetServiceLoadRequestItem>();
			AddItem(asset, load, autorelease);
			Weight = 100;
			Progress = 0;

			UnityAction<Exception> error = (Exception ex) => {
				Exception = ex;
				Complete = true;
			};
			OnException.AddListener(error);

			UnityAction<float> progressChanged = (float progress) => {
				Progress = progress;
			};
			OnProgress.AddListener(progressChanged);

			UnityAction complete = () => {
				Complete = true;
			};
			OnComplete.AddListener(complete);

			// Broadcast runs from the constructor, after the item and all listeners are in place,
			// so nothing needs to be added before the load is handed off.
			Broadcast(this);
		}

		protected List<ISGAssetServiceLoadRequestItem> ItemRequests
		{
			get;
			private set
				;
		}
		
		public float Progress
		{
			get;
			private set;
		}

		public Exception Exception
		{
			get;
			private set;
		}

		public bool Complete
		{
			get;
			private set;
		}

		/// <summary>
		/// Exposes Complete as the IsDone flag of the async request interface.
		/// </summary>
		bool ISGAsyncRequest.IsDone { get { return Complete; } }



		public ISGAssetServiceLoadRequestItem AddItem(string asset, bool load = true, bool autorelease = true, int instantiateCount = 0)
		{
			// The autorelease argument becomes the item's Unload flag, and instantiateCount
			// defaults to 0.
			ISGAssetServiceLoadRequestItem request = new Item(asset, load, instantiateCount, autorelease);
			ItemRequests.Add(request);
			return request;
		}

		public float WeightScale
		{
			get { return 1f; }
		}

		public bool Asyncronous
		{
			get;
			set;
		}


		public void Add(ISGAssetServiceLoadRequestItem item)
		{
			ItemRequests.Add(item);
		}

		public void AddRange(ISGAssetServiceLoadRequestItem[] items)
		{
			ItemRequests.AddRange(items);
		}

		public IEnumerable<ISGAssetServiceLoadRequestItem> Items
		{
			// Yields lazily from the live list, so adding items while enumerating throws
			// InvalidOperationException.
			get
			{
				foreach(ISGAssetServiceLoadRequestItem item in ItemRequests) { yield return item; }
				yield break;
			}
		}
		


		public bool HasBeenCancelled
		{
			get;
			protected set;
		}

		public int Weight
		{
			get;
			set;
		}


		public UnityEvent OnStarted
		{
			get;
			private set
				;
		}

		public UnityEvent<float> OnProgress
		{
			get; private set;
		}
		
		public UnityEvent OnComplete
		{
			get;
			private set
				;
		}
		
		public UnityEvent<Exception> OnException
		{
			get;
			private set
				;
		}




		public IEnumerator Broadcast(UnityEvent onStarted, UnityEvent<float> onProgress, UnityEvent onComplete, UnityEvent<Exception> onError)
		{
			Exception exception = null;
			bool done = false;

			UnityAction complete = () => {
				done = true;
			};
			UnityAction<Exception> error = (Exception e) => {
				exception = e;
			};
			onComplete.AddListener(complete);
			onError.AddListener(error);

			// After these lines the constructor's listeners are no longer on the active events, so
			// Progress, Complete and Exception are not updated by them. Completion is tracked by
			// the local listeners instead.
			OnStarted = onStarted;
			OnProgress = onProgress;
			OnComplete = onComplete;
			OnException = onError;
			Broadcast(this);

			// The loop also ends when an error arrives. An error callback that passes a null
			// exception does not end it.
			while(!done && exception == null) { yield return null; }
			// Removing the local listeners keeps them from piling up on events that the caller may
			// reuse.
			onComplete.RemoveListener(complete);
			onError.RemoveListener(error);
		}



		/// <summary>
		/// Cancel only sets flags. It raises no event and leaves Complete unchanged.
		/// </summary>
		public virtual void Cancel()
		{
			HasBeenCancelled = true;
			Progress = 0;
		}

		public void Reset()
		{
			HasBeenCancelled = false;
			Progress = 0;
		}



		protected class Item : ISGAssetServiceLoadRequestItem
		{
			public Item(string assetName, bool load, int instantiateCount, bool unload)
			{
				AssetName = assetName;
				Load = load;
				InstantiateCount = instantiateCount;
				Unload = unload;

				OnInstantiated = new OnInstantiatedEvent();
				// Only the latest instantiated object is kept and the index is ignored, so with
				// several instances Instance holds the last one.
				UnityAction<GameObject, int> instantiatedAction = (GameObject obj, int index) => {
					Instance = obj;
				};
				OnInstantiated.AddListener(instantiatedAction);
			}



			public string AssetName
			{
				get;
				private set;
			}

			public bool Load
			{
				get;
				private set;
			}

			public int InstantiateCount
			{
				get;
				private set;
			}

			public bool Unload
			{
				get;
				private set;
			}



			public	UnityEvent<GameObject, int> OnInstantiated { get; private set; }
			private class OnInstantiatedEvent : UnityEvent<GameObject, int> { }

			public GameObject Instance
			{
				get;
				private set;
			}
		}

		private class ProgressEvent : UnityEvent<float> { }
		private class ExceptionEvent : UnityEvent<Exception> { }
	}
}
