using System;
using System.IO;
using System.Threading;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A compression job run on a worker thread that the subclass starts. The owning service calls
	/// Update every frame: the first call starts the job and reports its size, later calls report
	/// progress, then the error or the completion to the manager.
	/// </summary>
	internal abstract class SGCompressionRequest : ISGCompressionRequest
	{
		bool m_started;
		bool m_cancelled;

		protected SGCompressionRequest (ISGCompressionRequestManager parent,
		                                Stream src,
		                                Stream dst,
		                                ISGCompressionStartedDelegate onStart,
		                                ISGCompressionProgressDelegate onProgress,
		                                ISGCompressionCompleteDelegate onComplete,
		                                ISGCompressionErrorDelegate onError,
		                                ThreadPriority priority) {
			Parent = parent;
			Source = src;
			Destination = dst;
			OnStart = onStart;
			OnProgress = onProgress;
			OnComplete = onComplete;
			OnError = onError;
			Priority = priority;
		}

		protected ISGCompressionRequestManager Parent { get; private set; }
		protected ThreadPriority Priority { get; private set; }
		protected Thread Thread { get; set; }
		protected float Progress { get; set; }

		public Stream Source { get; private set; }
		public Stream Destination { get; private set; }
		public Exception Exception { get; protected set; }
		public bool Paused { get; set; }
		public ISGCompressionStartedDelegate OnStart { get; private set; }
		public ISGCompressionProgressDelegate OnProgress { get; private set; }
		public ISGCompressionCompleteDelegate OnComplete { get; private set; }
		public ISGCompressionErrorDelegate OnError { get; private set; }

		/// <summary>
		/// Starts the worker thread and returns the size of the job.
		/// </summary>
		protected abstract long StartRequest ();

		public void Update () {
			if (Paused || m_cancelled) {
				return;
			}
			if (!m_started) {
				m_started = true;
				long size = StartRequest();
				if (OnStart != null) {
					OnStart(Source, Destination, size);
				}
				if (Thread == null && Exception == null) {
					Exception = new SGException("The compressed data has no valid header.");
				}
			}
			if (Exception != null) {
				if (OnError != null) {
					OnError(Source, Destination, Exception);
				}
				Parent.Cancel(Source);
				return;
			}
			if (OnProgress != null) {
				OnProgress(Source, Destination, Progress);
			}
			if (!Thread.IsAlive) {
				Parent.OnComplete(this);
			}
		}

		public void Close () {
			Source.Close();
			Destination.Close();
		}

		public void Cancel () {
			m_cancelled = true;
			Close();
		}
	}
}
