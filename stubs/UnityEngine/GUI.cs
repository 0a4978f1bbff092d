// Stand-in for the Unity engine's immediate-mode GUI used by the debug windows: nothing is drawn; the host presses a button by its label.
namespace UnityEngine
{
	public class GUIStyle
	{
		public FontStyle fontStyle { get; set; }
		public GUIStyleState normal { get; set; }

		public GUIStyle ()
		{
			normal = new GUIStyleState();
		}
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public sealed class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static bool enabled { get; set; }
		public static Matrix4x4 matrix { get; set; }
	}

	public static class GUILayout
	{
		public static void BeginHorizontal (params GUILayoutOption[] options) { }
		public static void EndHorizontal () { }
		public static void BeginVertical (params GUILayoutOption[] options) { }
		public static void EndVertical () { }
		public static Vector2 BeginScrollView (Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView () { }
		public static void FlexibleSpace () { }
		/// <summary>The label of the button the host pressed, until a drawn and enabled button with that label takes it.</summary>
		public static string Pressed { get; set; }

		public static bool Button (string text, params GUILayoutOption[] options)
		{
			if (!GUI.enabled || text != Pressed) return false;
			Pressed = null;
			return true;
		}
		public static int SelectionGrid (int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return selected; }
		public static GUILayoutOption ExpandWidth (bool expand) { return new GUILayoutOption(); }
		public static GUILayoutOption MinHeight (float minHeight) { return new GUILayoutOption(); }
	}

	public enum FontStyle
	{
		Bold
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}
}
