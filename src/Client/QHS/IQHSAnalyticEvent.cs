/*
 * Analytics event contract: an event name plus BuildDictionary, which yields the event's
 * parameters as string key-value pairs.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSAnalyticEvent
	{
		string EventName { get; }
        Dictionary<string, string> BuildDictionary();
	}	
}
