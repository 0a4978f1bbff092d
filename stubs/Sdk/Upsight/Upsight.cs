// Stand-in for the Upsight SDK: it takes the calls and does nothing.
using System.Collections.Generic;

public static class Upsight
{
	public static void init(string appToken, string appSecret, string gcmProjectNumber)
	{
	}

	public static void requestAppOpen()
	{
	}

	public static void sendContentRequest(string placement, bool showNow, bool animate, Dictionary<string, object> parameters)
	{
	}

	public static void registerForPushNotifications()
	{
	}

	public static void deregisterForPushNotifications()
	{
	}
}
