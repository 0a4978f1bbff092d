/*
 * A service over the Adjust SDK that is started from an AdjustConfig and tracks events and revenue
 * by token. It can be enabled or disabled, and switched offline.
 */
using com.adjust.sdk;

namespace RENNOTIA.Client
{
	public interface ISGAdjustService : ISGService, ISGLogging
	{
		bool Enabled { get; set; }

		/// <summary>
		/// Offline is write-only, so callers cannot read the current offline state back.
		/// </summary>
		bool Offline { set; }

		void StartWitConfig(AdjustConfig adjustConfig);
		void TrackEvent(string token);
		void TrackEvent(SGAdjustToken token);
		void TrackRevenue(SGAdjustToken eventToken, double revenue);
		void GetNativeMessage(string sAttributionData);
	}
}
