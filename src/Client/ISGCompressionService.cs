/*
 * Declares a stream compression service. Callers pass a source and a destination stream to
 * Compress or Decompress, with optional start, progress, completion and error callbacks and a
 * thread priority. IsProcessing and Cancel name a job only by its source stream.
 */
using System;
using System.IO;
using System.Threading;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client
{
	public delegate void ISGCompressionStartedDelegate(Stream src, Stream dst, long size);
	public interface ISGCompressionService : IDisposable, ISGLogging, ISGMonoBehaviourService
	{
		string FileExtension { get; }

		void Compress(Stream src, Stream dst, ISGCompressionStartedDelegate onStart = null, ISGCompressionProgressDelegate onProgress = null, ISGCompressionCompleteDelegate onComplete = null, ISGCompressionErrorDelegate onError = null, ThreadPriority priority = ThreadPriority.Normal);
		void Decompress(Stream src, Stream dst, ISGCompressionStartedDelegate onStart = null, ISGCompressionProgressDelegate onProgress = null, ISGCompressionCompleteDelegate onComplete = null, ISGCompressionErrorDelegate onError = null, ThreadPriority priority = ThreadPriority.Normal);
		bool IsProcessing(Stream src);
		void Cancel(Stream src);
		void CancelAll();
	}
}
