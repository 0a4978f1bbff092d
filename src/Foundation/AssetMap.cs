/*
 * Collects a game's asset configs and serves the text of their files by key, while art, sounds,
 * fonts and coordinates are built directly from the key given. Load runs the two subclass hooks in
 * a fixed order and moves loadingState from Loading to Loaded around them. Text lookups walk the
 * configs that InitAssetConfigs filled and cache each text they find. Unload drops that cache
 * only.
 */
namespace RENNOTIA.Foundation
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using RENNOTIA.Foundation.Slot;
	using UnityEngine;

	/// <summary>
	/// The assets of a game: subclasses list their bundles and files in InitAssetConfigs and take
	/// their assets in InitializeAssets. Text files (math, paylines) are read from the game's bundle
	/// in the slot cache, or else from Resources under Slots/&lt;bundle name&gt;/; art, sounds and
	/// coordinates come from the renderer stand-in, blank.
	/// </summary>
	public class AssetMap : ILoadable
	{
		protected float viewWidth  = 1f;
		protected float viewHeight = 1f;

		/// <summary>
		/// Emptied at the start of every Load and refilled by InitAssetConfigs; GetTextAssetData
		/// searches it in insertion order.
		/// </summary>
		readonly PhantomArrayList<AssetConfig> m_assetConfigs = new PhantomArrayList<AssetConfig>();
		/// <summary>
		/// Cache of file text by key: filled by GetTextAssetData and emptied only by Unload, so a
		/// second Load keeps texts read earlier.
		/// </summary>
		readonly Dictionary<string, string> m_texts = new Dictionary<string, string>();
		readonly ResourceHolder m_resourceHolder = new ResourceHolder();
		LoadingState m_loadingState = LoadingState.None;

		public AssetMap(Atlas atlasIn)
		{
		}

		public AssetMap(ILoader loader) : this(loader as Atlas)
		{
		}

		public LoadingState loadingState { get { return m_loadingState; } }
		public Action doneLoadingAssetMapCallBack { get; set; }
		public ResourceHolder resourceHolder { get { return m_resourceHolder; } }
		public PhantomArrayList<AssetConfig> assetConfigs { get { return m_assetConfigs; } }

		protected virtual void InitAssetConfigs()
		{
		}

		protected virtual void InitializeAssets()
		{
		}

		public void Load()
		{
			m_loadingState = LoadingState.Loading;
			// Configs are cleared before InitAssetConfigs so a repeated Load does not list them
			// twice. InitializeAssets runs after it because its text lookups need the configs.
			m_assetConfigs.Clear();
			InitAssetConfigs();
			InitializeAssets();
			m_loadingState = LoadingState.Loaded;
			if (doneLoadingAssetMapCallBack != null) { doneLoadingAssetMapCallBack(); }
		}

		/// <summary>
		/// The configs and the loaded state stay as they are; only cached texts are dropped and the
		/// state is marked Unloaded.
		/// </summary>
		public void Unload()
		{
			m_texts.Clear();
			m_loadingState = LoadingState.Unloaded;
		}

		/// <summary>
		/// The text of a file of this map's configs; throws when no bundle or resource has it.
		/// </summary>
		public string GetTextAssetData(string key)
		{
			string text;
			// A cached key is returned without opening any bundle.
			if (m_texts.TryGetValue(key, out text)) { return text; }
			foreach (AssetConfig config in m_assetConfigs)
			{
				foreach (AssetData data in config.filesToLoad)
				{
					// Several configs may list the same key. The first one whose load succeeds
					// wins, and a failed load moves on to the next config.
					if (data.key != key) { continue; }
					TextAsset asset = LoadText(config.bundleName, data.name);
					// The text is cached under the key and returned in one step.
					if (asset != null) { return m_texts[key] = asset.text; }
				}
			}
			throw new FileNotFoundException("No text asset " + key + " in the bundles of " + GetType().Name);
		}

		static TextAsset LoadText(string bundleName, string name)
		{
			// The bundle path is the persistent-data prefix followed by the bundle name. With no
			// prefix, the bundle step is skipped.
			string path = PhantomAssetBundle.PersistentDataRelativePath + bundleName;
			AssetBundle bundle = PhantomAssetBundle.PersistentDataRelativePath != null ? AssetBundle.CreateFromFile(path) : null;
			// Once the bundle opens, its result is returned even if null, so Resources is not
			// tried for a name missing from an opened bundle.
			if (bundle != null) { return bundle.Load(name, typeof(TextAsset)) as TextAsset; }
			// Example: bundle "mayan.unity3d" and file "math" give Resources path
			// "Slots/mayan/math"; directory and extension are stripped from the bundle name.
			return Resources.Load<TextAsset>("Slots/" + Path.GetFileNameWithoutExtension(bundleName) + "/" + name);
		}

		public TextAsset GetTextAsset(string key)
		{
			// Wraps the cached or loaded text, encoded as UTF-8, in a new TextAsset named by the
			// key; a missing key throws as GetTextAssetData does.
			return new TextAsset(key, System.Text.Encoding.UTF8.GetBytes(GetTextAssetData(key)));
		}

		public MathLoader GetMathLoader(string key, bool bEncrypted, bool bCompressed)
		{
			return new MathLoader(GetTextAssetData(key));
		}

		public MathLoader GetMathLoader(string key)
		{
			return GetMathLoader(key, false, false);
		}

		public CoordLoader GetCoordLoader(string key)
		{
			return new CoordLoader(key);
		}

		public PhantomTileMap GetPhantomTileMap(string[] tileNames)
		{
			return new PhantomTileMap(tileNames);
		}

		public PhantomTileMap GetPhantomTileMap(string tileName)
		{
			return GetPhantomTileMap(new string[] { tileName });
		}

		public AnimatingAEComposition GetAeComposition(string key)
		{
			return new AnimatingAEComposition(key);
		}

		public PhantomFont GetPhantomFont(string sheet, string prefix)
		{
			return new PhantomFont(sheet, prefix);
		}

		public virtual PhantomSample GetPhantomSample(string key)
		{
			return new PhantomSample(key);
		}

		public PhantomTexture GetPhantomTextureFromJSON(string name)
		{
			return new PhantomTexture(null);
		}

		public NewPhantomParticleSystem GetNewParticleSystem(string key)
		{
			return new NewPhantomParticleSystem(key);
		}
	}
}
