// Stand-in for the renderer: the draw region the sprites are drawn into; nothing is drawn.
namespace RENNOTIA.Foundation
{
	public static class DrawUtils
	{
		static PhantomRect s_drawRegion = new PhantomRect();
		static PhantomRect s_clipRect;

		public static PhantomRect GetDrawRegionRect()
		{
			return s_drawRegion;
		}

		public static void SetDrawRegion(PhantomRect region)
		{
			s_drawRegion = region;
		}

		public static void SetClipRect(PhantomRect clipRect)
		{
			s_clipRect = clipRect;
		}

		public static void UnSetClipRect()
		{
			s_clipRect = null;
		}
	}
}
