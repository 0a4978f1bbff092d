using System;
using System.IO;

namespace RENNOTIA.Client
{
	/// <summary>
	/// size is a long, so it holds values past int.MaxValue, about 2.1 billion.
	/// </summary>
	public delegate void ISGCompressionCompleteDelegate(Stream src, Stream dst, long size);
	/// <summary>
	/// Unlike the completion callback, the error callback carries no size, only the exception.
	/// </summary>
	public delegate void ISGCompressionErrorDelegate(Stream src, Stream dst, Exception e);

	/// <summary>
	/// A callback signature for requesting progress updates on the Compression Request OP.
	/// </summary>
	/// <param name="src">The current Source Stream of the Request.</param>
	/// <param name="dst">The Destination Stream of the Request.</param>
	/// <param name="progress">the ratio of bytes processed on the source stream (between 0 and 1)</param>
	public delegate void ISGCompressionProgressDelegate(Stream src, Stream dst, float progress);

	/// <summary>
	/// Update must be called every frame on the main thread, or the request makes no progress.
	/// After Cancel the request counts as completed, and Exception holds an
	/// OperationCanceledException. Progress is a 0 to 1 ratio of source bytes processed; for
	/// example, 256 of 1024 bytes reports 0.25. The callbacks are get-only properties, so
	/// implementers expose the delegates that callers register on.
	/// </summary>
	public interface ISGCompressionRequest
	{
		/// <summary>
		/// The current Source Stream of the Request.
		/// </summary>
		Stream Source { get; }

		/// <summary>
		/// The Destination Stream of the Request.
		/// Destination stream is null during runtime,
		/// it is populated after the request has been successfully completed.(OnComplete).
		/// Destination Stream will never overlap the Source stream.
		/// </summary>
		Stream Destination { get; }

		/// <summary>
		/// Returns the exception of the current Source during progress,
		/// affirms if an exception encountered and ceases further processing.
		/// </summary>
		Exception Exception { get; }

		/// <summary>
		/// Pause the completion of stream processing.
		/// Pausing may incur a frame-rate transaction cost as the state ends and restarts the request
		/// so you don't occupy the main unity thread.
		/// Defaults to false.
		/// </summary>
		bool Paused { get; set; }

		/// <summary>
		/// Register a callback to be called when the operation starts.
		/// </summary>
		ISGCompressionStartedDelegate OnStart { get; }

		/// <summary>
		/// Register a callback to be updated as data streams is processed by the operation.
		/// You can also poll for progress from this interface ASA you are able to.
		/// </summary>
		ISGCompressionProgressDelegate OnProgress { get; }

		/// <summary>
		/// Register a callback to be called when the operation has successfully completed.
		/// </summary>
		ISGCompressionCompleteDelegate OnComplete { get; }

		/// <summary>
		/// Register a callback to be called when the operation fails or throws an unhandled exception.
		/// </summary>
		ISGCompressionErrorDelegate OnError { get; }

		/// <summary>
		/// Must be called on every update cycle from the main thread.
		/// Provides a slice of time for the request to progress.
		/// </summary>
		void Update();

		/// <summary>
		/// Closes and releases resources associated with the request if any.
		/// </summary>
		void Close();

		/// <summary>
		/// For all purposes of service fulfillment, the request is marked completed;
		/// with an exception set to OperationCanceledException.
		/// </summary>
		void Cancel();
	}
}
