// Stand-in for the Unity engine's Resources: files under the host's assets/Resources folder.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		public static string Root
		{
			get { return Path.Combine(Application.dataPath, "Resources"); }
		}

		public static T Load<T> (string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load (string path, Type type)
		{
			string dir = Path.GetDirectoryName(Path.Combine(Root, path));
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault();
			if (file == null) return null;
			return AssetBundle.LoadAsset(Path.GetFileName(path), File.ReadAllBytes(file), type);
		}

		public static T[] FindObjectsOfTypeAll<T> () where T : Object
		{
			// This gives only what FindObjectsOfType finds on active objects, unlike Unity, which
			// also returns inactive objects and loaded assets.
			return Object.FindObjectsOfType<T>();
		}

		public static void UnloadAsset (Object asset)
		{
		}

		public static AsyncOperation UnloadUnusedAssets ()
		{
			return new AsyncOperation { isDone = true, progress = 1f };
		}
	}
}
