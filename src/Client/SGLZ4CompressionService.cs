/*
 * Compresses and decompresses streams with LZ4 in 1 MB blocks, running the work as Unity
 * coroutines. Compress and Decompress wrap the streams and delegates in a request. They push it
 * onto an SGAsyncActionQueue that runs DoCompress or DoDecompress, record it by source stream, and
 * start the queue's coroutine if it is not already running. DecompressSync runs the decode loop
 * immediately on the caller's thread. StartService must run before any request, because it creates
 * the queues and the dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using Newtonsoft.Json;
using LZ4;

using UnityEngine;

namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public class SGLZ4CompressionService : SGMonoBehaviourService, ISGCompressionService
	{
		/// <summary>
		/// 1024 × 1024 bytes, used as the buffer size, the coder's block size and the largest read
		/// per step.
		/// </summary>
		const Int32 BLOCK_SIZE = 1048576; // 1MB

		[JsonProperty("fileExtension")]
		string mFileExtension;
		#region Private Vars

		/// <summary>
		/// These values are passed unchanged to the queue constructors in StartService and stay -1
		/// if the configuration sets none.
		/// </summary>
		[JsonProperty("parallel_compressions")]
		int m_parallelCompressions = -1;
		[JsonProperty("parallel_decompressions")]
		int m_parallelDecompressions = -1;

		#endregion

		#region Properties

		protected int ParallelCompressions {
			get {
				return m_parallelCompressions;
			}
		}

		protected int ParallelDecompressions {
			get {
				return m_parallelDecompressions;
			}
		}

		#endregion

		#region Private Properties

		SGAsyncActionQueue<SGLZ4CompressRequest> CompressQueue { get; set; }
		SGAsyncActionQueue<SGLZ4DecompressRequest> DecompressQueue { get; set; }
		Dictionary<Stream, SGLZ4Request> Request { get; set; }

		#endregion

		#region MonoBehaviourService implementation
		
		public override void StartService () {
			base.StartService();
			CompressQueue = new SGAsyncActionQueue<SGLZ4CompressRequest>(DoCompress, ParallelCompressions);
			DecompressQueue = new SGAsyncActionQueue<SGLZ4DecompressRequest>(DoDecompress, ParallelDecompressions);
			Request = new Dictionary<Stream, SGLZ4Request>();
		}
		#endregion

		#region Service Virtual Threads
		internal IEnumerator DoCompress(SGLZ4CompressRequest request) {
			byte[] block = new byte[BLOCK_SIZE];
			var length = request.Src.Length;
			long position = 0;
		
			int blockOffset = 0;

			Exception exception = null;

			using (LZ4Stream coder = new LZ4Stream(request.Dst, LZ4StreamMode.Compress, true, BLOCK_SIZE, false)) {
				request.Processing = true;
				if (request.OnStart != null) {
					request.OnStart(request.Src, request.Dst, length);
				}
				// The loop ends on cancel, on the first exception, or when position reaches
				// length; an empty source skips it, so progress never divides by zero.
				while (!request.Cancelled && exception == null && position < length) {
					try {
						// The read is capped by the bytes left and the room in the buffer.
						// Example: if a read returns 300,000, blockOffset becomes 300,000 and the
						// next read is capped at 748,576. When the buffer fills, the modulo wraps
						// the offset back to 0.
						int bytesRead = request.Src.Read(block, blockOffset, (int)Math.Min(length-position, BLOCK_SIZE-blockOffset));
				
						coder.Write(block, blockOffset, bytesRead);
						blockOffset = (blockOffset + bytesRead) % BLOCK_SIZE;
						position += bytesRead;
						if (request.OnProgress != null) {
							request.OnProgress(request.Src, request.Dst, position/(float)length);
						}
					}catch(Exception e){
						exception = e;
					}

					// While paused the coroutine yields every frame, and cancellation is not
					// checked until the pause ends.
					while (request.Paused) {
						yield return null;
					}
				}
				request.Processing = false;

				// A cancelled request has no exception, so it reaches the OnComplete branch with
				// the full source length.
				if (exception != null) {
					if (request.OnError == null) {
						// With no OnError delegate the exception is rethrown out of the coroutine.
						throw exception;
					} else {
						request.OnError(request.Src, request.Dst, exception);
					}
				} else if (request.OnComplete != null) {
					request.OnComplete(request.Src, request.Dst, length);
				}
			}
		}

		internal IEnumerator DoDecompress(SGLZ4DecompressRequest request) {
			byte[] block = new byte[BLOCK_SIZE];
			var length = request.Src.Length;
			long position = 0;

			int bytesRead = 0;
			
			Exception exception = null;
			request.Processing = true;
			if (request.OnStart != null) {
				request.OnStart(request.Src, request.Dst, length);
			}
			// Progress divides decompressed bytes by the compressed source length, so it can pass
			// 1. Example: 1,000,000 bytes stored in 400,000 compressed bytes end at 2.5.
			using (LZ4Stream coder = new LZ4Stream(request.Src, LZ4StreamMode.Decompress, true, BLOCK_SIZE, false)) {
				do {
					try {
						// Each step reads up to one block; a read of 0 bytes marks the end of the
						// compressed data and ends the loop.
						bytesRead = coder.Read(block, 0, BLOCK_SIZE);
						if(bytesRead > 0)
						{
							request.Dst.Write(block, 0, bytesRead);
							position += bytesRead;
							if (request.OnProgress != null) {
								request.OnProgress(request.Src, request.Dst, (float)(position/(double)length));
							}
						}
					}catch(Exception e){
						exception = e;
					}

					// Unlike compression, a paused decompression yields only one frame per block
					// and then goes on reading.
					if (request.Paused) {
						yield return null;
					}
				} while(!request.Cancelled && exception == null && bytesRead > 0);
			}
			request.Processing = false;
			if (exception != null) {
				if (request.OnError == null) {
					throw exception;
				} else {
					request.OnError(request.Src, request.Dst, exception);
				}
			} else if (request.OnComplete != null) {
				request.OnComplete(request.Src, request.Dst, length);
			}
		}

		internal void DoDecompressSync(SGLZ4DecompressRequest request) {
			byte[] block = new byte[BLOCK_SIZE];
			var length = request.Src.Length;
			long position = 0;
			
			int bytesRead = 0;
			
			Exception exception = null;
			request.Processing = true;
			if (request.OnStart != null) {
				request.OnStart(request.Src, request.Dst, length);
			}
			
			// The start positions are recorded so the single pass below can restore both streams
			// to them after the coder is created.
			long srcPosition = request.Src.Position;
			long dstPosition = request.Dst.Position;
			
			using (LZ4Stream coder = new LZ4Stream(request.Src, LZ4StreamMode.Decompress, true, BLOCK_SIZE, false)) {
				// This loop always runs exactly once.
				for( int i = 0; i < 1; ++i ) {
					request.Src.Position = srcPosition;
					request.Dst.Position = dstPosition;
					do {
						try {
							bytesRead = coder.Read(block, 0, BLOCK_SIZE);
							if(bytesRead > 0)
							{
								request.Dst.Write(block, 0, bytesRead);
								position += bytesRead;
								if (request.OnProgress != null) {
									request.OnProgress(request.Src, request.Dst, (float)(position/(double)length));
								}
							}
						}catch(Exception e){
							// On an error, break leaves the read loop at once; completion handling
							// below then reports it.
							exception = e;
							break;
						}
					} while(!request.Cancelled && exception == null && bytesRead > 0);
				}
			}
			request.Processing = false;
			if (exception != null) {
				if (request.OnError == null) {
					throw exception;
				} else {
					request.OnError(request.Src, request.Dst, exception);
				}
			} else if (request.OnComplete != null) {
				request.OnComplete(request.Src, request.Dst, length);
			}
		}
		#endregion

		#region ISGCompressionService implementation

		public void Compress(Stream src,
		                     Stream dst,
		                     ISGCompressionStartedDelegate onStart = null,
		                     ISGCompressionProgressDelegate onProgress = null,
		                     ISGCompressionCompleteDelegate onComplete = null,
		                     ISGCompressionErrorDelegate onError = null,
		                     System.Threading.ThreadPriority priority = System.Threading.ThreadPriority.Normal 
		                    ) {
			// The priority argument is not used on this path.
			var request = new SGLZ4CompressRequest(src, dst, onStart, onProgress, onComplete, onError);
			CompressQueue.Push( request );
			// Dictionary.Add throws ArgumentException if src is already recorded; entries are not
			// removed here or by Cancel.
			Request.Add (src, request);
			// Starting the coroutine only when the queue is idle keeps one coroutine per queue.
			if ( CompressQueue.Running == false ) {
				StartCoroutine (CompressQueue.Start ());
			}
		}

		public void Decompress(Stream src,
		                       Stream dst,
		                       ISGCompressionStartedDelegate onStart = null,
		                       ISGCompressionProgressDelegate onProgress = null,
		                       ISGCompressionCompleteDelegate onComplete = null,
		                       ISGCompressionErrorDelegate onError = null,
		                       System.Threading.ThreadPriority priority = System.Threading.ThreadPriority.Normal 
		                      ) {
			var request = new SGLZ4DecompressRequest(src, dst, onStart, onProgress, onComplete, onError);
			DecompressQueue.Push(request);
			Request.Add(src, request);
			if (DecompressQueue.Running == false) {
				StartCoroutine(DecompressQueue.Start());
			}
		}

		public void DecompressSync(Stream src,
		                           Stream dst,
		                           ISGCompressionStartedDelegate onStart = null,
		                           ISGCompressionProgressDelegate onProgress = null,
		                           ISGCompressionCompleteDelegate onComplete = null,
		                           ISGCompressionErrorDelegate onError = null
		                          ) {
			// This request is never recorded, so IsProcessing and Cancel cannot see it.
			var request = new SGLZ4DecompressRequest(src, dst, onStart, onProgress, onComplete, onError);
			DoDecompressSync(request);
		}

		public bool IsProcessing (Stream src) {
			SGLZ4Request request = null;
			if (Request.TryGetValue(src, out request)) {
				// Only the Processing flag is checked, so a request that is queued but not yet
				// started returns false.
				return request.Processing;
			}

			return false;
		}

		public void Cancel(Stream src) {
			SGLZ4Request request = null;
			// If it's in the progress Dictionary we can cancel it
			if (Request.TryGetValue(src, out request)) {
				// This only sets the flag; the running loop stops at its next check and still
				// reports completion.
				request.Cancelled = true;
			}
		}

		public void CancelAll() {
			// Every recorded request is flagged, including ones that have already finished.
			foreach(var kvp in Request) {
				kvp.Value.Cancelled = true;
			}
		}

		public string FileExtension {
			get {
				return mFileExtension;
			}
		}

		#endregion

	}
}
