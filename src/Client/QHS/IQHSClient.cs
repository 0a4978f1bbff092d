/*
 * Top-level client contract that gathers the game's services behind one object. Code holding an
 * IQHSClient reaches the server, account, billing, slots, popups, screens, audio and the other
 * services through its properties. DoLoad is an IEnumerator whose two flags, both false by
 * default, override the first MVC asset and sign out. SignOut is a plain call.
 */
using System;
using System.Collections;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSClient : IDisposable, ISGClient
	{
		SGUICanvasView Canvas { get; }
		IQHSServerService ServerService { get; }
		ISGFacebookService Facebook { get; }
		IQHSAccountService Account { get; }
		QHSAppDataController AppData { get; }
		IQHSBillService Biller { get; }
		IQHSSlotGameService SlotsService { get; }
		IQHSAnalyticsService Analytics { get; }
		IQHSStoreService Stores { get; }
        IQHSPopupService Popups { get; }
        RENNOTIA.Client.QHS.Settings.IQHSSettingsService Settings { get; }
		IQHSAudioService Audio { get; }
		IQHSNotificationService Notification { get; }
		IQHSCampaignTrackingService CampaignTracking { get; }
		IQHSMonitorService Monitor { get; }
		IQHSSocialService SocialService{ get; }
		IQHSReferrerService ReferrerService{ get; }
		IQHSRateUsService RateUs { get; }
		IQHSScreensService Screens { get; }
		
		/// <summary>
		/// Read-only flag exposed beside ConfigurationFileName.
		/// </summary>
		bool IsDevelopmentBuild { get; }

		string ConfigurationFileName { get; }

		IEnumerator DoLoad (bool overrideFirstMVCAsset = false, bool signout = false);

		void SignOut ();
	}
}
