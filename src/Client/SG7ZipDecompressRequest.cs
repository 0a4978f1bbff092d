using System;
using System.Threading;
using System.IO;

using SevenZip.Sdk.Compression.Lzma;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Decompress request.
	/// </summary>
	internal class SG7ZipDecompressRequest : SG7ZipRequest
	{
		/// <summary>
		/// The decoder.
		/// </summary>
		Decoder m_decoder = null;
		/// <summary>
		/// The size of the decompressed.
		/// </summary>
		long m_decompressedSize = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Client.SG7ZipDecompressRequest"/> class.
		/// </summary>
		/// <param name="src">Source.</param>
		/// <param name="dst">Dst.</param>
		/// <param name="onStart">On start.</param>
		/// <param name="onProgress">On progress.</param>
		/// <param name="onComplete">On complete.</param>
		/// <param name="onError">On error.</param>
		internal SG7ZipDecompressRequest (		ISGCompressionRequestManager parent,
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
		/// Gets or sets the decoder.
		/// </summary>
		/// <value>The decoder.</value>
		Decoder Decoder {
			get {
				return m_decoder;
			}
			set {
				m_decoder = value;
			}
		}

		/// <summary>
		/// Gets or sets the size of the decompressed.
		/// </summary>
		/// <value>The size of the decompressed.</value>
		long DecompressedSize {
			get {
				return m_decompressedSize;
			}
			set {
				m_decompressedSize = value;
			}
		}

		#endregion

		#region ICodeProgress implementation

		/// <summary>
		/// Reads the header on the calling thread. A thread starts only if the header is valid. On
		/// failure the returned size is 0.
		/// </summary>
		protected override long StartRequest() {
			Decoder = new SevenZip.Sdk.Compression.Lzma.Decoder();
			Int64 size = 0;
			if (ReadHeader(out size)) {
				DecompressedSize = size;

				Thread = new Thread(new ThreadStart(DoDecompress));
				Thread.Priority = Priority;
				Thread.Start();
			}
			return size;
		}
		
		public override void SetProgress(long inSize, long outSize) {
			// Progress divides outSize by DecompressedSize, read from the header. A zero size gives
			// infinity or NaN.
			Progress = (float)(outSize / (double)DecompressedSize);
		}
		#endregion

		/// <summary>
		/// Reads the header.
		/// </summary>
		/// <returns><c>true</c>, if header was read, <c>false</c> otherwise.</returns>
		/// <param name="decompressedSize">Decompressed size.</param>
		bool ReadHeader(out long decompressedSize) {
			// Reads 5 decoder property bytes, then 8 bytes of uncompressed size. This matches the
			// layout written by the compressor.
			decompressedSize = 0;

			// read the header
			var properties = new byte[5];
			if (Source.CanRead == true) {
				if (Source.Read(properties, 0, 5) != 5) {
					Exception ex = new Exception("input .lzma is too short");
					if (OnError != null) {
						OnError(Source, Destination, ex);
					} else {
						throw ex;
					}
					return false;
				}
			} else {
				// An unreadable source fails without reporting any error.
				return false;
			}
			Decoder.SetDecoderProperties(properties);

			decompressedSize = 0;
			for (int i = 0; i < 8; i++) {
				int v = Source.ReadByte();
				if (v < 0) {
					Exception ex = new Exception("Can't Read 1");
					if (OnError != null) {
						OnError(Source, Destination, ex);
					} else {
						throw ex;
					}
					return false;
				}
				// Assembled little-endian. Example: bytes 00 04 00 00 00 00 00 00 give 1024.
				decompressedSize |= ((long)(byte)v) << (8 * i);
			}

			return true;
		}

		/// <summary>
		/// Does the decompress.
		/// </summary>
		void DoDecompress() {
			// Only the bytes after the 13-byte header are handed to the decoder.
			var bytesLeft = Source.Length - Source.Position;

			try {
				Decoder.Code(Source, Destination, bytesLeft, DecompressedSize, this);
			}catch(Exception e) {
				if (OnError == null) {
					throw e;
				} else {
					Exception = e;
				}
			}

		}
	}
}
