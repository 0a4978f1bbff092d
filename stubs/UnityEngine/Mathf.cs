// Stand-in for the Unity engine's Mathf: float helpers.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Epsilon = float.Epsilon;

		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static int Max (int a, int b) { return Math.Max(a, b); }
		public static float Min (float a, float b) { return Math.Min(a, b); }
		public static int Min (int a, int b) { return Math.Min(a, b); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static int Abs (int i) { return Math.Abs(i); }
		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp (int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01 (float v) { return Clamp(v, 0f, 1f); }
		public static int RoundToInt (float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static int FloorToInt (float f) { return (int)Math.Floor(f); }
		public static int CeilToInt (float f) { return (int)Math.Ceiling(f); }
		public static float Round (float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Floor (float f) { return (float)Math.Floor(f); }
		public static float Ceil (float f) { return (float)Math.Ceiling(f); }
		public static float Sign (float f) { return f >= 0f ? 1f : -1f; }
		public static float Pow (float f, float p) { return (float)Math.Pow(f, p); }
		public static float Sqrt (float f) { return (float)Math.Sqrt(f); }
		public static float Sin (float f) { return (float)Math.Sin(f); }
		public static float Cos (float f) { return (float)Math.Cos(f); }
		public static float Log10 (float f) { return (float)Math.Log10(f); }
		public static bool Approximately (float a, float b) { return Math.Abs(a - b) < 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b))); }
		public static float MoveTowards (float current, float target, float maxDelta) { return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta; }
	}
}
