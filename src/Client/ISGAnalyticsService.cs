/*
 * Lifecycle of the analytics service: it is initialized with an int or string player id, paused or
 * resumed by a flag, then killed. It also carries a JSON Guid id.
 */
namespace RENNOTIA.Client
{
	public interface ISGAnalyticsService : ISGJsonReference, ISGService, ISGLogging
	{
		void InitializeAnalyticsService (int playerId);
		void InitializeAnalyticsService(string playerId);
		void KillAnalyticsService();
		void PauseAnalyticsService(bool pause, int playerId);
	}
}
