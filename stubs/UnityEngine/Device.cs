// Stand-in for the Unity engine's device classes (Screen, SystemInfo, Input): fixed values of a phone, and the keys the host presses or the finger it holds.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320f; } }
		public static int sleepTimeout { get; set; }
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
		public static int maxTextureSize { get { return 4096; } }
	}

	public static class Input
	{
		static HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_down = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_up = new HashSet<KeyCode>();
		static GameObject s_target;
		static bool s_holding, s_held, s_heldDown, s_heldUp;

		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled { get; set; }

		/// <summary>The host presses a key (the device's back button is Escape; a tap on the screen is Mouse0): it is down during the next frame and released in the one after.</summary>
		public static void Press (KeyCode key)
		{
			s_pressed.Add(key);
		}

		/// <summary>The host puts a finger on an object and keeps it there until Release: the mouse button is down from the next frame on. Nothing is laid out, so the object stands for where the finger is.</summary>
		public static void Hold (GameObject target)
		{
			s_target = target;
			s_holding = true;
		}

		public static void Release ()
		{
			s_holding = false;
		}

		/// <summary>The object under the held finger, or null.</summary>
		internal static GameObject HeldTarget
		{
			get { return s_held ? s_target : null; }
		}

		internal static void EndFrame ()
		{
			s_up = s_down;
			s_up.ExceptWith(s_pressed);
			s_down = s_pressed;
			s_pressed = new HashSet<KeyCode>();
			s_heldDown = s_holding && !s_held;
			s_heldUp = !s_holding && s_held;
			s_held = s_holding;
		}

		public static bool GetKeyDown (KeyCode key) { return s_down.Contains(key); }
		public static bool GetMouseButtonDown (int button) { return s_down.Contains(KeyCode.Mouse0 + button) || (button == 0 && s_heldDown); }
		public static bool GetMouseButtonUp (int button) { return s_up.Contains(KeyCode.Mouse0 + button) || (button == 0 && s_heldUp); }
		public static bool GetMouseButton (int button) { return s_down.Contains(KeyCode.Mouse0 + button) || (button == 0 && s_held); }
	}

	public enum KeyCode
	{
		Escape = 27,
		Mouse0 = 323
	}

	public enum HideFlags
	{
		DontSave = 52,
		HideAndDontSave = 61
	}
}
