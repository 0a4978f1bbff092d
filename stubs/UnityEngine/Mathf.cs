// Stand-in for the Unity engine's Mathf: float helpers.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static int Max (int a, int b) { return Math.Max(a, b); }
		public static int Min (int a, int b) { return Math.Min(a, b); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp (int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01 (float v) { return Clamp(v, 0f, 1f); }
		public static int RoundToInt (float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static int FloorToInt (float f) { return (int)Math.Floor(f); }
		public static float Sqrt (float f) { return (float)Math.Sqrt(f); }
	}
}
