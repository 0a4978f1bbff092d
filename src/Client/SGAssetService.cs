/*
 * Runs asset load requests for the client. Requests arrive as events and are queued, and a
 * coroutine processes each one: it downloads missing asset bundles, loads bundles and assets
 * through the module, creates the requested instances and reports progress. Reference counts on
 * bundles and assets are pushed before any work and popped at the end. The manifest that maps
 * asset names to bundles is read from a per-build cache file when the service starts, and it is
 * merged or replaced when manifest update events arrive.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Newtonsoft.Json;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;

namespace RENNOTIA.Client {
  [JsonObject(MemberSerialization.OptIn)]
  public class SGAssetService : SGMonoBehaviourService, ISGAssetService {
    private SGAsyncActionQueue<ISGAssetServiceLoadRequest> m_queue;

    /// <summary>
    /// Forwarded to the queue, so reading or setting it, including from JSON, creates the queue
    /// first.
    /// </summary>
    [JsonProperty("parallel_loads")]
    public int ParallelLoads { 
      get { return Queue.ParallelCount; } 
      set { Queue.ParallelCount = value; }
    }

    /// <summary>
    /// -1 when no manifest has been loaded yet.
    /// </summary>
    public int ManifestRevision { get { return Manifest == null ? -1 : Manifest.Revision; } }

    public SGAssetServiceManifest Manifest { get; private set; }

    protected ISGAssetServiceModule Module { get; private set; }

    private SGAsyncActionQueue<ISGAssetServiceLoadRequest> Queue {
      get {
        if(m_queue == null) m_queue = new SGAsyncActionQueue<ISGAssetServiceLoadRequest>(DoProcessLoadRequest, -1);
        return m_queue;
      }

      set { m_queue = value; }
    }

    public string CachedManifestPath { get { 
        return Application.persistentDataPath + "/cachedManifest_"+this.Client.BranchBuildID+".txt";
      }
    }

    private void CreateModule() {
      Module = new SGAssetBundleAssetServiceModule();
    }

    private IEnumerator DoProcessLoadRequest(ISGAssetServiceLoadRequest request) {
		  Resources.UnloadUnusedAssets();

      var bundleDownloads = GatherAssetBundleNeedingDownload(request);
      var bundleLoads = GatherAssetBundleNeedingLoad(request);
		  var assetLoad = GatherAssetsNeedingLoad(request);
		
      var remainingBundles = new List<SGAssetBundleManifest>();
      // Progress weight is the size of each uncached bundle to download, plus 1 per bundle to
      // load, plus the size of each asset to load. E.g. one uncached bundle of 1000, two bundles
      // to load and one asset of 500 give 1502.
      long totalWeight = CalculateTotalItemWeight(bundleDownloads, bundleLoads, assetLoad);
      long currentWeight = 0;

		  request.OnStarted.Invoke();

      // Push the number of times that bundle is in use to ensure memory is properly disposed of
      foreach(var load in bundleLoads) load.PushLoadReferenceCount();
      // Only items with Load push a count, while the pop further down depends on Unload, so the
      // two flags together decide whether an asset keeps a reference after the request.
      foreach(var item in request.Items) {
		    if(item.Load) {
          SGAssetManifest asset = null;
          if(Manifest.ClientAssets.TryGetValue(item.AssetName, out asset)) asset.PushReferenceCount();
		    }
      }

      // Each uncached bundle is broadcast and from then on is only watched through IsCached,
      // DownloadProgress and Exception below.
      foreach(SGAssetBundleManifest download in bundleDownloads) {
        if(!download.IsCached) {
          remainingBundles.Add(download);
          Broadcast(download);
          yield return null;
        }
      }

      while(remainingBundles.Count > 0) {
        long currentProgress = currentWeight;
        // Walks backwards so RemoveAt does not skip the next bundle. A partly downloaded bundle
        // adds DownloadProgress times Size: with 1502 total and a bundle of 1000 at half, progress
        // is 500/1502.
        for(int index = remainingBundles.Count - 1; index >= 0; --index) {
          var download = remainingBundles[index];

          // A failure in any one bundle, or a cancellation, ends the whole request and OnComplete
          // is not raised.
          if(download.Exception != null) {
            request.OnException.Invoke(download.Exception);
            yield break;
          }

          if(request.HasBeenCancelled) {
            Debug.Log("AssetService: Asset request cancelled.");
            yield break;
          }

          currentProgress += (long)(download.DownloadProgress * download.Size);

          if(download.IsCached) {
            remainingBundles.RemoveAt(index);
            currentWeight += download.Size;
          }
        }

        request.OnProgress.Invoke((float)currentProgress / (float)totalWeight);

        yield return null;
      }

      // Bundles load synchronously. A bundle that fails to load is deleted from the client's
      // bundle store before the error is reported, and each loaded bundle adds 1 to the weight.
      foreach(var load in bundleLoads) {
        try {
          if(!load.IsLoaded) {
            Module.Load(load);
          }
        } catch(Exception e) {
          this.Client.AssetBundles.Delete(load);
          request.OnException.Invoke(e);
          yield break;
        }

        currentWeight += 1;
      }
		
      foreach(var load in assetLoad) {
        // Unload is passed to the module along with the request's Asyncronous flag, and the loop
        // then polls LoadProgress until it reaches 1, reporting progress each frame.
        StartCoroutine(Module.Load(load, Unload, request.Asyncronous));
        while(load.LoadProgress < 1) {
          request.OnProgress.Invoke((currentWeight + load.LoadProgress * load.Size) / totalWeight);
          yield return null;
        }
		
		
		    // A load that finishes with no asset is reported and its progress is reset to 0, but
		    // the remaining assets still load.
		    if(load.Asset == null) {
			    string bundle = load.Bundle == null ? "null" : load.Bundle.Name;
          load.LoadProgress = 0;
			    var ex = new SGAssetException(load.Name, "Failed to load asset \""+load.Name+"\" from bundle \""+bundle+"\"!");
          request.OnException.Invoke(ex);
          LogException(ex);
	      }
	  
        currentWeight += load.Size;

        request.OnProgress.Invoke((float)currentWeight / (float)totalWeight);
      }

      // Instantiates every item whose asset is now loaded, whether or not its Load flag was set;
      // the callback receives each instance with its index from 0 to InstantiateCount - 1.
      foreach(var item in request.Items) {
        SGAssetManifest asset = null;
        if(Manifest.ClientAssets.TryGetValue(item.AssetName, out asset) && asset.IsLoaded) {
          for(int i = 0; i < item.InstantiateCount; ++i) {
            GameObject instance = this.CreateInstance<GameObject>(item.AssetName);
            item.OnInstantiated.Invoke(instance, i);
          }
        }
      }
	  
      request.OnProgress.Invoke((float)currentWeight / (float)totalWeight);

      foreach(var item in request.Items) {
        if(item.Unload) {
          SGAssetManifest asset = null;
          if(Manifest.ClientAssets.TryGetValue(item.AssetName, out asset)) asset.PopReferenceCount();
        }
      }

      foreach(var load in bundleLoads) load.PopLoadReferenceCount();

		  request.OnComplete.Invoke();
		
		Resources.UnloadUnusedAssets();
    }

    private long CalculateTotalItemWeight(SGAssetBundleManifest[] bundleDownloads, SGAssetBundleManifest[] bundleLoads, SGAssetManifest[] assetLoad) {
      long total = 0;
      foreach(var download in bundleDownloads) { if(!download.IsCached) total += download.Size; };
      total += 1 * bundleLoads.Length;
      foreach(var load in assetLoad) total += load.Size;

      return total;
    }

    /// <summary>
    /// Only the bundle module downloads bundles, so with any other module the result is empty.
    /// Every item is checked regardless of Load, so a missing name with Load set is reported here
    /// and again by the two gathers below.
    /// </summary>
    private SGAssetBundleManifest[] GatherAssetBundleNeedingDownload(ISGAssetServiceLoadRequest request) {
      List<SGAssetBundleManifest> bundles = new List<SGAssetBundleManifest>();
      if(Module is SGAssetBundleAssetServiceModule) {
        foreach(var item in request.Items) {
          SGAssetManifest manifest;
          if(Manifest.ClientAssets.TryGetValue(item.AssetName, out manifest)) {
            if(manifest.Bundle != null) GatherAssetBundleNeedingDownload(bundles, manifest.Bundle);
          } else {
            var ex = new SGAssetManifestNotFoundException(item.AssetName);
            request.OnException.Invoke(ex);
            LogException(LogLevel.Critical, ex);
		      }
        }
      }
	  
      return bundles.ToArray();
    }

    /// <summary>
    /// Dependencies are walked even when this bundle is cached, and Reset is called on each bundle
    /// before it is added for download.
    /// </summary>
    private void GatherAssetBundleNeedingDownload(List<SGAssetBundleManifest> bundles, SGAssetBundleManifest bundle) {
      if(!bundle.IsCached && !bundles.Contains(bundle)) {

        bundle.Reset();

        bundles.Add(bundle);
      }
	  
      foreach(var dependancy in bundle.Dependancies) {
        GatherAssetBundleNeedingDownload(bundles, dependancy);
      }
    }

    private SGAssetBundleManifest[] GatherAssetBundleNeedingLoad(ISGAssetServiceLoadRequest request) {
      List<SGAssetBundleManifest> bundles = new List<SGAssetBundleManifest>();
      if(Module is SGAssetBundleAssetServiceModule) {
        foreach(var item in request.Items) {
          if(!item.Load) continue;

          SGAssetManifest manifest;
          if(Manifest.ClientAssets.TryGetValue(item.AssetName, out manifest)) {
            if(manifest.Bundle != null) GatherAssetBundleNeedingLoad(bundles, manifest.Bundle);
          } else {
            var ex = new SGAssetManifestNotFoundException(item.AssetName);
            request.OnException.Invoke(ex);
            LogException(LogLevel.Critical, ex);
          }
        }
      }
      return bundles.ToArray();
    }

    /// <summary>
    /// Includes cached bundles too; each bundle and each of its dependencies appears once.
    /// </summary>
    private void GatherAssetBundleNeedingLoad(List<SGAssetBundleManifest> bundles, SGAssetBundleManifest bundle) {
      if(!bundles.Contains(bundle)) bundles.Add(bundle);
      foreach(var dependancy in bundle.Dependancies) {
        GatherAssetBundleNeedingLoad(bundles, dependancy);
      }
    }

    /// <summary>
    /// Skips assets already loaded and lists each asset once even when several items name it.
    /// </summary>
    private SGAssetManifest[] GatherAssetsNeedingLoad(ISGAssetServiceLoadRequest request) {
      List<SGAssetManifest> assets = new List<SGAssetManifest>();
      foreach(var item in request.Items) {
        if(!item.Load) continue;

        SGAssetManifest manifest;
        if(Manifest.ClientAssets.TryGetValue(item.AssetName, out manifest)) {
          if(!manifest.IsLoaded) {
            if(!assets.Contains(manifest)) assets.Add(manifest);
          }
        } else {
          var ex = new SGAssetManifestNotFoundException(item.AssetName);
          request.OnException.Invoke(ex);
          LogException(ex);
        }
      }
      return assets.ToArray();
    }

    /// <summary>
    /// Passed to the module as the unload callback; it clears the manifest's asset and then frees
    /// unused resources.
    /// </summary>
    private void Unload(SGAssetManifest asset) {
      if(asset.Asset != null) {
        Module.Unload(asset.Asset);
        asset.SetAsset(null, null);

        Resources.UnloadUnusedAssets();
      }
    }

    /// <summary>
    /// Keeps every font used by a UI Text in the scene and unloads all other loaded fonts.
    /// </summary>
    private void ForceUnloadFonts() {
      if(Module is SGAssetBundleAssetServiceModule) {
        List<Font> inUse = new List<Font>();
        foreach(var text in GameObject.FindObjectsOfType<Text>()) {
          if(!inUse.Contains(text.font)) inUse.Add(text.font);
        }

        foreach(var font in Resources.FindObjectsOfTypeAll<Font>()) {
          if(!inUse.Contains(font)) Resources.UnloadAsset(font);
        }
      }
    }

    /// <summary>
    /// Removes the two handlers registered in StartService.
    /// </summary>
    protected override void OnDestroy() {
      this.Remove<ISGAssetServiceManifestUpdateEvent>(HandleManifestUpdated);
      this.Remove<ISGAssetServiceLoadRequest>(HandleLoadRequest);

      base.OnDestroy();
    }

    /// <summary>
    /// The module must exist before the cached manifest is read through it.
    /// </summary>
    public override void StartService() {
      base.StartService();

      CreateModule();

      this.Add<ISGAssetServiceManifestUpdateEvent>(HandleManifestUpdated);
      this.Add<ISGAssetServiceLoadRequest>(HandleLoadRequest);
    
      Manifest = Module.LoadCachedManifest(CachedManifestPath);
      if(Manifest != null) Broadcast(Manifest);
    }

    public bool IsLoaded(string name) { return Manifest.ClientAssets[name].IsLoaded; }

    /// <summary>
    /// Throws when the name is unknown or the asset is not loaded. The clone is named after the
    /// manifest key and gets an SGAssetServiceAssetInstance registered with the manifest's instance
    /// count. T decides whether the GameObject, an interface component or a component of that type
    /// is returned.
    /// </summary>
    public T CreateInstance<T>(string asset) where T : class {
      SGAssetManifest manifest = null;

      if(!Manifest.ClientAssets.TryGetValue(asset, out manifest)) { throw new SGAssetManifestNotFoundException(asset); }
      if(manifest.Asset == null) { throw new SGAssetNotLoadedException(asset); }

      Type type = typeof(T);

      GameObject instance = UnityEngine.Object.Instantiate(manifest.Asset) as GameObject;
      instance.name = asset;
      SGAssetServiceAssetInstance si = instance.AddComponent<SGAssetServiceAssetInstance>();

      manifest.PushInstanceCount(si);

      if(type == typeof(GameObject)) { return instance as T; } 
      else if(type.IsInterface) { return instance.GetIComponent<T>(); } 
      else { return instance.GetComponent(type) as T; }
    }

    /// <summary>
    /// When the event carries a manifest, it is merged through the module; the result is then
    /// reset, unused fonts are freed, and it is set up, broadcast and cached. If the event's
    /// revision still differs from the result, the event's manifest replaces it and is written to
    /// the cache path through the client's serializer.
    /// </summary>
    protected virtual void HandleManifestUpdated(ISGAssetServiceManifestUpdateEvent evt) {
	  if(evt.Manifest != null)
      	Manifest = Module.HandleManifestUpdated(Manifest, evt.Manifest);
      if(Manifest == null) { return; }

      Manifest.Reset();
      ForceUnloadFonts();
      Manifest.Setup();
	
      Broadcast(Manifest);

      Module.CacheManifest(Manifest, CachedManifestPath);

      if(evt.Manifest != null && (Manifest == null || Manifest.Revision != evt.Manifest.Revision)) {
        Manifest = evt.Manifest;
        Broadcast(Manifest);

        Manifest.Setup();

        var serialized = this.Client.Serializer.Serialize(Manifest);
        File.WriteAllText(CachedManifestPath, serialized);
      } else {
        Broadcast(Manifest);
      }
    }

    /// <summary>
    /// Queues the request and starts the queue coroutine only when it is not already running, so
    /// all requests go through the one queue.
    /// </summary>
    protected virtual void HandleLoadRequest(ISGAssetServiceLoadRequest request) {
      Queue.Push(request);
      if(!Queue.Running) StartCoroutine(Queue.Start());
    }
  }
}
