/*
 * Reads the asset_bundles array through a write-only private property. Its setter logs each bundle
 * name and indexes the bundles by name into AssetBundles, which callers use for lookup.
 */
using UnityEngine;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSSlotGameAssetBundleVersionServerResponse : QHSServerResponse
	{

        [JsonProperty("asset_bundles")]
        private SGAssetBundleManifest[] AssetBundlesParser
        {
            set 
            { 
                Dictionary <string, SGAssetBundleManifest> dico = new Dictionary<string, SGAssetBundleManifest>();
                foreach (SGAssetBundleManifest bundle in value)
                {
                    Debug.Log(bundle.Name);
                    // Dictionary.Add throws on a repeated or null name, so two bundles with the
                    // same name stop deserialization instead of overwriting one another.
                    dico.Add(bundle.Name, bundle);
                }
                AssetBundles = dico;
            }
        }

        public IDictionary<string, SGAssetBundleManifest> AssetBundles { get;  private set; }
	}
}
