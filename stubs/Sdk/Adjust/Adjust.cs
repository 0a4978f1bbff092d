// Stand-in for the Adjust SDK: it takes the calls and keeps the events it was given to track, while enabled, in TrackedEvents.
using System.Collections.Generic;

namespace com.adjust.sdk
{
	public static class Adjust
	{
		static bool s_enabled = true;

		public static readonly List<AdjustEvent> TrackedEvents = new List<AdjustEvent>();

		public static void start(AdjustConfig config)
		{
		}

		public static void trackEvent(AdjustEvent adjustEvent)
		{
			if (s_enabled) TrackedEvents.Add(adjustEvent);
		}

		public static void setEnabled(bool enabled)
		{
			s_enabled = enabled;
		}

		public static bool isEnabled()
		{
			return s_enabled;
		}

		public static void setOfflineMode(bool enabled)
		{
		}
	}

	public enum AdjustEnvironment
	{
		Sandbox,
		Production
	}
}
