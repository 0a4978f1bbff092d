/*
 * Queues LZMA compress and decompress requests in the base class's request dictionary, keyed by
 * source stream, after clamping each request's thread priority with BoundPriority. Each request
 * gets this service as its manager. When a request finishes, the manager's OnComplete passes the
 * destination length to the caller's delegate, then removes the entry and closes the request.
 * Because source streams are the keys, Dictionary.Add throws ArgumentException if a stream is
 * submitted while it is still registered.
 */
using System.IO;
using Newtonsoft.Json;
using System.Threading;

namespace RENNOTIA.Client
{
	using System.Collections.Generic;

	/// <summary>
	/// SGASG7zip compression service.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SG7zipCompressionService : SGBaseCompressionService, ISGCompressionRequestManager
	{
		#region ISGCompressionRequestManager implementation

		void ISGCompressionRequestManager.OnComplete (ISGCompressionRequest request) {
			if (request.OnComplete != null) {
				// The reported size is the full length of the destination stream, including any
				// bytes it held before this request wrote to it.
				request.OnComplete(request.Source, request.Destination, request.Destination.Length);
			}
			// Removing the entry by source lets the same stream be submitted again and makes
			// IsProcessing return false for it.
			Requests.Remove(request.Source);
			request.Close ();
		}

		#endregion

		#region ISGCompressionService implementation
		
		public override void Compress(Stream src,
		                     		  Stream dst,
		                              ISGCompressionStartedDelegate onStart = null,
		                              ISGCompressionProgressDelegate onProgress = null,
		                              ISGCompressionCompleteDelegate onComplete = null,
		                              ISGCompressionErrorDelegate onError = null,
		                              ThreadPriority priority = ThreadPriority.Normal 
		                              ) {
			// The request is built before Requests.Add runs, so a duplicate source throws only
			// after construction.
			Requests.Add(src, new SG7ZipCompressRequest (this, src, dst, onStart, onProgress, onComplete, onError, BoundPriority(priority)));
		}
		
		public override void Decompress(Stream src,
		                       		    Stream dst,
		                                ISGCompressionStartedDelegate onStart = null,
		                                ISGCompressionProgressDelegate onProgress = null,
		                                ISGCompressionCompleteDelegate onComplete = null,
		                                ISGCompressionErrorDelegate onError = null,
		                                ThreadPriority priority = ThreadPriority.Normal 
		                                ) {
			Requests.Add(src, new SG7ZipDecompressRequest (this, src, dst, onStart, onProgress, onComplete, onError, BoundPriority(priority)));
		}
		#endregion
	}
}
