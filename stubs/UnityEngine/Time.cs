// Stand-in for the Unity engine's Time: follows the real clock, scaled by timeScale, advanced by the host's frames.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static Stopwatch s_clock = Stopwatch.StartNew();
		static float s_lastReal;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; }

		public static float realtimeSinceStartup
		{
			get { return (float)s_clock.Elapsed.TotalSeconds; }
		}

		internal static void Reset ()
		{
			timeScale = 1f;
			s_lastReal = realtimeSinceStartup;
		}

		internal static void Advance ()
		{
			float now = realtimeSinceStartup;
			unscaledDeltaTime = now - s_lastReal;
			s_lastReal = now;
			unscaledTime += unscaledDeltaTime;
			// The whole real gap between frames counts here, unlike Unity, which caps deltaTime at
			// maximumDeltaTime.
			deltaTime = unscaledDeltaTime * timeScale;
			time += deltaTime;
			frameCount++;
		}
	}
}
