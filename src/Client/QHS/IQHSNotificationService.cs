/*
 * Local notification contract. Notifications are created from a NotificationID with a time in
 * seconds that defaults to 0, and are cancelled by int id or all at once. Hourly registration
 * keeps a displayed count that can be read and reset.
 */
using System;
using Newtonsoft.Json;
using RENNOTIA.Client;


namespace RENNOTIA.Client.QHS
{
	public interface IQHSNotificationService : IDisposable, ISGLogging, ISGService
	{
		void CreateNotification (QHSNotificationService.NotificationID notificationID, int timeSeconds = 0);

		void CancelNotification(int id);
		void CancelAllNotification();

		void RegisterHourly();
		int GetHourlyDisplayed();

		QHSNotificationResponse NotificationsData { get; set; }

		void RequestLocalNotificationData ();

		void ResetHourlyDisplayed ();
	}
}
