/*
 * Runs queued items through a coroutine handler, at most ParallelCount at a time, by stepping each
 * handler's enumerator by hand from one driving coroutine that callers start when Running is
 * false; when the list empties it clears Running and raises OnQueueEmptied.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public class SGAsyncActionQueue<T>
	{
		List<T> mQueue = new List<T>();
		public delegate IEnumerator ActionHandler(T request);
		ActionHandler mHandler;
		int mParallelCount = 1;

		public SGAsyncActionQueue(ActionHandler handler)
		{
			mHandler = handler;
			OnQueueEmptied = new UnityEvent();
		}

		public SGAsyncActionQueue(ActionHandler handler, int parallelCount) : this(handler)
		{
			this.ParallelCount = parallelCount;
			OnQueueEmptied = new UnityEvent();
		}

		/// <summary>
		/// Clamped so zero or negative values still run one item at a time.
		/// </summary>
		public int ParallelCount { get { return mParallelCount; } set{ mParallelCount = Mathf.Max(1,value); } }
		public bool Complete { get { return mQueue.Count == 0; } }
		public int Count { get { return mQueue.Count; } }
		public bool Running { get; private set; }
		public UnityEvent OnQueueEmptied { get; private set; }

		public void Push(T request)
		{
			if (!this.mQueue.Contains(request))
			{
				this.mQueue.Add(request);
			}
		}

		public T Pop()
		{
			T last = this.mQueue.Last<T>();
			this.mQueue.RemoveAt(this.mQueue.Count - 1);
			return last;
		}

		public void Remove(T request)
		{
			this.mQueue.Remove(request);
		}

		public IEnumerator Start()
		{
			int i = 0;
			int parallelStarts = 0;

			List<IEnumerator> coroutines = new List<IEnumerator>();

			Running = true;
			while (this.mQueue.Count > 0)
			{
				for (i = 0; i < coroutines.Count(); i++)
				{
					if (!coroutines[i].MoveNext())
					{
						coroutines.RemoveAt(i);
						// Active coroutines are started in list order from index 0, so they line
						// up with the front of mQueue and a finished coroutine at index i removes
						// item i too.
						this.mQueue.RemoveAt(i);
						i--;
					}
				}
				
				parallelStarts = Mathf.Min(this.mQueue.Count, ParallelCount);

				while (coroutines.Count() < parallelStarts)
				{
					// A new handler's first step runs on the next loop pass; e.g. with
					// ParallelCount 2 and items A, B, C, C is started at index 1 once A finishes
					// and both lists shift down.
					coroutines.Add(this.mHandler(this.mQueue[coroutines.Count()]));
				}

				yield return null;
			}
			Running = false;
			OnQueueEmptied.Invoke();
		}
	}
}
