/*
 * Schedules, cancels and counts local notifications for the daily bonus, the hourly bonus and
 * re-engagement, using notification texts fetched from the server and cached in PlayerPrefs.
 * Initialize subscribes to the login, daily bonus and hourly claim responses. After login the
 * notification data is either requested or loaded from the cache. Each later bonus response then
 * reschedules notifications through CreateNotification, which does nothing until HaveData is set.
 * Taps are reported to analytics at once, or queued in actionsAfterLogin until PostLoginActions
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
	public class QHSNotificationService : QHSMonoBehaviourService, IQHSNotificationService
	{
		// Enum
		#region Enum
		public enum NotificationID
		{
			daily_bonus				= 10,
			hourly_bonus			= 20,
			re_engagement_notification	= 30,
		};
		#endregion

		// Properties
		#region Properties
		private bool HaveData { get; set; }
		private int CurrentReoccurrences { get; set; }

		/// <summary>
		/// Starts as the record from Server.AddRecord in Initialize and is replaced outright when
		/// LoadNotificationData deserializes the cached copy.
		/// </summary>
		public QHSNotificationResponse NotificationsData { get; set;}
		#endregion
		
		// Variables
		#region Variables
		private const string NotificationDataKey = "notification_data";
		private const string NotificationVersionKey = "notification_version";

		/// <summary>
		/// Click events that arrived while logged out; PostLoginActions reports them and then
		/// clears the list.
		/// </summary>
		private List<QHSLocalNotificationClickedEvent> actionsAfterLogin = new List<QHSLocalNotificationClickedEvent>();
		#endregion
		
		// Init
		#region Init
		public override void Initialize (ISGClient provider)
		{
			base.Initialize (provider);
			// requestSuccessCallback later reads this record rather than its own response
			// argument.
			this.NotificationsData = this.Client.Server.AddRecord<QHSNotificationResponse>(null);
			// Each handler registered here is removed again in OnDestroy.
			this.Add<QHSLoginResponse>(PostLoginActions,uint.MaxValue);
			this.Add<DailyBonusResponseData>(OnDailyResponse,uint.MaxValue);
			this.Add<QHSHourlyBonusClaimResponse>(OnHourlyClaim, uint.MaxValue);
		}

		protected override void Awake ()
		{
			base.Awake ();
			UTNotifications.Manager.Instance.Initialize(true, 0,false);
			// Taps on any scheduled notification are routed to NotificationClicked.
			UTNotifications.Manager.Instance.OnNotificationClicked += NotificationClicked;
		}
		#endregion


		// Local Notification Logic
		#region Notification Logic
		/***********************/
		/******  INTERNAL  *****/
		/***********************/
		#region Internal
		public void RequestLocalNotificationData()
		{
			// PlayerPrefs.GetInt returns 0 when the key is absent, so a first run with any
			// positive version fetches. A server version of 3 against a stored 2 sends a request,
			// while a stored 3 loads the cache.
			if(this.Client.AppData.GameSettings.LocalNotificationVersion > PlayerPrefs.GetInt(NotificationVersionKey))
			{
				QHSNotificationDataRequest request = new QHSNotificationDataRequest(this.Client.Account.PlayerInfo.ID);
				this.Client.ServerService.Send<QHSServerResponse>(request, null, requestSuccessCallback, null, requestFailedCallback);
			}
			else
			{
				LoadNotificationData();
			}
		}

		public void CreateNotification(QHSNotificationService.NotificationID notificationID , int  timeSeconds = 0 )
		{
			try
			{
				QHSNotificationDataInstance[] notifications;
				// Keys are enum member names, so daily_bonus looks up "daily_bonus". A disabled
				// setting, missing data or a missing key falls to the else branch.
				if(this.Client.Settings.Notifications.Value && HaveData && this.NotificationsData.NotificationsDataInstances.TryGetValue(notificationID.ToString(), out notifications))
				{
					foreach(QHSNotificationDataInstance notification in notifications)
					{
						int time = timeSeconds;

						if(notificationID == QHSNotificationService.NotificationID.re_engagement_notification)
						{
							// Each re-engagement instance adds its own Timer to the base delay:
							// timeSeconds 3600 with a Timer of 600 schedules at 4200 seconds.
							time = timeSeconds + notification.Timer;
						}
						else if(notificationID == QHSNotificationService.NotificationID.hourly_bonus)
						{
							// The counter rises once per hourly instance scheduled, which feeds
							// the daily cap checked in OnHourlyClaim.
							RegisterHourly();
						}
				
						Dictionary<string, string> parms = new Dictionary<string, string>();
						parms.Add("push_id", notification.NotificationID);

						// The platform id is the parsed NotificationID string, so a non-numeric id
						// throws and is logged by the catch below.
						UTNotifications.Manager.Instance.ScheduleNotification(time, notification.Title, notification.Text, int.Parse(notification.NotificationID), parms, null);
						// Only the first digit maps back to the enum: "21" gives 2 * 10 = 20,
						// which is hourly_bonus.
						Log(string.Format(".:Notification:. {0} Notification Created for {1} seconds", (NotificationID)(int.Parse(notification.NotificationID.Substring(0,1)) * 10 ), time));

					}
				}
				else
				{
					Log(".:Notification:. Notification are off");
				}
			}
			catch(Exception e)
			{
				this.Client.Monitor.LogHandledException(e);
			}
		}

		public void NotificationClicked(UTNotifications.ReceivedNotification notification)
		{
			try
			{
				this.Client.Monitor.LeaveBreadcrumb("NotificationClicked - " + notification.id);
				// Uses the same first-digit rule as CreateNotification: id 35 gives "3", which
				// becomes 30, re_engagement_notification.
				int notificationid = int.Parse(notification.id.ToString()[0].ToString()) * 10;
				Log(string.Format(".:Notification:. {0} Notification Clicked", (NotificationID)notificationid));
				// While logged out the event is held, and PostLoginActions sends it after login.
				if(this.Client.Account.IsLoggedIn)
				{
					this.Client.Analytics.ReportEvent(new QHSLocalNotificationClickedEvent(((NotificationID)notificationid).ToString(), notification.id.ToString()));
					Log(string.Format(".:Notification:. Notification Event Sent -{0} -{1} ", (NotificationID)notificationid, notification.id));
				}
				else
				{
					actionsAfterLogin.Add(new QHSLocalNotificationClickedEvent(((NotificationID)notificationid).ToString(), notification.id.ToString()));
					Log(string.Format(".:Notification:. Notification Event Added To Post Login List -{0} -{1} ", (NotificationID)notificationid, notification.id));
				}
			}
			catch(Exception e)
			{
				this.Client.Monitor.LogHandledException(e);
			}
		}

		public void CancelNotification(int id)
		{
			UTNotifications.Manager.Instance.CancelNotification(id);
			// The cast names the enum member only when id equals one of its values; any other id
			// is logged as the plain number.
			Log(string.Format(".:Notification:. {0} Notification Canceled", (NotificationID)id));
		}

		public void CancelAllNotification()
		{
			UTNotifications.Manager.Instance.CancelAllNotifications();
			Log(".:Notification:. All Notification Canceled");
		}

		public void RegisterHourly()
		{
			// The counter lives in PlayerPrefs, so it survives restarts until ResetHourlyDisplayed
			// runs after a daily bonus.
			int hourlyCount = PlayerPrefs.GetInt("CurrentHourlyDisplayed");
			hourlyCount++;
			PlayerPrefs.SetInt("CurrentHourlyDisplayed", hourlyCount);
			PlayerPrefs.Save();
			Log(string.Format(".:Notification:. Registered Hourly Displayed Today to: {0}", hourlyCount));
		}

		public int GetHourlyDisplayed()
		{
			int hourlyCurrentDisplayed = PlayerPrefs.GetInt("CurrentHourlyDisplayed");
			return hourlyCurrentDisplayed;
		}

		public void ResetHourlyDisplayed()
		{
			PlayerPrefs.SetInt("CurrentHourlyDisplayed", 0);
			PlayerPrefs.Save();
		}
		#endregion


		/*************************/
		/******  INTERNAL  *******/
		/*************************/
		#region Local Functions
		private void SaveNotificationData()
		{
			Log(".:Notification:. Save Notification Data to PlayerPrefs");
			var notificationsData = this.Client.Serializer.Serialize(NotificationsData);
			PlayerPrefs.SetString(NotificationDataKey, notificationsData);
			// Storing the version makes the next RequestLocalNotificationData load this cache
			// until the server version rises.
			PlayerPrefs.SetInt(NotificationVersionKey, this.Client.AppData.GameSettings.LocalNotificationVersion);
			PlayerPrefs.Save();
		}

		private void LoadNotificationData()
		{
			Log(".:Notification:. Load Notification Data from PlayerPrefs");
			var notificationsData = PlayerPrefs.GetString(NotificationDataKey);
			NotificationsData = this.Client.Serializer.Deserialize<QHSNotificationResponse>(notificationsData);
			// This lets CreateNotification schedule from the deserialized data.
			HaveData = true;
		}

		private void PostLoginActions(QHSLoginResponse evt)
		{
			//get the newest notification data from server
			if(this.Client.AppData.ConfigData.LocalNotifications.enabled)
			{
				// Data is fetched or loaded before the queued click events are flushed.
				RequestLocalNotificationData();
			}

			foreach(QHSLocalNotificationClickedEvent notificationEvent in actionsAfterLogin)
			{
				this.Client.Analytics.ReportEvent(notificationEvent);
				Log(".:Notification:. Notification Event Sent After Login");
			}
			actionsAfterLogin.Clear();

			// When notifications are disabled, any scheduled earlier are cleared.
			if(!this.Client.AppData.ConfigData.LocalNotifications.enabled)
			{
				try
				{
					CancelAllNotification();
				}
				catch (Exception ex)
				{
					this.Client.Monitor.LogHandledException(ex);
				}
			}
		}

		private void OnDailyResponse(DailyBonusResponseData response)
		{
			if(this.Client.AppData.ConfigData.LocalNotifications.enabled)
			{
				// Everything already scheduled is cleared first, including a pending hourly
				// notification, so only the notifications created below remain.
				CancelAllNotification();
				if(this.Client.AppData.ConfigData.LocalNotifications.daily)
				{
					CreateNotification(NotificationID.daily_bonus, response.NextTime);
					
				}
				if(this.Client.AppData.ConfigData.LocalNotifications.reEngagment)
				{
					CreateNotification(NotificationID.re_engagement_notification, response.NextTime);
					
				}
				// A daily bonus starts a fresh count for the hourly cap.
				ResetHourlyDisplayed();
			}
		}

		private void OnHourlyClaim(QHSHourlyBonusClaimResponse response)
		{
			if(this.Client.AppData.ConfigData.LocalNotifications.enabled)
			{
				// Cancels the notification scheduled with id 20 before the next one is decided.
				CancelNotification(20);
				// With dailyMaxHourlyBonus at 3 and 3 already displayed, nothing is scheduled
				// until ResetHourlyDisplayed runs.
				if(this.Client.AppData.ConfigData.LocalNotifications.bonusWheel && GetHourlyDisplayed() < this.Client.AppData.ConfigData.LocalNotifications.dailyMaxHourlyBonus)
				{
					CreateNotification(NotificationID.hourly_bonus, (int)this.Client.AppData.WheelFeature.SecondsRemaining);
					
				}
			}
		}
		#endregion
		#endregion


		// Callbacks
		#region Call Backs
		private void requestSuccessCallback(QHSServerResponse response)
		{
			// Only a populated record is cached and enables scheduling; otherwise HaveData stays
			// as it was.
			if(NotificationsData.NotificationsDataInstances != null)
			{
				SaveNotificationData();
				HaveData = true;
				Log(".:Notification:. Notification Request Success");
			}
			else
			{
				LogError(".:Notification:. Response is NULL");
				this.Client.Monitor.LogHandledException(new Exception("Local Notification Response is NULL"));
			}
		}

		private void requestFailedCallback(Exception error)
		{
			LogError(".:Notification:. " + error +  " Notification Request Failed");
			this.Client.Monitor.LogHandledException(error);
		}


		/*************************/
		/******  INTERNAL  *******/
		/*************************/
		#region Internal
		protected override void OnDestroy()
		{
			// Unsubscribes the handlers that were added in Initialize.
			this.Remove<QHSLoginResponse>(PostLoginActions);
			this.Remove<DailyBonusResponseData>(OnDailyResponse);
			this.Remove<QHSHourlyBonusClaimResponse>(OnHourlyClaim);
			base.OnDestroy();
		}
		#endregion
		#endregion
	}
}
