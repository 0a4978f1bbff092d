// Stand-in for UTNotifications' Manager: it shows nothing, keeps the scheduled notifications in Scheduled, and Click opens one as a tap would.
using System;
using System.Collections.Generic;

namespace UTNotifications
{
	public class Manager
	{
		static readonly Manager s_instance = new Manager();

		public static readonly List<ReceivedNotification> Scheduled = new List<ReceivedNotification>();

		public static Manager Instance
		{
			get { return s_instance; }
		}

		public event Action<ReceivedNotification> OnNotificationClicked;

		public void Initialize(bool handleReceived, int startId, bool incrementalId)
		{
		}

		public void ScheduleNotification(int triggerInSeconds, string title, string text, int id, IDictionary<string, string> userData, string profile)
		{
			CancelNotification(id);
			// userData and profile are dropped, so a clicked notification carries no user data,
			// unlike UTNotifications, which hands it back.
			Scheduled.Add(new ReceivedNotification(id, title, DateTime.Now.AddSeconds(triggerInSeconds)));
		}

		public void CancelNotification(int id)
		{
			Scheduled.RemoveAll(n => n.id == id);
		}

		public void CancelAllNotifications()
		{
			Scheduled.Clear();
		}

		public void Click(int id)
		{
			ReceivedNotification notification = Scheduled.Find(n => n.id == id) ?? new ReceivedNotification(id, "", DateTime.Now);
			if (OnNotificationClicked != null) OnNotificationClicked(notification);
		}
	}
}
