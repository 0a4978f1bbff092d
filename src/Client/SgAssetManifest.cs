/*
 * Describes one asset in a bundle: its name and size from JSON, the loaded GameObject, and a
 * reference count backed by a list of live instances. PushInstanceCount and PopInstanceCount
 * attach and detach an instance and adjust ReferenceCount, which also pushes or pops a
 * common-bundle reference on the owning bundle. When the count drops to zero while an asset is
 * held, the unload callback given to SetAsset is invoked. Reset hands a loaded asset with live
 * instances to a detached copy, and with no instances it unloads at once.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGAssetManifest : SGClientObject<ISGClient>
    {
        [JsonProperty("n")]
        public    string                      Name            { get; protected set; }
        [JsonProperty("s")]
        public    long                        Size            { get; protected set; }
        [JsonIgnore]
        public    GameObject                  Asset           { get; private set; }
        [JsonIgnore]
        public    SGAssetBundleManifest       Bundle          { get; set; }
        [JsonIgnore]
        public    bool                        IsLoaded        { get { return Asset != null; } }
        [JsonIgnore]
        public    float                       LoadProgress    { get; set; }
        [JsonIgnore]
        public    int                         ReferenceCount  { get; private set; }
        [JsonIgnore]
        public    int                         InstanceCount   { get { return Instances.Count; } }
        private   List<SGAssetServiceAssetInstance> m_instances;
        /// <summary>
        /// Created on first read, so InstanceCount never sees null.
        /// </summary>
        private   List<SGAssetServiceAssetInstance> Instances { get { if( m_instances == null ) m_instances = new List<SGAssetServiceAssetInstance>(); return m_instances; } set { m_instances=value; } }

        public    bool                        HasInstance     { get { return InstanceCount > 0; }}
        [JsonIgnore]
        private   UnityAction< SGAssetManifest> OnUnloaded    { get; set; }

        public SGAssetManifest()
        {
            ReferenceCount  = 0;
            Instances = new List<SGAssetServiceAssetInstance>();
        }

        public void SetAsset( GameObject asset, UnityAction<SGAssetManifest> onUnloaded )
        {
            Asset = asset;
            // LoadProgress follows the asset: 1 when one is set, 0 when it is cleared.
            LoadProgress = asset == null ? 0f : 1f;
            OnUnloaded = onUnloaded;
        }

        public void Reset()
        {
            //we need to move all the Instances to the dupplicate and then release all of them.
            if( IsLoaded )
            {
                if( InstanceCount > 0 )
                {
                    // The copy has no Bundle, so its later pops do not touch bundle references.
                    // Its ReferenceCount equals the instance count, so popping every moved
                    // instance brings it to zero and fires OnUnloaded for the copy.
                    var pendingReset = new SGAssetManifest
                    {
                        Name            = this.Name,
                        Size            = this.Size,
                        Asset           = this.Asset,
                        Bundle          = null,
                        LoadProgress    = this.LoadProgress,
                        ReferenceCount  = this.InstanceCount,
                        Instances       = new List<SGAssetServiceAssetInstance>(this.Instances),
                        OnUnloaded      = this.OnUnloaded,
                    };

                    foreach( var instance in Instances )
                        instance.AssetManifest = pendingReset;

                    Instances.Clear();
                    ReferenceCount = 0;
                    LoadProgress = 0f;
                    // Clears this manifest's asset and callback only after the instances have been
                    // repointed.
                    SetAsset(null, null);
                }
                else
                {
                    // With no instances, the unload callback is called while Asset is still set.
                    // This method does not clear Asset itself.
                    Log( LogLevel.Trivial, ".:: Unloading Asset '"+Name+"' ::." );
                    ReferenceCount  = 0;
                    LoadProgress    = 0f;
                    OnUnloaded(this);
                }
            }
        }

        public void PushInstanceCount( SGAssetServiceAssetInstance inst )
        {
            if( Instances == null )
                Instances = new List<SGAssetServiceAssetInstance>();

            Instances.Add(inst);
            inst.AssetManifest = this;
            PushReferenceCount();
        }

        public void PopInstanceCount( SGAssetServiceAssetInstance inst )
        {
            // The count is popped even if inst was not in the list.
            Instances.Remove(inst);
            inst.AssetManifest = null;
            PopReferenceCount();
        }

        public void PushReferenceCount()
        {
            ReferenceCount++;
            if( Bundle != null )
                Bundle.PushCommonBundleReference();
        }

        /// <summary>
        /// The count is clamped, so a pop at zero stays at zero. It fires OnUnloaded again if Asset
        /// is still set, and it still pops the bundle's common reference. For example, a count of 1
        /// drops to 0 and unloads the held asset.
        /// </summary>
        public void PopReferenceCount()
        {
            ReferenceCount = Mathf.Max( --ReferenceCount, 0 );
            if( ReferenceCount <= 0 )
            {
                ReferenceCount = 0;
                if( Asset != null )
                    OnUnloaded(this);
            }

            if( Bundle != null )
                Bundle.PopCommonBundleReference();
        }
    }
}
