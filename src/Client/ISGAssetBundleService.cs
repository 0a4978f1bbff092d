using UnityEngine;

namespace RENNOTIA.Client
{
	public interface ISGAssetBundleService : ISGMonoBehaviourService, ISGLogging
	{
		float DownloadDecompressSplitFactor { get; }
		bool SocketDownload { get; set; }
		/// <summary>
		/// Cancels every pending download at once; this interface offers no cancel for a single
		/// bundle.
		/// </summary>
		void CancelAllDownloads();

		void Delete(SGBaseAssetBundleManifest bundle);
		/// <summary>
		/// Sets the client URL for Asset Bundles. This should never match the CDN or Slot Url.
		/// </summary>
		/// <param name="url">URL.</param>
		void SetClientUrl(string url);

		/// <summary>
		/// Sets the slot URL for asset bundles. This should should match the Slot Url.
		/// </summary>
		/// <param name="url">URL.</param>
		void SetSlotUrl(string url);
	}
}
