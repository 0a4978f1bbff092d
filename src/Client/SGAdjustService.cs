using com.adjust.sdk;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Campaign tracking through the Adjust SDK, started in StartService with the Settings of the
	/// client's environment.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGAdjustService : SGMonoBehaviourService, ISGAdjustService
	{
		/// <summary>
		/// Revenue is reported in this currency.
		/// </summary>
		protected const string RevenueCurrency = "USD";

		protected abstract SGAdjustServiceSettings Settings { get; }

		public bool Enabled
		{
			get { return Adjust.isEnabled(); }
			set { Adjust.setEnabled(value); }
		}

		public bool Offline
		{
			set { Adjust.setOfflineMode(value); }
		}

		public override void StartService()
		{
			base.StartService();
			StartWitConfig(new AdjustConfig(Settings.AppToken, Settings.Environment));
		}

		public void StartWitConfig(AdjustConfig adjustConfig)
		{
			Adjust.start(adjustConfig);
		}

		public void TrackEvent(string token)
		{
			TrackEvent(new AdjustEvent(token));
		}

		public void TrackEvent(SGAdjustToken token)
		{
			TrackEvent(token.Token);
		}

		public void TrackEvent(AdjustEvent adjustEvent)
		{
			Adjust.trackEvent(adjustEvent);
		}

		public void TrackRevenue(SGAdjustToken eventToken, double revenue)
		{
			AdjustEvent adjustEvent = new AdjustEvent(eventToken.Token);
			adjustEvent.setRevenue(revenue, RevenueCurrency);
			TrackEvent(adjustEvent);
		}

		/// <summary>
		/// Called by the native SDK with the user's attribution data.
		/// </summary>
		public void GetNativeMessage(string sAttributionData)
		{
			Log("Adjust attribution: " + sAttributionData);
		}
	}
}
