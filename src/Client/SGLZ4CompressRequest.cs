namespace RENNOTIA.Client
{
	using System.IO;

	/// <summary>
	/// Compress request.
	/// </summary>
	internal class SGLZ4CompressRequest : SGLZ4Request
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Client.SGLZ4CompressRequest"/> class.
		/// </summary>
		/// <param name="src">Source.</param>
		/// <param name="dst">Dst.</param>
		/// <param name="onStart">On start.</param>
		/// <param name="onProgress">On progress.</param>
		/// <param name="onComplete">On complete.</param>
		/// <param name="onError">On error.</param>
		internal SGLZ4CompressRequest(	Stream src,
		                                Stream dst,
		                                ISGCompressionStartedDelegate onStart,
		                                ISGCompressionProgressDelegate onProgress,
		                                ISGCompressionCompleteDelegate onComplete,
		                                ISGCompressionErrorDelegate onError
		                              ) : 
		                                base(src, dst, onStart, onProgress, onComplete, onError) {}
	}
}
