using Newtonsoft.Json;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
#if UNITY_EDITOR
#endif

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class SGBaseAssetBundleManifest : SGAsyncRequestObject
    {
        [JsonProperty("n")]
        public    string              Name            { get; protected set; }
        [JsonProperty( "name" )]
        private   string              NameOld         { set{ Name = value; } }

        private   long                m_size          = 0;
        [JsonProperty("s")]
        public    long                Size            { get{ return m_size; } protected set{ m_size = value; Weight = (int)value;} }
        [JsonProperty( "size" )]
        private   long                SizeOld         { set{ Size = value; } }


        [JsonProperty("v")]
        public    int                 Version         { get; protected set; }
        [JsonProperty( "version" )]
        private   int                 VersionOld      { set{ Version = value;} }

        [JsonIgnore]
        public    bool                IsCached        { get{ return File.Exists(CachePath.ToSystemPath()); }}
        public    string              CachePath       { get; set; }
        [JsonIgnore]
        public    bool                HasBeenCancelled{ get; set; }
        [JsonIgnore]
        public    float               DownloadProgress{ get; protected set; }
        [JsonIgnore]
        public    UnityEvent          OnDownloadStarted{ get; private set; }
        [JsonIgnore]
        public    UnityEvent<float>   OnDownloadProgress{ get; private set; }
        [JsonIgnore]
        public    UnityEvent          OnDownloadComplete{ get; private set; }
        [JsonIgnore]
        public    bool                IsDecompressed{ get; set; }
        [JsonIgnore]
        public    float               DecompressionProgress{ get; set; }
        [JsonIgnore]
        public    UnityEvent          OnDecompressionStarted{ get; private set; }
        [JsonIgnore]
        public    UnityEvent<float>   OnDecompressionProgress{ get; private set; }
        [JsonIgnore]
        public    UnityEvent          OnDecompressionComplete{ get; private set; }

        protected SGBaseAssetBundleManifest()
        {
            float downloadDecompressRatio = Client != null && Client.AssetBundles != null ? Client.AssetBundles.DownloadDecompressSplitFactor : 0.5f;
            OnDownloadStarted           = new UnityEvent();
            OnDownloadStarted           .AddListener(()=>{DownloadProgress = 0;OnStarted.Invoke();});
            OnDownloadProgress          = new ProgressEvent();
            OnDownloadProgress          .AddListener((float progress)=>{DownloadProgress = progress;OnProgress.Invoke(downloadDecompressRatio  * progress);});
            OnDownloadComplete          = new UnityEvent();
            OnDownloadComplete          .AddListener(()=>{DownloadProgress = 1f;OnProgress.Invoke(downloadDecompressRatio );});
            OnDecompressionStarted      = new UnityEvent();
            OnDecompressionStarted      .AddListener(()=>{DecompressionProgress = 0; IsDecompressed = false;});
            OnDecompressionProgress     = new ProgressEvent();
            OnDecompressionProgress     .AddListener((float progress)=>{DecompressionProgress = progress;OnProgress.Invoke(downloadDecompressRatio + (1f - downloadDecompressRatio) * progress);});
            OnDecompressionComplete     = new UnityEvent();
            OnDecompressionComplete     .AddListener(()=>{DecompressionProgress = 1f;IsDecompressed=true;OnComplete.Invoke();});
        }

        public override void Reset()
        {
            base.Reset();

            HasBeenCancelled     = false;
            IsDone               = false;
            IsDecompressed       = false;
            DownloadProgress     = 0;
            DecompressionProgress= 0;
        }

        public void Cancel()
        {
            HasBeenCancelled     = true;
            IsDone               = false;
            IsDecompressed       = false;
            DownloadProgress     = 0;
            DecompressionProgress= 0;
        }
    }
}
