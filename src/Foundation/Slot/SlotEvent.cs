namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// An event of the slot event bus; subclasses carry the data of their type.
	/// </summary>
	public class SlotEvent
	{
		public SlotEventTypes eventType;

		public SlotEvent(SlotEventTypes type)
		{
			eventType = type;
		}
	}
}
