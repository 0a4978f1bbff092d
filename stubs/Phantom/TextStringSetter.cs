// Stand-in for the renderer: holds the text that a queued action later gives a text sprite.
namespace RENNOTIA.Foundation
{
	public class TextStringSetter
	{
		string m_text = "";

		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}
	}
}
