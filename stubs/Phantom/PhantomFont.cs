// Stand-in for the renderer: a bitmap font; the art is blank.
namespace RENNOTIA.Foundation
{
	public class PhantomFont
	{
		public PhantomFont(string sheet, string prefix)
		{
		}
	}
}
