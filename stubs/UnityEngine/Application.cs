// Stand-in for the Unity engine's Application: paths the host gives, links printed, quit and level loads handed to the host.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get; internal set; }
		public static string dataPath { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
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
	}

	public enum NetworkReachability
	{
		ReachableViaLocalAreaNetwork
	}
}
