/*
 * Loads the asset service manifest from a cache file and saves it back as serialized text, merges
 * an updated manifest into the current one, opens bundles from their cached files and loads
 * GameObject assets from them. LoadCachedManifest deserializes with the client's serializer and
 * then calls Setup to rebuild the links that are not serialized. A bundle must be opened with
 * Load(SGAssetBundleManifest) before any of its assets are loaded, because the asset load reads
 * assetManifest.Bundle.AssetBundle. Unload does nothing here.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    public class SGAssetBundleAssetServiceModule : SGClientObject<ISGClient>, ISGAssetServiceModule
    {
        public SGAssetBundleAssetServiceModule()
        { }

        /// <summary>
        /// Returns null when the file is missing or deserializes to null. Setup runs only on a
        /// non-null result and rebuilds bundle dependencies and the ClientAssets lookup.
        /// </summary>
        public virtual SGAssetServiceManifest LoadCachedManifest( string cachePath )
        {
            SGAssetServiceManifest manifest = null;

            if( File.Exists(cachePath) )
            {
                var cached = File.ReadAllText( cachePath );
                manifest = Client.Serializer.Deserialize<SGAssetServiceManifest>( cached );
                if( manifest != null )
                    manifest.Setup();
            }

            return manifest;
        }

        public virtual void CacheManifest( SGAssetServiceManifest manifest, string cachePath )
        {
            var serial = Client.Serializer.Serialize(manifest);
            File.WriteAllText( cachePath, serial );
        }

        /// <summary>
        /// With no current manifest the updated one is taken whole. Otherwise only ClientAssetMap
        /// is copied, so the current bundle objects and their loaded state are kept.
        /// </summary>
        public virtual SGAssetServiceManifest HandleManifestUpdated( SGAssetServiceManifest current, SGAssetServiceManifest updated )
        {
            if( current == null )
                return updated;
            current.ClientAssetMap = updated.ClientAssetMap;//so far it has the be the only thing that will change
            return current;
        }

        /// <summary>
        /// Opens the bundle only when none is held, so repeated calls reuse the open bundle. Throws
        /// SGException when the cached file cannot be opened.
        /// </summary>
        public virtual void Load( SGAssetBundleManifest bundleManifest )
        {
            if( bundleManifest.AssetBundle == null )
            {
                bundleManifest.SetAssetBundle(AssetBundle.CreateFromFile(bundleManifest.CachePath));
                if( bundleManifest.AssetBundle == null )
                    throw new SGException("Failed to load cached AssetBundle '"+bundleManifest.Name+"' from path '"+bundleManifest.CachePath+"'.");
            }
        }

        /// <summary>
        /// In async mode, LoadProgress follows request.progress each frame until the request is
        /// done. The sync branch still yields once so callers iterate both modes the same way.
        /// </summary>
        public virtual IEnumerator Load( SGAssetManifest assetManifest, UnityAction<SGAssetManifest> onUnloaded, bool asynconous )
        {
            GameObject asset = null;

            if( asynconous )
            {
                var request = assetManifest.Bundle.AssetBundle.LoadAsync(assetManifest.Name, typeof(GameObject));
                yield return request;
                while( !request.isDone )
                {
                    yield return null;
                    assetManifest.LoadProgress = request.progress;
                }
                asset = request.asset as GameObject;
            }
            else
            {
                asset = assetManifest.Bundle.AssetBundle.Load(assetManifest.Name, typeof(GameObject)) as GameObject;
                yield return null;
            }

            // SetAsset runs only for a non-null GameObject, but LoadProgress is set to 1 either
            // way, so a failed load also reports finished.
            if( asset != null )
                assetManifest.SetAsset( asset, onUnloaded );
            assetManifest.LoadProgress = 1;
        }

        public void Unload( GameObject instance )
        { }
    }
}
