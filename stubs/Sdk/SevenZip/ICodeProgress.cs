// Stand-in for the LZMA SDK's ICodeProgress: told how many bytes a coder has read and written.
namespace SevenZip.Sdk
{
	public interface ICodeProgress
	{
		void SetProgress(long inSize, long outSize);
	}
}
