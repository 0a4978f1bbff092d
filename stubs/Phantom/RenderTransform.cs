// Stand-in for the renderer: the scale, colour and fade a drawing is made with.
namespace RENNOTIA.Foundation
{
	public class RenderTransform
	{
		public PhantomColor color = new PhantomColor(1f, 1f, 1f, 1f);
		public float globalScale = 1f;
		public float xScale = 1f;
		public float yScale = 1f;
	}
}
