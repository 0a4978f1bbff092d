// Stand-in for the renderer: its clock (the engine's time in milliseconds) and its pointer (the engine's input).
namespace RENNOTIA.Foundation
{
	public static class PhantomUtil
	{
		public static float PhantomGetTimeMS()
		{
			return UnityEngine.Time.time * 1000f;
		}

		public static bool IsMouseButtonDown()
		{
			return UnityEngine.Input.GetMouseButtonDown(0);
		}

		public static bool IsMouseButtonUp()
		{
			return UnityEngine.Input.GetMouseButtonUp(0);
		}

		public static bool IsMouseButtonBeingHeld()
		{
			return UnityEngine.Input.GetMouseButton(0);
		}

		public static PhantomPoint GetCurrentMouseCoord()
		{
			return new PhantomPoint(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y);
		}

		/// <summary>
		/// The character code of the key released this frame, or 0 (the engine stand-in releases none).
		/// </summary>
		public static uint GetKeyReleased()
		{
			return 0u;
		}

		/// <summary>
		/// The rect scaled about the point (in both directions, across or down).
		/// </summary>
		public static PhantomRect GetGlobalScaledRect(PhantomRect rect, PhantomPoint center, float fScale)
		{
			return GetYScaledRect(GetXScaledRect(rect, center, fScale), center, fScale);
		}

		public static PhantomRect GetXScaledRect(PhantomRect rect, PhantomPoint center, float fScale)
		{
			return new PhantomRect(center.x + (rect.x - center.x) * fScale, rect.y, rect.w * fScale, rect.h);
		}

		public static PhantomRect GetYScaledRect(PhantomRect rect, PhantomPoint center, float fScale)
		{
			return new PhantomRect(rect.x, center.y + (rect.y - center.y) * fScale, rect.w, rect.h * fScale);
		}
	}
}
