using System;
using System.Threading;
using System.IO;

using SevenZip.Sdk.Compression.Lzma;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Compress request.
	/// </summary>
	internal class SG7ZipCompressRequest : SG7ZipRequest
	{
		/// <summary>
		/// The coder.
		/// </summary>
		Encoder m_coder = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Client.SG7ZipCompressRequest"/> class.
		/// </summary>
		/// <param name="src">Source.</param>
		/// <param name="dst">Dst.</param>
		/// <param name="onStart">On start.</param>
		/// <param name="onProgress">On progress.</param>
		/// <param name="onComplete">On complete.</param>
		/// <param name="onError">On error.</param>
		internal SG7ZipCompressRequest (		ISGCompressionRequestManager parent,
		                                Stream src,
		                                Stream dst,
		                                ISGCompressionStartedDelegate onStart,
		                                ISGCompressionProgressDelegate onProgress,
		                                ISGCompressionCompleteDelegate onComplete,
		                                ISGCompressionErrorDelegate onError,
		                                ThreadPriority priority
		                                ) :
		                                base(parent, src, dst, onStart, onProgress, onComplete, onError, priority) {
		}

		#region Properties

		/// <summary>
		/// Gets or sets the coder.
		/// </summary>
		/// <value>The coder.</value>
		Encoder Coder {
			get {
				return m_coder;
			}
			set {
				m_coder = value;
			}
		}

		#endregion

		#region ICodeProgress implementation

		/// <summary>
		/// Runs the LZMA encoder on its own thread. The source length is returned as the expected
		/// total.
		/// </summary>
		protected override long StartRequest() {
			Coder = new SevenZip.Sdk.Compression.Lzma.Encoder();

			Thread = new Thread(new ThreadStart(DoCompress));
			Thread.Priority = Priority;
			Thread.Start();

			return Source.Length;
		}
		public override void SetProgress(long inSize, long outSize) {
			// Progress is the fraction of input consumed. Example: 256 of 1024 bytes gives 0.25.
			Progress = (float)(inSize / (double)Source.Length);
		}

		#endregion

		/// <summary>
		/// Do the compress.
		/// </summary>
		void DoCompress() {
			// Output layout: 5 property bytes, then an 8-byte uncompressed length, then the LZMA
			// data. The decompressor reads them back in exactly this order.
			Coder.WriteCoderProperties(Destination);

			// BitConverter uses machine byte order. The decompressor reads this value back as
			// little-endian.
			Destination.Write(BitConverter.GetBytes(Source.Length), 0, 8);

			try {
				Coder.Code(Source, Destination, Source.Length, -1, this);
			}catch(Exception e) {
				// With no error delegate the exception is rethrown on the worker thread. Otherwise
				// it is stored for the request to report.
				if (OnError == null) {
					throw e;
				} else {
					Exception = e;
				}
			}
		}
	}
}
