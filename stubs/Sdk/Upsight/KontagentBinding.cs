// Stand-in for the Kontagent analytics binding: it takes the calls and keeps each custom event it was given in Events.
using System.Collections.Generic;

public static class KontagentBinding
{
	public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static void enableDebug()
	{
	}

	public static void disableDebug()
	{
	}

	public static void startSession(string apiKey, bool testMode, string senderId, bool option)
	{
	}

	public static void stopSession()
	{
	}

	public static void sendDeviceInformation(Dictionary<string, string> parameters = null)
	{
	}

	public static void customEvent(string eventName, Dictionary<string, string> parameters)
	{
		Events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
	}
}
