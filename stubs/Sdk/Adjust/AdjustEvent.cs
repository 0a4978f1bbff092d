// Stand-in for the Adjust SDK's AdjustEvent: an event token to track.
namespace com.adjust.sdk
{
	public class AdjustEvent
	{
		public AdjustEvent(string eventToken)
		{
			EventToken = eventToken;
		}

		public string EventToken { get; private set; }
	}
}
