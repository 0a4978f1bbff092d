/*
 * Top-level manifest holding a revision, client and slot bundles by name, and a map from alias
 * keys to asset names. In JSON the bundles are arrays under short keys, and the setters rebuild
 * name-keyed dictionaries, where a duplicate name throws. After deserialization, Setup links each
 * client bundle's dependencies, gathers every client asset into ClientAssets by name, then applies
 * ClientAssetMap.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client
{
    [System.Serializable]
    public class SGAssetServiceManifest
    {
        [JsonProperty("revision")]
        public    int                             Revision        { get; private set; }
        [JsonProperty("cb")]
        private   SGAssetBundleManifest[]          ClientBundlesJson
        {
            get
            {
                if( ClientBundles == null)
                    return null;
                var map = new SGAssetBundleManifest[ClientBundles.Count];
                ClientBundles.Values.CopyTo(map, 0);
                return map;
            }
            // Dictionary.Add throws ArgumentException when two bundles share a Name.
            set
            {
                ClientBundles = new Dictionary<string, SGAssetBundleManifest>();
                foreach( var map in value )
                    ClientBundles.Add( map.Name, map );
            }
        }
        [JsonIgnore]
        public    IDictionary<string, SGAssetBundleManifest>  ClientBundles   { get; set; }
        [JsonProperty("sb")]
        protected SGSlotAssetBundleManifest[]     SlotBundlesJson
        {
            get
            {
                if( SlotBundles == null)
                    return null;
                var map = new SGSlotAssetBundleManifest[SlotBundles.Count];
                SlotBundles.Values.CopyTo(map, 0);
                return map;
            }
            set
            {
                SlotBundles = new Dictionary<string, SGSlotAssetBundleManifest>();
                foreach( var map in value )
                    SlotBundles.Add( map.Name, map );
            }
        }
        [JsonIgnore]
        public    IDictionary<string, SGSlotAssetBundleManifest>  SlotBundles   { get; set; }
        [JsonProperty("cm")]
        public    Dictionary<string,string>       ClientAssetMap  { get; set; }

        [JsonIgnore]
        public    IDictionary<string, SGAssetManifest>    ClientAssets    { get; private set; }

        public SGAssetServiceManifest()
        {
            // Stays -1 unless the JSON supplies a revision.
            Revision            = -1;
            ClientBundles       = new Dictionary<string, SGAssetBundleManifest>();
            ClientAssets        = new Dictionary<string, SGAssetManifest>();
            SlotBundles         = new Dictionary<string, SGSlotAssetBundleManifest>();
        }

        public void Setup()
        {
            // An asset name that appears in more than one bundle keeps the entry from the bundle
            // visited last.
            foreach( var client in ClientBundles.Values )
            {
                client.Setup( ClientBundles );
                if( client.Assets != null )
                    foreach( var asset in client.Assets )
                        ClientAssets[asset.Name] = asset;
            }
            if( ClientAssetMap != null )
            {
                // Each entry moves the asset stored under the value name to the key name. For
                // example, a mapping of key "hero" to value "hero_v2" leaves that asset reachable
                // only as "hero". A value name that is not present, including one already moved by
                // an earlier entry, throws KeyNotFoundException.
                foreach( var kp in ClientAssetMap )
                {
                    var asset = ClientAssets[kp.Value];
                    ClientAssets.Remove(kp.Value);
                    ClientAssets.Remove(kp.Key);
                    ClientAssets.Add(kp.Key,asset);
                }
            }
        }

        /// <summary>
        /// Assets are reset while their bundles are still loaded; only then are the bundles reset
        /// and unloaded.
        /// </summary>
        public void Reset()
        {
            foreach( var asset in ClientAssets.Values )
                asset.Reset();
            foreach( var bundle in ClientBundles.Values )
                bundle.Reset();
        }
    }
}
