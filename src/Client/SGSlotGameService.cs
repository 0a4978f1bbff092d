using System;
using System.Collections;
using Newtonsoft.Json;
using RENNOTIA.Foundation.Slot;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Base of the slot game service: the slot interface and the slot asset version. It answers
	/// the slot download requests (the game's bundle, "&lt;bundle name&gt;.unity3d" of the manifest's
	/// slot bundles, through the asset bundle service) and the slot load requests (the game
	/// loaded through the interface with the player's credits and bets).
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGSlotGameService : SGMonoBehaviourService, ISGSlotGameService
	{
		[JsonProperty("slot_asset_version")]
		private string m_slotAssetVersion;

		public ISGSlotGameInterface Interface { get; protected set; }

		/// <summary>
		/// The interface outlives every slot: the client adds its listeners once, before a game is loaded.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			Interface = gameObject.AddComponent<SGSlotGameController<SlotGame>>();
		}

		public override void StartService()
		{
			base.StartService();
			this.Add<ISGSlotGameDownloadRequest>(HandleSlotGameDownloadRequest);
			this.Add<ISGSlotGameLoadRequest>(HandleSlotGameLoadRequest);
		}

		protected override void OnDestroy()
		{
			if (Client != null)
			{
				this.Remove<ISGSlotGameDownloadRequest>(HandleSlotGameDownloadRequest);
				this.Remove<ISGSlotGameLoadRequest>(HandleSlotGameLoadRequest);
			}
			base.OnDestroy();
		}

		protected virtual void HandleSlotGameDownloadRequest(ISGSlotGameDownloadRequest request)
		{
			StartCoroutine(DoDownloadSlot(request));
		}

		protected virtual void HandleSlotGameLoadRequest(ISGSlotGameLoadRequest request)
		{
			StartCoroutine(DoLoadSlot(request));
		}

		/// <summary>
		/// A bundle already in the cache completes at once; a failed download is tried again at
		/// the next request.
		/// </summary>
		protected virtual IEnumerator DoDownloadSlot(ISGSlotGameDownloadRequest request)
		{
			request.OnStarted.Invoke();
			SGSlotAssetBundleManifest bundle;
			string bundleName = request.SlotInfo.BundleName + ".unity3d";
			if (!Client.Assets.Manifest.SlotBundles.TryGetValue(bundleName, out bundle))
			{
				request.OnException.Invoke(new SGAssetManifestNotFoundException(bundleName));
				yield break;
			}
			if (!bundle.IsCached)
			{
				if (bundle.Exception != null) { bundle.Reset(); }
				Broadcast(bundle);
				// The bundle is done when decompressed, and cached a frame later.
				while (!bundle.IsCached && bundle.Exception == null && !bundle.HasBeenCancelled)
				{
					request.OnProgress.Invoke(bundle.Progress);
					yield return null;
				}
				if (!bundle.IsCached)
				{
					request.OnException.Invoke(bundle.Exception ?? new SGAssetBundleDownloadException("The slot bundle " + bundleName + " was not downloaded."));
					yield break;
				}
			}
			request.SlotInfo.IsCached = true;
			request.OnComplete.Invoke();
		}

		protected virtual IEnumerator DoLoadSlot(ISGSlotGameLoadRequest request)
		{
			Exception error = null;
			UnityAction<ISGSlotGameInterface, Exception> onException = (slot, e) => error = e;
			UnityAction<ISGSlotGameInterface, float> onProgress = (slot, progress) => request.OnProgress.Invoke(progress);
			Interface.OnLoadException.AddListener(onException);
			Interface.OnLoadProgress.AddListener(onProgress);
			request.OnStarted.Invoke();
			yield return StartCoroutine(Interface.DoLoad(request.SlotInfo, Client.Player.Credits, Client.Player.DefaultBet, Client.Player.BetAmounts));
			Interface.OnLoadException.RemoveListener(onException);
			Interface.OnLoadProgress.RemoveListener(onProgress);
			if (error != null) { request.OnException.Invoke(error); }
			else { request.OnComplete.Invoke(); }
		}

		public string SlotAssetVersion
		{
			get { return m_slotAssetVersion; }
			protected set { m_slotAssetVersion = value; }
		}

		/// <summary>
		/// True while a slot is loaded into the interface.
		/// </summary>
		public bool IsPlayingSlot
		{
			get { return Interface != null && Interface.IsLoaded; }
		}
	}
}
