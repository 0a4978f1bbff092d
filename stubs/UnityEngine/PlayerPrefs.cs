// Stand-in for the Unity engine's PlayerPrefs: keys kept in a file under persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values = new Dictionary<string, object>();

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		internal static void Load ()
		{
			s_values = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)) : new Dictionary<string, object>();
		}

		public static void Save ()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(s_values));
		}

		static void Set (string key, object value)
		{
			s_values[key] = value;
			// Each change writes the whole file at once, whereas Unity keeps changes in memory
			// until Save is called or the application quits.
			Save();
		}

		public static bool HasKey (string key)
		{
			return s_values.ContainsKey(key);
		}

		public static void DeleteKey (string key)
		{
			s_values.Remove(key);
			Save();
		}

		public static void SetInt (string key, int value)
		{
			Set(key, value);
		}

		public static void SetString (string key, string value)
		{
			Set(key, value);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return HasKey(key) ? System.Convert.ToInt32(s_values[key]) : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return HasKey(key) ? System.Convert.ToString(s_values[key]) : defaultValue;
		}
	}
}
