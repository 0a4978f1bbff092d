namespace RENNOTIA.Client
{
	using System.IO;

	/// <summary>
	/// SGL z4 request.
	/// </summary>
	public abstract class SGLZ4Request
	{
		#region Properties

		/// <summary>
		/// Gets the source stream.
		/// </summary>
		/// <value>The source stream.</value>
		public Stream Src { get; private set; }

		/// <summary>
		/// Gets the destination stream
		/// </summary>
		/// <value>The destination stream.</value>
		public Stream Dst { get; private set; }

		/// <summary>
		/// Gets the on start.
		/// </summary>
		/// <value>The on start.</value>
		public ISGCompressionStartedDelegate OnStart { get; private set; }

		/// <summary>
		/// Gets the on progress.
		/// </summary>
		/// <value>The on progress.</value>
		public ISGCompressionProgressDelegate OnProgress { get; private set; }

		/// <summary>
		/// Gets the on complete.
		/// </summary>
		/// <value>The on complete.</value>
		public ISGCompressionCompleteDelegate OnComplete { get; private set; }

		/// <summary>
		/// Gets the error delegate
		/// </summary>
		/// <value>The on error.</value>
		public ISGCompressionErrorDelegate OnError { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="RENNOTIA.Client.SGLZ4Request"/> is processing.
		/// </summary>
		/// <value><c>true</c> if processing; otherwise, <c>false</c>.</value>
		public bool Processing { get; set; }
		
		/// <summary>
		/// Gets a value indicating whether this <see cref="SGLZ4Request"/> is paused.
		/// </summary>
		/// <value><c>true</c> if paused; otherwise, <c>false</c>.</value>
		public bool Paused { get; set; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="SGLZ4Request"/> is cancelled.
		/// </summary>
		/// <value><c>true</c> if cancelled; otherwise, <c>false</c>.</value>
		public bool Cancelled { get; set; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Client.SGLZ4Request"/> class.
		/// </summary>
		/// <param name="src">Source.</param>
		/// <param name="dst">Dst.</param>
		/// <param name="onStart">On start.</param>
		/// <param name="onProgress">On progress.</param>
		/// <param name="onComplete">On complete.</param>
		/// <param name="onError">On error.</param>
		protected SGLZ4Request (	Stream src,
		                          	Stream dst,
		                          	ISGCompressionStartedDelegate onStart,
		                          	ISGCompressionProgressDelegate onProgress,
		                          	ISGCompressionCompleteDelegate onComplete,
		                          	ISGCompressionErrorDelegate onError
		                        ) {
			// Streams and callbacks are fixed at construction. Processing, Paused and Cancelled
			// are the only state that changes afterwards.
			Src = src;
			Dst = dst;
			
			OnStart = onStart;
			OnProgress = onProgress;
			OnComplete = onComplete;
			OnError = onError;
		}
	}
}
