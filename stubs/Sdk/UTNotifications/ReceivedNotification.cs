// Stand-in for UTNotifications' ReceivedNotification: a scheduled or tapped notification.
using System;

namespace UTNotifications
{
	public class ReceivedNotification
	{
		internal ReceivedNotification(int id, string title, DateTime fireAt)
		{
			this.id = id;
			this.title = title;
			this.fireAt = fireAt;
		}

		public readonly int id;
		public readonly string title;
		public readonly DateTime fireAt;
	}
}
