// Stand-in for the renderer: a point of the screen layout (a placeholder; nothing is drawn).
namespace RENNOTIA.Foundation
{
	public struct PhantomPoint
	{
		public float x;
		public float y;

		public PhantomPoint(float xIn, float yIn)
		{
			x = xIn;
			y = yIn;
		}

		public PhantomPoint Add(PhantomPoint other)
		{
			return new PhantomPoint(x + other.x, y + other.y);
		}

		public PhantomPoint Clone()
		{
			return new PhantomPoint(x, y);
		}
	}
}
