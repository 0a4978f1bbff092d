// Stand-in for the Phantom device file access: checks files through System.IO.
namespace RENNOTIA.Foundation.DeviceIO
{
	public static class File
	{
		public static bool Exists(string path)
		{
			return System.IO.File.Exists(path);
		}
	}
}
