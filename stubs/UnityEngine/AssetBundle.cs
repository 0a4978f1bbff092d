// Stand-in for the Unity engine's AssetBundle: a bundle file is a JSON object of named assets (view documents, texts, blank art).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		JObject m_assets;
		Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

		public static AssetBundle CreateFromFile (string path)
		{
			return File.Exists(path) ? CreateFromBytes(File.ReadAllBytes(path)) : null;
		}

		internal static AssetBundle CreateFromBytes (byte[] bytes)
		{
			try
			{
				return new AssetBundle { m_assets = JObject.Parse(Encoding.UTF8.GetString(bytes)) };
			}
			catch (Exception)
			{
				return null;
			}
		}

		public Object Load (string name, Type type)
		{
			Object asset;
			if (!m_loaded.TryGetValue(name, out asset))
			{
				JToken token = m_assets[name];
				if (token == null) return null;
				asset = LoadAsset(name, Encoding.UTF8.GetBytes(token.Type == JTokenType.String ? (string)token : token.ToString()), type);
				m_loaded[name] = asset;
			}
			return asset;
		}

		public AssetBundleRequest LoadAsync (string name, Type type)
		{
			return new AssetBundleRequest { asset = Load(name, type), isDone = true, progress = 1f };
		}

		public void Unload (bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object o in m_loaded.Values) Destroy(o);
			m_loaded.Clear();
		}

		/// <summary>Makes an asset of the asked type from its stored bytes: a view document for a GameObject, text otherwise, blank art for textures and sprites.</summary>
		internal static Object LoadAsset (string name, byte[] bytes, Type type)
		{
			if (type == typeof(GameObject) || (type == typeof(Object) && ViewDocument.IsDocument(bytes))) return ViewDocument.Load(name, bytes);
			if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D(1, 1) { name = name };
			if (type == typeof(Sprite)) return new Sprite { name = name };
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(Font)) return new Font { name = name };
			return new TextAsset(name, bytes);
		}
	}

	public sealed class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}
}
