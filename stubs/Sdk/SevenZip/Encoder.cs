// Stand-in for the LZMA SDK's encoder: hands the coding on to SharpCompress's LzmaStream (default properties, no end marker).
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Sdk.Compression.Lzma
{
	public class Encoder
	{
		public void WriteCoderProperties(Stream outStream)
		{
			using (LzmaStream lzma = new LzmaStream(LzmaEncoderProperties.Default, false, Stream.Null))
			{
				outStream.Write(lzma.Properties, 0, lzma.Properties.Length);
			}
		}

		public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
		{
			long outStart = outStream.CanSeek ? outStream.Position : 0;
			byte[] buffer = new byte[1 << 16];
			long done = 0;
			int read;
			using (LzmaStream lzma = new LzmaStream(LzmaEncoderProperties.Default, false, outStream))
			{
				while ((inSize < 0 || done < inSize) && (read = inStream.Read(buffer, 0, (int)(inSize < 0 ? buffer.Length : Math.Min(buffer.Length, inSize - done)))) > 0)
				{
					lzma.Write(buffer, 0, read);
					done += read;
					// An output stream that cannot seek reports -1 here, whereas the SDK's encoder
					// reports the compressed byte count it tracks.
					if (progress != null) progress.SetProgress(done, outStream.CanSeek ? outStream.Position - outStart : -1);
				}
			}
		}
	}
}
