// Stand-in for the lz4net LZ4Stream (compiled with the game, beside LZ4StreamMode): hands the coding on to K4os.Compression.LZ4.Streams in the LZ4 frame format, leaving the inner stream open.
using System;
using System.IO;
using K4os.Compression.LZ4;
using K4os.Compression.LZ4.Streams;

namespace LZ4
{
	public class LZ4Stream : IDisposable
	{
		readonly Stream m_stream;

		public LZ4Stream(Stream innerStream, LZ4StreamMode mode, bool highCompression, int blockSize, bool interactive)
		{
			if (mode == LZ4StreamMode.Compress) m_stream = K4os.Compression.LZ4.Streams.LZ4Stream.Encode(innerStream, new LZ4EncoderSettings { BlockSize = blockSize, CompressionLevel = highCompression ? LZ4Level.L09_HC : LZ4Level.L00_FAST }, true);
			else m_stream = K4os.Compression.LZ4.Streams.LZ4Stream.Decode(innerStream, new LZ4DecoderSettings(), true, interactive);
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			return m_stream.Read(buffer, offset, count);
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			m_stream.Write(buffer, offset, count);
		}

		public void Dispose()
		{
			m_stream.Dispose();
		}
	}
}
