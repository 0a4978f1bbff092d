// Stand-in for the renderer: a rectangle of the screen layout (a placeholder; nothing is drawn).
namespace RENNOTIA.Foundation
{
	public struct PhantomRect
	{
		public float x;
		public float y;
		public float w;
		public float h;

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
	}
}
