/*
 * Client configuration read from the server as JSON, one section per feature, each section a small
 * class that mostly extends QHSBaseConfig and its "enabled" flag. The constructor creates every
 * section except Incentivize up front, so a section missing from the JSON keeps that instance and
 * the defaults its own constructor sets. QHSNotificationsConfig is the only section class with
 * methods. It checks a timestamp stored in PlayerPrefs against its day interval and clears the
 * timestamp once the interval has passed.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
	public class QHSConfigData : SGRecord
	{
		/// <summary>
		/// Pre-creating sections keeps these properties non-null even when the JSON omits them.
		/// Incentivize is not created here, so it stays null unless "incentivized_links" is
		/// present.
		/// </summary>
		public QHSConfigData() {
			Invite = new QHSInviteConfig ();
			Share = new QHSBaseConfig ();
			DailyBonus = new QHSDailyBonusConfig ();
			FlipToRiches = new QHSBaseConfig ();
			BonusWheel = new QHSBonusWheelConfig ();
			RateUs = new QHSRateUsConfig ();
			Gifts = new QHSBaseConfig ();
			SocialZone = new QHSSocialZoneConfig ();
			Sale = new QHSSaleConfig ();
			UUIDConfig = new QHSUUIDConfig ();
			LevelUp = new QHSLevelUpConfig ();
            Notifications = new QHSNotificationsConfig();
            LocalNotifications = new QHSLocalNotificationsConfig ();
            Tournament = new QHSTournamentConfig();
            Polling = new QHSPollingConfig ();
			Jackpot = new QHSJackpotConfig ();
			Zendesk = new QHSBaseConfig ();
			PromoSlot = new QHSPromoSlotConfig ();
			Messages = new QHSBaseConfig ();
			FacebookPost = new QHSBaseConfig ();
			Device = new QHSDeviceConfig ();
			FeatureSlot = new QHSBaseConfig ();
			ExtraLogs = new QHSBaseConfig ();
            GenericPricePoints = new QHSBaseConfig ();
			Missions = new QHSMissionsConfig ();
			Rewards = new QHSRewardsConfig ();
			ProgressiveRewards = new QHSBaseConfig ();
			ClientConfig = new QHSClientConfig ();
        }

		/// <summary>
		/// False when "can_cheat" is absent.
		/// </summary>
		[JsonProperty("can_cheat")]
		public bool CanCheat{ get; private set; }

		[JsonProperty("invite")]
		public QHSInviteConfig Invite { get; private set; }

		[JsonProperty("share")]
		public QHSBaseConfig Share { get; private set; }

		[JsonProperty("daily_bonus")]
		public QHSDailyBonusConfig DailyBonus { get; private set; }

		[JsonProperty("flip_to_riches")]
		public QHSBaseConfig FlipToRiches { get; private set; }

		[JsonProperty("bonus_wheel")]
		public QHSBonusWheelConfig BonusWheel { get; private set; }

		[JsonProperty("rate_us")]
		public QHSRateUsConfig RateUs { get; private set; }

		/// <summary>
		/// Gifts and SocialZone have public setters, so code outside this class can replace them
		/// after loading.
		/// </summary>
		[JsonProperty("gifts")]
		public QHSBaseConfig Gifts { get; set; }

		[JsonProperty("social_zone")]
		public QHSSocialZoneConfig SocialZone { get; set; }

		[JsonProperty("sale")]
		public QHSSaleConfig Sale { get; private set; }

		/// <summary>
		/// QHSUUIDConfig does not extend QHSBaseConfig, so this section has no enabled flag.
		/// </summary>
		[JsonProperty("uuid")]
		public QHSUUIDConfig UUIDConfig { get; private set; }

		[JsonProperty("level_up")]
		public QHSLevelUpConfig LevelUp { get; private set; }

		[JsonProperty("notifications")]
		public QHSNotificationsConfig Notifications { get; private set; }

		[JsonProperty("local_notifications")]
		public QHSLocalNotificationsConfig LocalNotifications { get; private set; }

		[JsonProperty("tournament")]
		public QHSTournamentConfig Tournament{ get; private set; }

		[JsonProperty("jackpots")]
		public QHSJackpotConfig Jackpot { get; private set; }

		[JsonProperty("promo_slot")]
		public QHSPromoSlotConfig PromoSlot { get; private set; }

		[JsonProperty ("featured_slots")]
		public QHSBaseConfig FeatureSlot { get; private set; }

		[JsonProperty("poll")]
		public QHSPollingConfig Polling { get; private set; }

		[JsonProperty("zendesk")]
		public QHSBaseConfig Zendesk { get; private set; }

		[JsonProperty("messages")]
		public QHSBaseConfig Messages { get; private set; }

		[JsonProperty("facebook_post")]
		public QHSBaseConfig FacebookPost { get; private set; }

		[JsonProperty("device")]
		public QHSDeviceConfig Device { get; private set; }

		/// <summary>
		/// Not created in the constructor; check for null before use.
		/// </summary>
		[JsonProperty("incentivized_links")]
		public QHSIncentivizeConfig Incentivize { get; private set; }

		[JsonProperty("extra_logs")]
		public QHSBaseConfig ExtraLogs { get; private set; }

        [JsonProperty("generic_price_points")]
        public QHSBaseConfig GenericPricePoints { get; private set; }

		[JsonProperty("missions")]
		public QHSMissionsConfig Missions { get; private set; }

		[JsonProperty("rewards")]
		public QHSRewardsConfig Rewards { get; private set; }

		[JsonProperty("progressive_rewards")]
		public QHSBaseConfig ProgressiveRewards { get; private set; }

		[JsonProperty("client")]
		public QHSClientConfig ClientConfig { get; private set; }
	}

	/// <summary>
	/// Shared base for feature sections; sections that need nothing but an on/off switch, such as
	/// Share, Gifts or Messages, use it directly. enabled is false when the JSON has no "enabled"
	/// key.
	/// </summary>
	public class QHSBaseConfig {
	
		public QHSBaseConfig() {}

		[JsonProperty("enabled")]
		public bool enabled { get; set; }
	}

	public class QHSInviteConfig : QHSBaseConfig {
		public QHSInviteConfig() {}

		[JsonProperty("native_ui")]
		public bool isNative { get; private set; }
	}

	/// <summary>
	/// Two JSON keys differ from their property names: "hourly_bonus" maps to bonusWheel and
	/// "re_engagement_notification" maps to reEngagment.
	/// </summary>
	public class QHSLocalNotificationsConfig : QHSBaseConfig {
		
		public QHSLocalNotificationsConfig(){}

		[JsonProperty("daily_bonus")]
		public bool daily { get; private set;}

		[JsonProperty("hourly_bonus")]
		public bool bonusWheel { get; private set;}

		[JsonProperty("re_engagement_notification")]
		public bool reEngagment { get; private set;}

		[JsonProperty("max_reoccurrences")]
		public int maxReoccurrences { get; private set;}

		[JsonProperty("daily_max_hourly_bonus")]
		public int dailyMaxHourlyBonus { get; private set;}

		[JsonProperty("lucky_chest")]
		public bool LuckyChest  { get; private set;}

	}

	public class QHSNotificationsConfig : QHSBaseConfig {
		
		/// <summary>
		/// Values are A = 0, B = 1, C = 2 in declaration order, so a missing "allow_popup_mode"
		/// leaves A. Json.NET accepts either the number or the name, and reordering the members
		/// changes what each number means.
		/// </summary>
		public enum PushNotificationPopupTesting{ A, B, C}

		public QHSNotificationsConfig(){}

		[JsonProperty("allow_popup_mode")]
		public PushNotificationPopupTesting PushPopupTesting{ get; private set;}

		/// <summary>
		/// A number of days, as ReachedTimeInterval passes it to AddDays.
		/// </summary>
		[JsonProperty("time_interval")]
		public int TimeInterval{ get; private set;}


		/// <summary>
		/// Reads the "NotificationsPopupTimeStamp" string from PlayerPrefs, and GetString yields an
		/// empty string when the key is missing, so with no stored time this returns false.
		/// Otherwise the stamp is parsed with DateTime.Parse and TimeInterval days are added. If
		/// the local time has reached that point, the key is deleted and saved before returning
		/// true. Example: a stamp three days old with TimeInterval 2 returns true once, then false
		/// on every later call until the key is written again. A stamp DateTime.Parse cannot read
		/// throws FormatException.
		/// </summary>
		public bool ReachedTimeInterval()
		{
			string lastPopupTimeStamp = PlayerPrefs.GetString("NotificationsPopupTimeStamp");

			if( lastPopupTimeStamp != string.Empty )
			{
				DateTime lastTimeStamp = DateTime.Parse(lastPopupTimeStamp);
				DateTime newTimeStamp = lastTimeStamp.AddDays(Convert.ToDouble(TimeInterval));

				if(DateTime.Now >= newTimeStamp)
				{
					PlayerPrefs.DeleteKey("NotificationsPopupTimeStamp");
					PlayerPrefs.Save();

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Each of these three compares PushPopupTesting with one member; with the default value,
		/// isATesting is the one that returns true.
		/// </summary>
		public bool isATesting()
		{
			return PushPopupTesting == PushNotificationPopupTesting.A;
		}

		public bool isBTesting()
		{
			return PushPopupTesting == PushNotificationPopupTesting.B;
		}

		public bool isCTesting()
		{
			return PushPopupTesting == PushNotificationPopupTesting.C;
		}
	}

	public class QHSPromoSlotConfig : QHSBaseConfig {

		public QHSPromoSlotConfig(){}

		[JsonProperty("promoID")]
		public int promoID{ get; private set;}
	}

	/// <summary>
	/// Sets PopupModeLobby to false explicitly, the same value a bool has by default.
	/// </summary>
	public class QHSJackpotConfig : QHSBaseConfig {

		public QHSJackpotConfig() { PopupModeLobby = false; }

		[JsonProperty("popup_mode_lobby")]
		public bool PopupModeLobby { get; private set; }
	}

	/// <summary>
	/// Has no enabled flag; the JSON keys "set" and "get" map to SaveInServer and GetFromServer.
	/// </summary>
	public class QHSUUIDConfig {

		public QHSUUIDConfig(){}

		[JsonProperty("set")]
		public bool SaveInServer { get; private set; }

		[JsonProperty("get")]
		public bool GetFromServer { get; private set; }
	}

	public class QHSLevelUpConfig : QHSBaseConfig {

		/// <summary>
		/// ShowInLogin starts true and stays true unless the JSON sends "show_in_login": false;
		/// MaxBetTooltip starts false.
		/// </summary>
		public QHSLevelUpConfig() { ShowInLogin = true; }

		[JsonProperty("show_in_login")]
		public bool ShowInLogin { get; set; }

		[JsonProperty("maxbet_tooltip")]
		public bool MaxBetTooltip { get; set; }

	}

	public class QHSSummerSaleConfig : QHSBaseConfig {

		public QHSSummerSaleConfig(){}

		/// <summary>
		/// Carries no JsonProperty attribute, unlike the other section fields.
		/// </summary>
		public bool wasShown{ get; set; }
	}

	public class QHSDailyBonusConfig : QHSBaseConfig {
		
		public QHSDailyBonusConfig(){}
	
		[JsonProperty("wait_for_first_spin")]
		public bool WaitForFirstSpin{ get; set; }
	}

	public class QHSBonusWheelConfig : QHSBaseConfig {

		public QHSBonusWheelConfig(){}

		[JsonProperty("version")]
		public int version{ get; private set; }

		[JsonProperty("swipe")]
		public bool swipe{ get; private set; }

	}

	public class QHSRateUsConfig : QHSBaseConfig {
		
		public QHSRateUsConfig(){}

		[JsonProperty("interval_days")]
		public int intervalDays{ get; private set;}

	}

	public class QHSPollingConfig : QHSBaseConfig {

		/// <summary>
		/// intervalTime is 15 when "request_interval" is absent.
		/// </summary>
		public QHSPollingConfig(){ intervalTime = 15; }

		[JsonProperty("request_interval")]
		public int intervalTime{ get; private set; }

	}

	public class QHSIncentivizeConfig : QHSBaseConfig {

		public QHSIncentivizeConfig(){ }

		[JsonProperty("share")]
		public bool Share{ get; set;}
	}

	public class QHSTournamentConfig : QHSBaseConfig { 

		/// <summary>
		/// RequestInterval defaults to 15 like the polling interval, while BasePrize and the flags
		/// default to 0 and false.
		/// </summary>
		public QHSTournamentConfig() { RequestInterval = 15; }

        [JsonProperty("base_prize")]
        public long BasePrize{ get; private set; }

		[JsonProperty("lobby_enabled")]
		public bool LobbyEnabled{ get; private set; }

		[JsonProperty("request_interval")]
		public int RequestInterval{ get; private set; }

		[JsonProperty("should_close_panel")]
		public bool ShouldClosePanel{ get; private set; }

	}

	public class QHSSocialZoneConfig : QHSBaseConfig {

		public QHSSocialZoneConfig(){}

		[JsonProperty("collect_gifts_enable")]
		public bool collectGiftsEnable{ get; private set;}
		
		[JsonProperty("send_gifts_enable")]
		public bool sendGiftsEnable{ get; private set;}

		[JsonProperty("invite_friends_enable")]
		public bool inviteFriendsEnable{ get; private set;}

		[JsonProperty("ask_for_help_enabled")]
		public bool askForHelpEnable{ get; private set;}

	}
		
	public class QHSDeviceConfig : QHSBaseConfig {
		
		/// <summary>
		/// maxTimePauseSeconds defaults to 300 and, unlike most fields here, has a public setter.
		/// </summary>
		public QHSDeviceConfig () { this.maxTimePauseSeconds = 300; }

		[JsonProperty("max_time_pause_seconds")]
		public float maxTimePauseSeconds { get; set;}

	}
	
	public class QHSSaleConfig : QHSBaseConfig {

		public QHSSaleConfig(){}

		[JsonProperty("button_animation")]
		public bool buttonAnimation{ get; private set;}

	}

	public class QHSMissionsConfig : QHSBaseConfig {
		
		public QHSMissionsConfig(){}
		
		[JsonProperty("lucky_chest_intro_enabled")]
		public bool LuckyChestIntroEnabled{ get; private set;}

	}

	public class QHSRewardsConfig : QHSBaseConfig {

		public QHSRewardsConfig(){}
		
		[JsonProperty("share")]
		public bool ShareEnabled{ get; private set;}

	}

	public class QHSClientConfig : QHSBaseConfig {

		public QHSClientConfig(){}

		/// <summary>
		/// Each UI flag is false when its key is absent.
		/// </summary>
		[JsonProperty("beat_it_featured")]
		public bool beatItFeatured{ get; private set;}

		[JsonProperty("ooc_show_on_spin_end")]
		public bool OOCShowOnSpinEnd{ get; private set; }

		[JsonProperty("special_offer_button")]
		public bool ShowSpecialOfferButton{ get; private set; }
	}
}
