/*
 * Popup queue contract. Popups are added by store type with origin and initiative strings, by
 * start-screen parameters, or by popup data with optional open and close events and caching and
 * async flags. The last two forms also take a QHSPopupService.PopupPriority. Callers can ask
 * whether a popup is waiting or shown, reset the service, block popups and track a download
 * counter.
 */
using System;
using UnityEngine.Events;

using analytics = RENNOTIA.Client.QHS.Analytics;


namespace RENNOTIA.Client.QHS
{
	public interface IQHSPopupService : IDisposable, ISGLogging, ISGMonoBehaviourService
	{
		void AddPopup (StoreTypes storeType, string origin, string initiative, UnityEvent onOpenPopup = null, UnityEvent onClosedPopup = null );

		void AddPopup ( QHSPopupService.PopupPriority priority, StartScreenParams startScreenParams );
		
		void AddPopup ( QHSPopupService.PopupPriority priority, QHSPopupData popupData, UnityEvent onPopupOpened = null, UnityEvent onPopupClosed = null, bool doCache = false, bool asynchronous = false );

		bool IsPopupWaiting ();
		bool IsDisplayingPopup ();

		void Reset();

		int DownloadCounter { get; set; }

		bool Block { get; set; }
    }
}
