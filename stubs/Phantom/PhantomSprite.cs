// Stand-in for the renderer: a sprite; it keeps its position and draws nothing.
namespace RENNOTIA.Foundation
{
	public class PhantomSprite
	{
		PhantomPoint m_midPosition;

		public void SetMidPosition(PhantomPoint midPosition)
		{
			m_midPosition = midPosition;
		}

		public void Update()
		{
		}

		public void Draw()
		{
		}
	}
}
