using System.Collections;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGAssetService : ISGMonoBehaviourService, ISGLogging
	{
		int ManifestRevision { get; }
		SGAssetServiceManifest Manifest { get; }
		bool IsLoaded(string asset);
		/// <summary>
		/// The class constraint means T must be a reference type, such as a component or
		/// GameObject.
		/// </summary>
		T CreateInstance<T>(string asset) where T : class;
	}

	public interface ISGAssetServiceManifestUpdateEvent
	{
		SGAssetServiceManifest Manifest
		{
			get;
		}
	}

	public interface ISGAssetServiceModule
	{
		/// <summary>
		/// Loading and caching both take a cachePath, so callers must pass matching paths to read
		/// back what was cached.
		/// </summary>
		SGAssetServiceManifest LoadCachedManifest(string cachePath);
		void CacheManifest(SGAssetServiceManifest manifest, string cachePath);
		/// <summary>
		/// Gets the current and the updated manifest and returns the one to use from then on.
		/// </summary>
		SGAssetServiceManifest HandleManifestUpdated(SGAssetServiceManifest current, SGAssetServiceManifest updated);
		/// <summary>
		/// This overload takes a bundle manifest and returns nothing; the asset overload yields
		/// over several frames.
		/// </summary>
		void Load(SGAssetBundleManifest bundleManifest);

		/// <summary>
		/// Load an asset with an IEnumerator because loading assets from a bundle might take several frames.
		/// Intended to be used with ISGMonoBehaviour::StartCoroutine().
		/// </summary>
		/// <returns>The mapping between asset names and objects.</returns>
		/// <param name="assetManifest">the asset to load from the bundle</param>
		/// <param name="onUnload">a function to call when the instantiated asset must be unloaded</param>
		/// <param name="asyncronous">If set to <c>true</c> load the asset asyncronously.</param>
		IEnumerator Load(SGAssetManifest assetManifest, UnityAction<SGAssetManifest> onUnload, bool asyncronous);

		/// <summary>
		/// Unload takes the instantiated GameObject, not the manifest that was passed to Load.
		/// </summary>
		void Unload(UnityEngine.GameObject instance);
	}
}
