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

		/// <summary>
		/// Narrows the clip rect to its overlap with the given one.
		/// </summary>
		public static void AddClipRect(PhantomRect clipRect)
		{
			if (s_clipRect == null) { s_clipRect = clipRect; return; }
			float left = System.Math.Max(s_clipRect.x, clipRect.x), top = System.Math.Max(s_clipRect.y, clipRect.y);
			float right = System.Math.Min(s_clipRect.x + s_clipRect.w, clipRect.x + clipRect.w), bottom = System.Math.Min(s_clipRect.y + s_clipRect.h, clipRect.y + clipRect.h);
			s_clipRect = new PhantomRect(left, top, System.Math.Max(0f, right - left), System.Math.Max(0f, bottom - top));
		}

		public static void UnSetClipRect()
		{
			s_clipRect = null;
		}
	}
}
