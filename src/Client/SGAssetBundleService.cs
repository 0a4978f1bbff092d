using UnityEngine;
using UnityEngine.Events;
using System.IO;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Collections;

namespace RENNOTIA.Client
{
	/// <summary>
	/// This service handles downloading asset bundles from the server and notifying any observer (i.e. AssetManager) when
    /// an indivdual bundle is downloaded. This indiviudal per-bundle notification is necessary as bundles can
    /// be downloaded 1x1 on demand by AssetManager. e.x. per slot machine
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGAssetBundleService : SGMonoBehaviourService, ISGAssetBundleService
	{
		#region Internal Classes

		/// <summary>
		/// Deserialized per environment from the service's own JSON; only the tagged properties are
		/// read, so Directory and CacheManifestFile come solely from that data.
		/// </summary>
		[JsonObject(MemberSerialization.OptIn)]
		protected class ConfigurationSettings
		{
			[JsonProperty("url")] public string Url { get; set; }
			[JsonProperty("cache_path")] public string Directory { get; private set; }
			[JsonProperty("cache_manifest_file")] public string CacheManifestFile { get; private set; }
		}

		/// <summary>
		/// Persists bundle name to version in a JSON file; a bundle counts as cached only when both
		/// name and stored version match the manifest.
		/// </summary>
		[JsonObject(MemberSerialization.OptIn)]
		protected class CacheManifest
		{
			IDictionary<string, int> m_cache;

			public CacheManifest(string filePath, ISGSerializationService serializer)
			{
				FilePath = filePath;
				Serializer = serializer;

				// Assumes the path contains a "/"; with none, LastIndexOf returns -1 and Substring
				// throws.
				string dir = FilePath.Substring(0, FilePath.LastIndexOf("/"));
				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}
				Load();
			}

			IDictionary<string, int> Cache { get { return m_cache; } set { m_cache = value; } }
			string FilePath { get; set; }
			ISGSerializationService Serializer { get; set; }

			public bool IsBundleCached(SGBaseAssetBundleManifest bundle)
			{
				// A version mismatch counts as not cached, so a newer server version forces a
				// fresh download.
				return Cache.ContainsKey(bundle.Name) && Cache[bundle.Name] == bundle.Version;
			}

			/// <summary>
			/// A legacy key is migrated only when it exists, and it keeps no version of its own:
			/// the bundle's current version is written in its place.
			/// </summary>
			public void RepairLegacyCache(SGBaseAssetBundleManifest bundle)
			{
				// Replace legacy cache keys that were stored without the .unity3d or .ogv extension
				if (bundle.Name.EndsWith(".unity3d") || bundle.Name.EndsWith(".ogv"))
				{
					string name = bundle.Name;
					// Both extensions are stripped wherever they occur in the name, not just at
					// the end.
					name = name.Replace(".unity3d", string.Empty);
					name = name.Replace(".ogv", string.Empty);
					if (Cache.ContainsKey(name))
					{
						Cache.Remove(name);
						CacheBundle(bundle);
					}
				}
			}

			public void CacheBundle(SGBaseAssetBundleManifest bundle)
			{
				// Every change rewrites the whole file at once, so the manifest on disk always
				// matches memory after each call.
				Cache[bundle.Name] = bundle.Version;

				Save();
			}

			public void UnCacheBundle(SGBaseAssetBundleManifest bundle)
			{
				Cache.Remove(bundle.Name);

				Save();
			}

			void Load()
			{
				if (File.Exists(FilePath))
				{
					try
					{
						// An unreadable or corrupt manifest is treated as an empty cache, which
						// makes every bundle download again rather than failing startup.
						Cache = Serializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath));
					}
					catch (Exception)
					{
						Cache = new Dictionary<string, int>();
					}
				}
				else
				{
					Cache = new Dictionary<string, int>();
				}
			}

			void Save()
			{
				// The directory is checked again here in case it was removed after construction.
				if (!Directory.GetParent(FilePath).Exists)
				{
					Directory.CreateDirectory(Directory.GetParent(FilePath).FullName);
				}

				File.WriteAllText(FilePath, Serializer.Serialize(Cache));
			}
		}

		#endregion
		private bool m_socketDownload = false;

		#region Private Variables
		/// <summary>
		/// Stores a queue of asset bundles from the server that need to be downloaded.
		/// Initialized during StartService()
		/// </summary>
		private Queue<SGBaseAssetBundleManifest> Queue { get; set; }
		/// <summary>
		/// Runs the bundle downloads.
		/// </summary>
		private SGAsyncActionQueue<SGBaseAssetBundleManifest> mDownloadQueue;
		private SGAsyncActionQueue<SGAssetBundleDecompressionWrapper> mDecompressionQueue;
		float m_timeout = 10f;
		[JsonProperty("retries")]
		int m_retries = 3;
		[JsonProperty("parallel_downloads")]
		private int m_parallelDownloads = 1;
		[JsonProperty("parallel_decompressions")]
		private int m_parallelDecompressions = 1;
		private float m_downloadDecompressSplitFactor = 0.5f;
		#endregion

		#region Private Properties
		[JsonProperty("client_configurations")]
		protected Dictionary<SGEnvironment, ConfigurationSettings> ClientConfigurations { get; private set; }
		[JsonProperty("slot_configurations")]
		protected Dictionary<SGEnvironment, ConfigurationSettings> SlotConfigurations { get; private set; }
		private ConfigurationSettings ClientConfiguration { get; set; }
		private ConfigurationSettings SlotConfiguration { get; set; }
		[JsonProperty("timeout")]
		public float Timeout { get { return m_timeout; } private set { m_timeout = value; } }
		public int Retries { get { return m_retries; } private set { m_retries = value; } }
		/// <summary>
		/// Setting this before StartService throws, because mDownloadQueue is only built there;
		/// values below 1 are raised to 1 by the queue.
		/// </summary>
		public int ParallelDownloads { get { return m_parallelDownloads; } set { mDownloadQueue.ParallelCount = m_parallelDownloads = value; } }
		public int ParallelDecompressions { get { return m_parallelDecompressions; } set { mDecompressionQueue.ParallelCount = m_parallelDecompressions = value; } }
		[JsonProperty("socket download")]
		public bool SocketDownload { get { return m_socketDownload; } set { m_socketDownload = value; } }
		protected CacheManifest ClientCache { get; private set; }
		protected CacheManifest SlotCache { get; private set; }
		[JsonProperty("compression")]
		protected ISGCompressionService Compression { get; private set; }
		[JsonProperty("slot_compression")]
		protected ISGCompressionService SlotCompression { get; private set; }
		[JsonProperty("www")]
		protected ISGWWWService WWW { get; private set; }
		[JsonProperty("serializer")]
		protected ISGSerializationService Serializer { get; private set; }
		protected string CacheDirectory { get; private set; }
		#endregion
		# region Public Properties
		[JsonProperty("DownloadDecompressSplitFactor")]
		public float DownloadDecompressSplitFactor { get { return m_downloadDecompressSplitFactor; } set { m_downloadDecompressSplitFactor = value; } }
		#endregion
		#region ISGService Implementation

		/// <summary>
		/// Initializes and starts this service.
		/// </summary>
		public override void StartService()
		{
			// The order below matters: the configurations and caches must exist before the
			// observers are added, since a handler can fire as soon as it is registered.
			base.StartService(); // Must be first thing called.

			// Inialize
			this.Queue = new Queue<SGBaseAssetBundleManifest>();
			this.CacheDirectory = Application.persistentDataPath + "/AssetBundles/";
			// Throws if the JSON has no entry for the current environment.
			this.ClientConfiguration = ClientConfigurations[this.Client.Environment];
			this.SlotConfiguration = SlotConfigurations[this.Client.Environment];
			// The manifest file sits beside the cached bundles, e.g.
			// persistentDataPath/AssetBundles/<cache_path><BuildTarget>/<cache_manifest_file>.
			this.ClientCache = new CacheManifest(this.CacheDirectory + this.ClientConfiguration.Directory + this.Client.BuildTarget.ToString() + "/" +  this.ClientConfiguration.CacheManifestFile, Serializer);
			this.SlotCache = new CacheManifest(this.CacheDirectory + this.SlotConfiguration.Directory + this.Client.BuildTarget.ToString() + "/" + this.SlotConfiguration.CacheManifestFile, Serializer);

			//Add this so PhantomAssetBundle can move files from outside the persistant data path
			RENNOTIA.Foundation.PhantomAssetBundle.PersistentDataRelativePath = (this.CacheDirectory + this.SlotConfiguration.Directory + this.Client.BuildTarget.ToString() + "/");

			// Observe
			this.Add<SGAssetServiceManifest>(HandleAssetServiceManifest, uint.MaxValue);
			// The handlers are registered before the queues are constructed, so a notification
			// delivered at that moment would reach a null mDownloadQueue.
			this.Add<SGBaseAssetBundleManifest>(HandleAssetBundleDownload, uint.MaxValue);

			this.mDownloadQueue = new SGAsyncActionQueue<SGBaseAssetBundleManifest>(StartDownload, this.ParallelDownloads);
			this.mDecompressionQueue = new SGAsyncActionQueue<SGAssetBundleDecompressionWrapper>(StartDecompression, this.ParallelDecompressions);
		}
		#endregion

		#region Public API
		/// <summary>
		/// Only flags the bundles; downloads in progress see HasBeenCancelled when they finish, and
		/// the entries stay in Queue until their completion callbacks dequeue them.
		/// </summary>
		public void CancelAllDownloads()
		{
			foreach (SGBaseAssetBundleManifest manifest in Queue)
			{
				manifest.Cancel ();
			}
		}
		public void Delete(SGBaseAssetBundleManifest bundle)
		{

			// Any bundle that is not the client type is treated as a slot bundle.
			CacheManifest cacheToUse = bundle is SGAssetBundleManifest ? ClientCache : SlotCache;
			cacheToUse.UnCacheBundle(bundle);
			// Clearing CachePath first means IsCached reports false right away, even while the
			// file is still being deleted.
			bundle.CachePath = null;
			string path = GetCachePath(bundle);
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			bundle.Cancel();
		}

		/// <summary>
		/// Update the AssetBundle Service URL to match the url provided by other services like SGWatchService
		/// </summary>
		/// <param name="url">URL that asset bunlde service should use</param>
		public void SetClientUrl(string url)
		{
			this.ClientConfiguration.Url = url;
		}
		public void SetSlotUrl(string url)
		{
			this.SlotConfiguration.Url = url;
		}
		#endregion

		#region Private API

		/// <summary>
		/// Handles notification that an bundle object has been created and added to a shared collection. Note: they know that bundles must
		/// be download because the update function entirely recreates the collection and has to download bundles based on difference
		/// in version ID.
		/// </summary>
		protected void HandleAssetBundleDownload(SGBaseAssetBundleManifest bundle)
		{
			//if the queue contains, it has been cached, or is already installed, do nothing
			if (this.Queue.Contains(bundle) || bundle.IsCached || InstallIncludeInBuild(bundle))
			{
				// InstallIncludeInBuild has side effects: when a copy ships in Resources, it
				// writes that copy to the cache and fires the completion events instead of
				// downloading.
				return;
			}

			// Put the download request into a queue so we don't saturate the network connection.
			this.Queue.Enqueue(bundle);
			// Queue mirrors what is in flight; each completion handler removes one entry,
			// whichever bundle it was for.
			mDownloadQueue.Push(bundle);
			
			if (!mDownloadQueue.Running)
			{
				// Keeps the device awake until the last queued download completes.
				this.Client.SuspendDeviceSleepTimer = true;
				StartCoroutine(this.mDownloadQueue.Start());
			}
		}

		private void HandleAssetServiceManifest(SGAssetServiceManifest manifest)
		{
			// Check to see if the cached bundles are up to date.
			foreach (SGAssetBundleManifest bundle in manifest.ClientBundles.Values)
			{
				this.ClientCache.RepairLegacyCache(bundle);
				if (this.ClientCache.IsBundleCached(bundle))
				{
					// CachePath is set before IsCached is tested, because IsCached appears to
					// depend on it.
					bundle.CachePath = GetCachePath(bundle);
					if (!bundle.IsCached)
					{
						// A client bundle whose manifest entry exists but whose file check fails
						// is fully deleted; a slot bundle below is only uncached.
						Delete(bundle);
						bundle.CachePath = null;
					}
				}
			}
			// Checks the client's current manifest but iterates the incoming one; the two can
			// differ.
			if (this.Client.Assets.Manifest.SlotBundles != null)
			{
				foreach (SGSlotAssetBundleManifest bundle in manifest.SlotBundles.Values)
				{
					this.SlotCache.RepairLegacyCache(bundle);
					if (this.SlotCache.IsBundleCached(bundle))
					{
						bundle.CachePath = GetCachePath(bundle);
						if (!bundle.IsCached)
						{
							this.SlotCache.UnCacheBundle(bundle);
							bundle.CachePath = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Prepare the request that connects to the server and downloads the bundle file.
		/// </summary>
		private IEnumerator StartDownload(SGBaseAssetBundleManifest bundle)
		{
			if (SocketDownload)
			{

				Guid guid = Guid.NewGuid();
				// The download goes to a temporary file named by a GUID;
				// HandleDecompressionComplete deletes it after decompression.
				FileStream fStream = new FileStream(Application.persistentDataPath + "/" + guid.ToString(), FileMode.Create, System.IO.FileAccess.ReadWrite);
				// The downloader runs inside the download queue's coroutine slot, so up to
				// ParallelDownloads run at once.
				SGAssetBundleSocketDownloader downloader = new SGAssetBundleSocketDownloader(bundle, WWW, GetDownloadUrl(bundle), fStream)
				{
					Timeout = this.Timeout,
					Retries = this.Retries,
					Logger = this.Client.Logger,
					OnComplete = HandleDownloadCompleteSocket
				};

				return downloader.Download();
			}
			else
			{ 
				SGAssetBundleDownloader downloader = new SGAssetBundleDownloader(bundle, WWW, GetDownloadUrl(bundle))
				{
					Timeout = this.Timeout,
					Retries = this.Retries,
					Logger = this.Client.Logger,
					OnComplete = HandleDownloadComplete
				};
				return downloader.Download();
			}


		}

		private IEnumerator StartDecompression(SGAssetBundleDecompressionWrapper wrapper)
		{
			// Slot bundles and client bundles can use different compression formats, hence the two
			// services.
			ISGCompressionService compressionService = (wrapper.Bundle is SGSlotAssetBundleManifest) ? SlotCompression : Compression;
			SGAssetBundleDecompressor decompressor = new SGAssetBundleDecompressor(wrapper.Bundle, compressionService, wrapper.srcStream, GetCachePath(wrapper.Bundle), wrapper.Bytes)
			{
				Logger = this.Client.Logger,
				OnComplete = HandleDecompressionComplete
			};
			return decompressor.Decompress();
		}

		/// <summary>
		/// Handle result from asset bundle download.
		/// </summary>
		/// <param name="bundle"></param>
		/// <param name="resultStream"></param>
		private void HandleDownloadCompleteSocket(SGBaseAssetBundleManifest bundle, Stream resultStream)
		{
			// Release the queue so other download requests can be started.
			// Dequeue no matter what.
			this.Queue.Dequeue();
			// If the queue count == 0, there are no more requests.
			if (this.Queue.Count == 0)
			{
				this.Client.SuspendDeviceSleepTimer = false;
			}
			// On failure the temporary file stream is closed, but the GUID-named file itself is
			// left on disk.
			if (bundle.HasBeenCancelled || bundle.Exception != null || resultStream == null)
			{
				if (resultStream != null)
				{
					resultStream.Close();
					resultStream.Dispose();
				}
				// Return from this method if the request is cancelled or a fault has occurred.
				return;
			}

			// Send result over to the decompression service.
			resultStream.Position = 0;
			this.mDecompressionQueue.Push(new SGAssetBundleDecompressionWrapper(bundle, resultStream));
			if (!this.mDecompressionQueue.Running)
			{
				StartCoroutine(this.mDecompressionQueue.Start());
			}
		}

		/// <summary>
		/// Handle result from asset bundle download.
		/// </summary>
		/// <param name="bundle"></param>
		/// <param name="bytes"></param>
		private void HandleDownloadComplete(SGBaseAssetBundleManifest bundle, byte[] bytes)
		{
			// Release the queue so other download requests can be started.
			// Dequeue no matter what.
			this.Queue.Dequeue();

			// If the queue count == 0, there are no more requests.
			if (this.Queue.Count == 0)
			{
				this.Client.SuspendDeviceSleepTimer = false;
			}
			// Return from this method if the request is cancelled or a fault has occurred.
			if (bundle.HasBeenCancelled || bundle.Exception != null || bytes == null)
			{
				return;
			}
			// Send result over to the decompression service.
			this.mDecompressionQueue.Push(new SGAssetBundleDecompressionWrapper(bundle, bytes));
			if (!this.mDecompressionQueue.Running)
			{
				StartCoroutine(this.mDecompressionQueue.Start());
			}
		}

		private void HandleDecompressionComplete(SGBaseAssetBundleManifest bundle)
		{
			// The manifest is written only after decompression, so a crash mid-way leaves the
			// bundle uncached and it downloads again.
			string cachePath = GetCachePath(bundle);
			CacheManifest cacheToUse = bundle is SGAssetBundleManifest ? ClientCache : SlotCache;
			cacheToUse.CacheBundle(bundle);
			bundle.CachePath = cachePath;
		}

		private void HandleDecompressionComplete(SGBaseAssetBundleManifest bundle, Stream srcStream)
		{
			string cachePath = GetCachePath(bundle);
			CacheManifest cacheToUse = bundle is SGAssetBundleManifest ? ClientCache : SlotCache;
			cacheToUse.CacheBundle(bundle);
			bundle.CachePath = cachePath;

			if (srcStream != null)
			{
				srcStream.Dispose();

				// The name is still readable after Dispose, so the temporary file can be deleted
				// once the handle is released.
				FileStream fStream = srcStream as FileStream;
				if (fStream != null)
				{
					File.Delete(fStream.Name);
				}
			}
		}

		private bool InstallIncludeInBuild(SGBaseAssetBundleManifest bundle)
		{
			var path = GetIncludeInBuildRelativePath(bundle);
			var cachePath = GetCachePath(bundle);
			var bin = Resources.Load<TextAsset>(path);
			if (bin != null)
			{
				// File.Create truncates, so a longer existing file keeps no trailing
				// bytes past the written content.
				using (var writer = new BinaryWriter(File.Create(cachePath)))
				{
					var bytes = bin.bytes;
					writer.Write(bytes);
				}
				if (File.Exists(cachePath))
				{
					if (bundle is SGAssetBundleManifest)
					{
						ClientCache.CacheBundle(bundle);
					}
					else
					{
						SlotCache.CacheBundle(bundle);
					}
					// Events fire in the same order a real download produces: complete, then
					// CachePath, then decompression complete.
					bundle.OnComplete.Invoke();
					bundle.CachePath = GetCachePath(bundle);
					bundle.OnDecompressionComplete.Invoke();
					return true;
				}
			}
			return false;
		}

		private string GetDownloadUrl(SGBaseAssetBundleManifest bundle)
		{
            // Kindle builds fetch the tvos package set.
            SGClientPlatform platform = this.Client.Platform == SGClientPlatform.kindle ? SGClientPlatform.tvos : this.Client.Platform;
			var name = bundle.Name;
			// Each URL gets a random query value to get past HTTP caches. Example:
			// <Url>android/reels.3.gz?v=<guid>, where ".gz" stands for whatever FileExtension the
			// slot compression reports.
			var url = (bundle is SGSlotAssetBundleManifest) ? SlotConfiguration.Url + this.Client.BuildTarget.ToString().ToLower() + "/" + bundle.Name + "." + bundle.Version + this.SlotCompression.FileExtension + "?v=" + Guid.NewGuid().ToString()
				: string.IsNullOrEmpty(this.Client.BranchBuildID) ? ClientConfiguration.Url + platform + "/" + bundle.Name + ".unity3d." + bundle.Version + this.Compression.FileExtension + "?v=" + Guid.NewGuid().ToString()
                    : ClientConfiguration.Url + platform + "/" + this.Client.BranchBuildID + "/" + bundle.Name + ".unity3d." + bundle.Version + this.Compression.FileExtension + "?v=" + Guid.NewGuid().ToString();
			return Uri.EscapeUriString(new Uri(url).ToString());
		}
		
		private string GetIncludeInBuildRelativePath(SGBaseAssetBundleManifest bundle)
		{
			// The Resources path keeps the version in the name; the cache path does not, because
			// the version is tracked in the manifest.
			return (bundle is SGSlotAssetBundleManifest) ? "AssetBundles/" + SlotConfiguration.Directory + bundle.Name + "." + bundle.Version
				: "AssetBundles/" + ClientConfiguration.Directory + bundle.Name + ".unity3d" + "." + bundle.Version;
		}

		private string GetCachePath(SGBaseAssetBundleManifest bundle)
		{
			if (bundle is SGSlotAssetBundleManifest)
			{
				return this.CacheDirectory + this.SlotConfiguration.Directory + this.Client.BuildTarget.ToString() + "/" + bundle.Name;
			}
			return this.CacheDirectory + this.ClientConfiguration.Directory + this.Client.BuildTarget.ToString() + "/" + bundle.Name + ".unity3d";
		}
		#endregion
	}
}
