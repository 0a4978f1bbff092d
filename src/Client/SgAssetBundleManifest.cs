/*
 * Describes one client asset bundle: its parent bundle names, a common-bundle flag and its assets,
 * serialized under short JSON keys. Setup receives all bundles by name and turns the parent names
 * into Dependancies. It also registers this bundle as a dependant on each parent and points each
 * asset back at this bundle. Setup must run before the reference-count methods, which walk
 * Dependancies. Two counting schemes share LoadReferenceCount, and a pop that brings it to zero
 * unloads the Unity AssetBundle with Unload(false).
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGAssetBundleManifest : SGBaseAssetBundleManifest, IEnumerable<SGAssetBundleManifest>
    {
        [JsonProperty("pb")]
        protected string[]               ParentBundles  { get; set; }
        [JsonProperty("c")]
        public    bool                   IsCommonBundle { get; set; }
        /// <summary>
        /// The getter copies Assets into a new array on each read. The setter stores a List built
        /// from the deserialized array.
        /// </summary>
        [JsonProperty( "a" )]
        protected SGAssetManifest[]      AssetsJson     { get { return Assets == null ? null : new List<SGAssetManifest>( Assets ).ToArray(); } set { Assets = new List<SGAssetManifest>( value ); } }
        [JsonIgnore]
        public    IEnumerable<SGAssetManifest> Assets { get; protected set; }


        [JsonIgnore]
        public    IEnumerable<SGAssetBundleManifest> Dependancies { get; private set; }
        [JsonIgnore]
        public    IEnumerable<SGAssetBundleManifest> Dependants   { get { return m_dependants; } }
        /// <summary>
        /// True when no other bundle lists this one as a parent.
        /// </summary>
        public    bool                   IsLeaf         { get { return m_dependants == null || m_dependants.Count == 0; } }

        [JsonIgnore]
        public    bool                   IsLoaded        { get { return AssetBundle != null; } }
        [JsonIgnore]
        private   int                    LoadReferenceCount { get; set; }
        [JsonIgnore]
        public    float                  LoadProgress    { get; set; }
        [JsonIgnore]
        public    System.Exception       LoadException   { get; set; }
        [JsonIgnore]
        public    AssetBundle            AssetBundle     { get; private set; }

        private   List<SGAssetBundleManifest> m_dependants   = new List<SGAssetBundleManifest>();

        /// <summary>
        /// bundles[parentName] throws KeyNotFoundException for an unknown parent. Each call appends
        /// to the parents' dependant lists, so a second call would list this bundle twice in each
        /// parent's Dependants.
        /// </summary>
        public void Setup( IDictionary<string, SGAssetBundleManifest> bundles )
        {
            var dependancies = new List<SGAssetBundleManifest>();

            if( ParentBundles != null )
                foreach( var parentName in ParentBundles )
                {
                    var parent = bundles[parentName];
                    dependancies.Add( parent );
                    parent.m_dependants.Add( this );
                }
            Dependancies = dependancies;

            if( Assets != null )
                foreach( var asset in Assets )
                    asset.Bundle = this;
        }

        /// <summary>
        /// Unload(false) frees the bundle but leaves objects already loaded from it alive. The load
        /// count is cleared with it.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            if( IsLoaded )
            {
                AssetBundle.Unload( false );
                AssetBundle         = null;
                LoadProgress        = 0;
                LoadReferenceCount  = 0;
            }
        }

        public void SetAssetBundle( AssetBundle bundle )
        {
            AssetBundle = bundle;
        }

        /// <summary>
        /// Counts this bundle and recursively every dependency, once per path. For example, if A
        /// depends on B and C, and both depend on D, one push on A adds 1 to A, B and C and 2 to D.
        /// </summary>
        public void PushLoadReferenceCount()
        {
            LoadReferenceCount++;
            foreach( var dependancy in Dependancies )
                dependancy.PushLoadReferenceCount();
        }

        /// <summary>
        /// Dependencies are released first. The count is clamped at 0, so extra pops cannot go
        /// negative, and a bundle unloads when its count reaches zero.
        /// </summary>
        public void PopLoadReferenceCount()
        {
            foreach( var dependancy in Dependancies )
                dependancy.PopLoadReferenceCount();

            LoadReferenceCount = Mathf.Max( --LoadReferenceCount, 0 );

            if( LoadReferenceCount == 0 && AssetBundle != null )
            {
                AssetBundle.Unload( false );
                AssetBundle  = null;
                LoadProgress = 0;
            }
        }

        /// <summary>
        /// Only bundles flagged common are counted, but the recursion walks all dependencies, so a
        /// common bundle reached through plain bundles still gets counted.
        /// </summary>
        public void PushCommonBundleReference()
        {
            if( IsCommonBundle )
                LoadReferenceCount++;

            foreach( var dependancy in Dependancies )
                dependancy.PushCommonBundleReference();
        }

        public void PopCommonBundleReference()
        {
            if( IsCommonBundle )
            {
                LoadReferenceCount = Mathf.Max( --LoadReferenceCount, 0 );

                if( LoadReferenceCount == 0 && AssetBundle != null )
                {
                    AssetBundle.Unload( false );
                    AssetBundle  = null;
                    LoadProgress = 0;
                }
            }

            foreach( var dependancy in Dependancies )
                dependancy.PopCommonBundleReference();
        }

        /// <summary>
        /// Yields this bundle and then its direct dependencies only, not their dependencies.
        /// </summary>
        public IEnumerator<SGAssetBundleManifest> GetEnumerator()
        {
            yield return this;
            if( Dependancies != null )
                foreach( var dependant in Dependancies )
                    yield return dependant;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
