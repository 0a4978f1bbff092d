namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;

	/// <summary>
	/// The slot event bus: the games and the client listen by event type, and a broadcast reaches
	/// every listener of the event's type.
	/// </summary>
	public static class SlotEventDispatcher
	{
		public delegate void EventHandler(SlotEvent e);

		static readonly Dictionary<SlotEventTypes, EventHandler> m_listeners = new Dictionary<SlotEventTypes, EventHandler>();

		public static void AddSlotEventListener(SlotEventTypes type, EventHandler handler)
		{
			EventHandler current;
			m_listeners.TryGetValue(type, out current);
			m_listeners[type] = current + handler;
		}

		public static void RemoveSlotEventListener(SlotEventTypes type, EventHandler handler)
		{
			EventHandler current;
			if (m_listeners.TryGetValue(type, out current))
			{
				m_listeners[type] = current - handler;
			}
		}

		public static void Broadcast(SlotEvent e)
		{
			EventHandler handler;
			if (m_listeners.TryGetValue(e.eventType, out handler) && handler != null)
			{
				handler(e);
			}
		}
	}
}
