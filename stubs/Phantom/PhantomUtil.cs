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
	}
}
