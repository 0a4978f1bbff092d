/*
 * Chooses whether an LZ4 stream compresses or decompresses the data passing through it.
 */
namespace LZ4
{
	public enum LZ4StreamMode
	{
		Compress,
		Decompress
	}
}
