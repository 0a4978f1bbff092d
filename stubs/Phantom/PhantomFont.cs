// Stand-in for the renderer: a bitmap font; the art is blank.
namespace RENNOTIA.Foundation
{
	public class PhantomFont
	{
		string m_sheet;
		string m_prefix;

		public PhantomFont(string sheet, string prefix)
		{
			m_sheet  = sheet;
			m_prefix = prefix;
		}
	}
}
