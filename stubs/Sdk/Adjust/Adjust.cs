// Stand-in for the Adjust SDK: it logs one line a call and keeps the events it was given to track, while enabled, in TrackedEvents.
using System.Collections.Generic;
using UnityEngine;

namespace com.adjust.sdk
{
	public static class Adjust
	{
		static bool s_enabled = true;

		public static readonly List<AdjustEvent> TrackedEvents = new List<AdjustEvent>();

		public static void start(AdjustConfig config)
		{
			Debug.Log("Adjust: start");
		}

		public static void trackEvent(AdjustEvent adjustEvent)
		{
			Debug.Log("Adjust: trackEvent " + adjustEvent.EventToken + (adjustEvent.Currency != null ? " revenue " + adjustEvent.Revenue + " " + adjustEvent.Currency : "") + (s_enabled ? "" : " (disabled)"));
			if (s_enabled) TrackedEvents.Add(adjustEvent);
		}

		public static void setEnabled(bool enabled)
		{
			Debug.Log("Adjust: setEnabled " + enabled);
			s_enabled = enabled;
		}

		public static bool isEnabled()
		{
			return s_enabled;
		}

		public static void setOfflineMode(bool enabled)
		{
			Debug.Log("Adjust: setOfflineMode " + enabled);
		}
	}

	public enum AdjustEnvironment
	{
		Sandbox
	}
}
