using System;
using System.Collections;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public partial class SGAsyncRequestItemsController
	{
		/// <summary>
		/// Runs the items in order. Each request is started by broadcasting it to the service that
		/// handles its type, and is waited for until it is done or cancelled. Progress is the done
		/// weight over the total weight. An error stops the run as an unhandled exception, and
		/// RetryFromLastSuccessfulItem then starts again after the items that succeeded; otherwise
		/// finished requests are reset and run again.
		/// </summary>
		protected virtual IEnumerator ProcessRequests()
		{
			Processing = true;
			IsDone = false;
			Exception = null;
			ResetExceptionControllerEvent.Invoke();
			OnStarted.Invoke();
			if (KeepDeviceAwake && Client != null)
			{
				Client.SuspendDeviceSleepTimer = true;
			}

			foreach (SGAsyncRequestItem item in AllRequests)
			{
				ISGAsyncRequest request = item.AsyncRequest;
				if (request != null && request.IsDone && !(RetryingFromLastSuccessfulItem && request.Exception == null))
				{
					request.Reset();
				}
			}

			double totalWeight = Math.Max(1L, CalcualteTotalWeight());
			double doneWeight = 0d;

			foreach (SGAsyncRequestItem item in AllRequests.ToArray())
			{
				ISGAsyncRequest request = item.AsyncRequest;
				if (request == null || request.IsDone)
				{
					continue;
				}

				CurrentRequest = request;
				double weight = item.Weight;
				UnityAction<float> onProgress = progress =>
				{
					if (item.OnItemProgress != null) item.OnItemProgress.Invoke(progress);
					Progress = (float)((doneWeight + weight * progress) / totalWeight);
				};

				request.OnProgress.AddListener(onProgress);
				if (item.OnItemStarted != null) item.OnItemStarted.Invoke();
				Broadcast(item.Request);

				while (!request.IsDone && !request.HasBeenCancelled)
				{
					yield return null;
				}
				request.OnProgress.RemoveListener(onProgress);

				if (request.HasBeenCancelled || request.Exception != null)
				{
					if (request.Exception != null)
					{
						if (item.OnItemError != null) item.OnItemError.Invoke(request.Exception);
						Exception = request.Exception;
						HandleUnhandledException(request.Exception);
					}
					EndProcessing();
					yield break;
				}

				doneWeight += weight;
				Progress = (float)(doneWeight / totalWeight);
				if (item.OnItemComplete != null) item.OnItemComplete.Invoke();
			}

			CurrentRequest = null;
			EndProcessing();
			OnComplete.Invoke();
			IsDone = true;

			if (DestroyOnComplete)
			{
				DoDestroy();
			}
		}

		void EndProcessing()
		{
			Processing = false;
			RetryingFromLastSuccessfulItem = false;
			if (KeepDeviceAwake && Client != null)
			{
				Client.SuspendDeviceSleepTimer = false;
			}
		}
	}
}
