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
	}
}
