// Stand-in for UTNotifications' ReceivedNotification: a scheduled or tapped notification.
using System;
using System.Collections.Generic;

namespace UTNotifications
{
	public class ReceivedNotification
	{
		internal ReceivedNotification(int id, string title, string text, IDictionary<string, string> userData, DateTime fireAt)
		{
			this.id = id;
			this.title = title;
			this.text = text;
			this.userData = userData;
			this.fireAt = fireAt;
		}

		public readonly int id;
		public readonly string title;
		public readonly string text;
		public readonly IDictionary<string, string> userData;
		public readonly DateTime fireAt;
	}
}
