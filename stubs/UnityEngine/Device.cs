// Stand-in for the Unity engine's device classes (Screen, SystemInfo, Input): fixed values of a phone, and the keys the host presses.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320f; } }
		public static int sleepTimeout { get; set; }
		public static ScreenOrientation orientation { get; set; }
	}

	public enum ScreenOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight,
		AutoRotation
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return "Android OS"; } }
		public static string deviceModel { get { return "Host Device"; } }
		public static string deviceUniqueIdentifier { get { return "host-device"; } }
		public static string deviceName { get { return "host"; } }
		public static int maxTextureSize { get { return 4096; } }
		public static int systemMemorySize { get { return 2048; } }
	}

	public static class Input
	{
		static HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_down = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled { get; set; }
		public static int touchCount { get { return 0; } }

		/// <summary>The host presses a key (the device's back button is Escape; a tap on the screen is Mouse0): it is down during the next frame.</summary>
		public static void Press (KeyCode key)
		{
			s_pressed.Add(key);
		}

		internal static void EndFrame ()
		{
			s_down = s_pressed;
			s_pressed = new HashSet<KeyCode>();
		}

		public static bool GetKeyDown (KeyCode key) { return s_down.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return false; }
		public static bool GetKey (KeyCode key) { return s_down.Contains(key); }
		public static bool GetMouseButtonDown (int button) { return s_down.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp (int button) { return false; }
		public static bool GetMouseButton (int button) { return s_down.Contains(KeyCode.Mouse0 + button); }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32,
		Mouse0 = 323,
		Menu = 319
	}

	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSaveInEditor = 4,
		NotEditable = 8,
		DontSaveInBuild = 16,
		DontUnloadUnusedAsset = 32,
		DontSave = 52,
		HideAndDontSave = 61
	}
}
