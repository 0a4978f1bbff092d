using System.Threading;
using System.IO;

namespace RENNOTIA.Client
{
	using System;
	using SevenZip.Sdk;

	/// <summary>
	/// SG7 zip request.
	/// </summary>
	internal abstract class SG7ZipRequest : SGCompressionRequest, ICodeProgress
	{
		/// <summary>
		/// Sets the progress callback.
		/// </summary>
		public abstract void SetProgress(Int64 inSize, Int64 outSize);

		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Client.SG7ZipRequest"/> class.
		/// </summary>
		/// <param name="src">Source stream.</param>
		/// <param name="dst">Destination stream.</param>
		/// <param name="onStart">On start.</param>
		/// <param name="onProgress">On progress.</param>
		/// <param name="onComplete">On complete.</param>
		internal SG7ZipRequest (		ISGCompressionRequestManager parent,
		                        	Stream src,
		                        	Stream dst,
		                        	ISGCompressionStartedDelegate onStart,
		                        	ISGCompressionProgressDelegate onProgress,
		                        	ISGCompressionCompleteDelegate onComplete,
		                        	ISGCompressionErrorDelegate onError,
		                        	ThreadPriority priority) :
		                        		base(parent, src, dst, onStart, onProgress, onComplete, onError, priority) {
		}
	}
}
