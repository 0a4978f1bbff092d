// Stand-in for the renderer: a rectangle of the screen layout (a placeholder; nothing is drawn).
namespace RENNOTIA.Foundation
{
	public class PhantomRect
	{
		public float x;
		public float y;
		public float w;
		public float h;

		public PhantomRect()
		{
		}

		public PhantomRect(float xIn, float yIn, float wIn, float hIn)
		{
			x = xIn;
			y = yIn;
			w = wIn;
			h = hIn;
		}

		public PhantomPoint Center()
		{
			return new PhantomPoint(x + w / 2f, y + h / 2f);
		}

		/// <summary>
		/// A rect of the size centred on the point.
		/// </summary>
		public PhantomRect CreateRectFromCenterCoord(float fCenterX, float fCenterY, float fWidth, float fHeight)
		{
			return new PhantomRect(fCenterX - fWidth / 2f, fCenterY - fHeight / 2f, fWidth, fHeight);
		}

		public PhantomRect Clone()
		{
			return new PhantomRect(x, y, w, h);
		}

		public bool Contains(PhantomPoint point)
		{
			return point.x >= x && point.x <= x + w && point.y >= y && point.y <= y + h;
		}
	}
}
