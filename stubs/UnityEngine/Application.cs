// Stand-in for the Unity engine's Application: paths the host gives, links printed, quit and level loads handed to the host.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get; internal set; }
		public static string dataPath { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate { get; set; }
		public static bool runInBackground { get; set; }

		public static string temporaryCachePath
		{
			get { return persistentDataPath; }
		}

		public static string streamingAssetsPath
		{
			get { return dataPath; }
		}

		public static bool isEditor
		{
			get { return false; }
		}

		public static bool isMobilePlatform
		{
			get { return true; }
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static SystemLanguage systemLanguage
		{
			get { return SystemLanguage.English; }
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit ()
		{
			Engine.Quit();
		}

		public static void LoadLevel (string name)
		{
			Engine.LoadLevel(name);
		}

		public static void LoadLevel (int index)
		{
			Engine.LoadLevel(index.ToString());
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum SystemLanguage
	{
		English = 10
	}
}
