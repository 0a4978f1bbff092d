/*
 * Two contracts for analytics payloads, a named event and plain event data, each of which builds a
 * string-to-string dictionary.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public interface ISGAnalyticsEvent
	{
		string EventName { get; }

		Dictionary<string, string> BuildDictionary();
	}

	public interface ISGAnalyticsEventData
	{
		Dictionary<string, string> EventDictionary();
	}
}
