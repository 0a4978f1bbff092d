using RENNOTIA.Client;

using System;
using System.Threading;
using System.IO;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    using System.Linq;
    using System.Collections.Generic;

    /// <summary>
    /// Base for thread-backed compression services. Every active request is tracked by its source
    /// stream and driven by this object's Update.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class SGBaseCompressionService : SGMonoBehaviourService, ISGCompressionService
	{
		/// <summary>
		/// Both priority bounds and the extension come from JSON configuration.
		/// </summary>
		[JsonProperty("minimumThreadPriority")]
		ThreadPriority m_minimumThreadPriority;
		[JsonProperty("maximumThreadPriority")]
		ThreadPriority m_maximumThreadPriority;
		[JsonProperty("fileExtension")]
		string mFileExtension;
		/// <summary>
		/// All requests.
		/// </summary>
		Dictionary<Stream, ISGCompressionRequest> m_requests = new Dictionary<Stream, ISGCompressionRequest>();

		protected ThreadPriority MinimumThreadPriority {
			get {
				return m_minimumThreadPriority;
			}
			private set {
				m_minimumThreadPriority = value;
			}
		}
		protected ThreadPriority MaximumThreadPriority {
			get {
				return m_maximumThreadPriority;
			}
			private set {
				m_maximumThreadPriority = value;
			}
		}

		protected Dictionary<Stream, ISGCompressionRequest> Requests {
			get {
				return m_requests;
			}
			set {
				m_requests = value;
			}
		}
		public string FileExtension {
			get {
				return mFileExtension;
			}
			private set {
				mFileExtension = value;
			}
		}

		#region ISGCompressionService implementation

		/// <summary>
		/// Compress the specified stream.
		/// </summary>
		/// <param name="src">Source to compress.</param>
		/// <param name="dst">Destination to ouput compression.</param>
		/// <param name="onStart">On start delegate. START ISGCompressionStartedDelegate</param>
		/// <param name="onProgress">On progress delegate. ISGCompressionProgressDelegate</param>
		/// <param name="onComplete">On complete delegate. ISGCompressionCompleteDelegate</param>
		/// <param name="onError">On error delegate. ISGCompressionErrorDelegate</param>
		/// <param name="priority">Priority.</param>
		public abstract void Compress(Stream src,
		                     Stream dst,
		                     ISGCompressionStartedDelegate onStart = null,
		                     ISGCompressionProgressDelegate onProgress = null,
		                     ISGCompressionCompleteDelegate onComplete = null,
		                     ISGCompressionErrorDelegate onError = null,
		                              ThreadPriority priority = ThreadPriority.Normal 
		                              );

		/// <summary>
		/// Decompress the specified src and dst.
		/// </summary>
		/// <param name="src">Source to decompress.</param>
		/// <param name="dst">Destination to ouput decompression.</param>
		/// <param name="onStart">On start delegate. START ISGCompressionStartedDelegate</param>
		/// <param name="onProgress">On progress delegate. ISGCompressionProgressDelegate</param>
		/// <param name="onComplete">On complete delegate. ISGCompressionCompleteDelegate</param>
		/// <param name="onError">On error delegate. ISGCompressionErrorDelegate</param>
		/// <param name="priority">Priority.</param>
		public abstract void Decompress(Stream src,
		                       Stream dst,
		                       ISGCompressionStartedDelegate onStart = null,
		                       ISGCompressionProgressDelegate onProgress = null,
		                       ISGCompressionCompleteDelegate onComplete = null,
		                       ISGCompressionErrorDelegate onError = null,
		                                ThreadPriority priority = ThreadPriority.Normal
		                              );

		/// <summary>
		/// True while the source has an entry. Entries are removed on completion or cancel.
		/// </summary>
		public bool IsProcessing(Stream src) {
			return Requests.ContainsKey(src);
		}

		public void Cancel(Stream src) {
			if (Requests.ContainsKey(src)) {
				// The request is cancelled before its entry is removed, so CancelAll's loop ends.
				ISGCompressionRequest request = Requests[src];
				request.Cancel();
				Requests.Remove(src);
			}
		}

		public void CancelAll() {
			// While we still have things we can cancel
			while(Requests.Count > 0)
				// Take the first one and cancel it and it will be removed from the request dictionary.
				Cancel(Requests.Keys.First());
		}

		#endregion

		#region Service methods

		protected void Update() {
			if (Requests != null && Requests.Count > 0) {
				// Iterates over a copy because request updates can complete and remove entries
				// during the loop.
				var requests = new List<ISGCompressionRequest>(Requests.Values);

				foreach (var request in requests) {
					request.Update();
				}
			}
		}

		protected void OnApplicationPause(bool pauseStatus) {
			if (Requests != null) {
				// Pausing affects every tracked request at once.
				foreach (var request in Requests.Values) {
					request.Paused = pauseStatus;
				}
			}
		}

		/// <summary>
		/// Cancels all work on quit so no request thread is left running.
		/// </summary>
		protected void OnApplicationQuit() {
			CancelAll ();
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The requested priority is raised to the minimum with Math.Max, then capped at the
		/// maximum with Math.Min. Example: Lowest(0) with minimum BelowNormal(1) and maximum
		/// Normal(2) gives BelowNormal.
		/// </summary>
		protected ThreadPriority BoundPriority(ThreadPriority priority) {
			ThreadPriority minMaxPriority = (ThreadPriority) Math.Max((int)priority, (int)MinimumThreadPriority);
			return (ThreadPriority) Math.Min((int) minMaxPriority, (int) MaximumThreadPriority );
		}

		#endregion

	}


}
