/*
 * Adapts the base monitoring service for this client. It picks the app id for each legacy platform
 * from fields set in JSON configuration, and attaches player details as user metadata. It also
 * exposes user-flow names as constants and a transaction cancel that goes to the Android plugin.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS.Services
{
	public class QHSCrittercismService : SGCrittercismService, IQHSMonitorService
	{
		/// <summary>
		/// Names of tracked user flows, shared with callers.
		/// </summary>
		public const string SlotLoadingUserFlowKey = "Slot loading";
		public const string LobbyLoadingFromSlotUserFlowKey = "Lobby loading from slot";
		public const string LobbyPopupsUserFlowKey = "Lobby Popups";

		/// <summary>
		/// JsonProperty lets Newtonsoft.Json fill these private fields from configuration.
		/// </summary>
		[JsonProperty("android_app_id", Order = 0)]
		private string AndroidAppID;

		[JsonProperty("kindle_app_id", Order = 1)]
		private string KindleAppID;

		[JsonProperty("ios_app_id", Order = 2)]
		private string IosAppID;

		protected override string AppId
		{
			get
			{
				// AppId falls back to the Android id for every platform other than Kindle and iOS.
				if (this.Client.Device.LegacyPlatform == SGLegacyPlatform.kindle)
					return KindleAppID;
				else if (this.Client.Device.LegacyPlatform == SGLegacyPlatform.iOS || this.Client.Device.LegacyPlatform == SGLegacyPlatform.iOSHD)
					return IosAppID;
				else
					return AndroidAppID;
			}
		}

		public void SetPlayerData(QHSPlayerInfoData player)
		{
			// The player ID becomes the username, and each call replaces the whole metadata
			// dictionary rather than merging into it.
			Username = player.ID.ToString();
			MetaData = new Dictionary<string, string>()
			{
				{ "Name", player.FirstName },
				{ "Level", player.Level.ToString() },
				{ "Experience", player.Xp.ToString() },
				{ "Bankroll",player.Credits.ToString() },
				{ "IsNew", player.IsNew.ToString() },
				{ "Registration Date", player.EventData.RegistrationDate }
			};
		}

		public void CancelTransaction(string transactionName)
		{
			// Forwards the call to the Android plugin.
			CrittercismAndroid.CancelTransaction(transactionName);
		}
	}
}
