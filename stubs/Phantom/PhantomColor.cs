// Stand-in for the renderer: a colour (of a payline); kept, never drawn.
namespace RENNOTIA.Foundation
{
	public struct PhantomColor
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public PhantomColor(float rIn, float gIn, float bIn, float aIn)
		{
			r = rIn;
			g = gIn;
			b = bIn;
			a = aIn;
		}
	}
}
