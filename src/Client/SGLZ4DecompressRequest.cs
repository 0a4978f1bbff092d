namespace RENNOTIA.Client
{
	using System.IO;

	/// <summary>
	/// LZ4 decompression job. It carries only the streams and callbacks.
	/// </summary>
	internal class SGLZ4DecompressRequest : SGLZ4Request
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Client.SGLZ4DecompressRequest"/> class.
		/// </summary>
		/// <param name="src">Source.</param>
		/// <param name="dst">Dst.</param>
		/// <param name="onStart">On start.</param>
		/// <param name="onProgress">On progress.</param>
		/// <param name="onComplete">On complete.</param>
		/// <param name="onError">On error.</param>
		internal SGLZ4DecompressRequest(	Stream src,
		                                	Stream dst,
		                                	ISGCompressionStartedDelegate onStart,
		                                	ISGCompressionProgressDelegate onProgress,
		                                	ISGCompressionCompleteDelegate onComplete,
		                                	ISGCompressionErrorDelegate onError
		                                ) : 
		                                	base(src, dst, onStart, onProgress, onComplete, onError) {}
	}
}
