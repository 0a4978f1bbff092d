// Stand-in for the LZMA SDK's decoder: hands the decoding on to SharpCompress's LzmaStream.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Sdk.Compression.Lzma
{
	public class Decoder
	{
		byte[] m_properties;

		public void SetDecoderProperties(byte[] properties)
		{
			m_properties = properties;
		}

		public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
		{
			if (outSize == 0) return;
			long inStart = inStream.CanSeek ? inStream.Position : 0;
			byte[] buffer = new byte[1 << 16];
			long done = 0;
			int read;
			// Not disposed: disposing it would close inStream, which belongs to the caller.
			LzmaStream lzma = new LzmaStream(m_properties, inStream, inSize, outSize);
			while ((read = lzma.Read(buffer, 0, buffer.Length)) > 0)
			{
				outStream.Write(buffer, 0, read);
				done += read;
				if (progress != null) progress.SetProgress(inStream.CanSeek ? inStream.Position - inStart : -1, done);
			}
		}
	}
}
