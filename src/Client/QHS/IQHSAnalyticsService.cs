/*
 * Analytics service lifecycle. It is initialised with a player id, fed events through ReportEvent,
 * told about app pauses, has notification registration switched on and off, and is shut down with
 * KillAnalyticService.
 */
using System;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSAnalyticsService : IDisposable, ISGLogging, ISGService
	{
		void InitialiseAnalyticService (int playerId);
		void ReportEvent(IQHSAnalyticEvent analyticEvent);
        void OnApplicationPause(bool pauseStatus);
        void RegisterNotifications();
        void DeregisterNotifications();
        void KillAnalyticService();
    }
}
