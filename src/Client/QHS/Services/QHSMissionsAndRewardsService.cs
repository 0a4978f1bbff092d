/*
 * Keeps the client's copy of mission and reward state and sends the lucky chest and reward
 * requests. Initialize subscribes three handlers to feature data, and they store the current lucky
 * chest mission, the message-of-the-day mission and rewards, and the progressive rewards;
 * OnDestroy removes the same handlers. Only the lucky chest claim passes a success callback, so
 * the stored state changes only inside the feature handlers. Lucky chest updates are broadcast as
 * events, an expired chest makes the service ask for a new one, and a first new mission queues one
 * introduction popup per player ID.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS.Services
{
	public class QHSMissionsAndRewardsService : QHSMonoBehaviourService, IQHSMissionsAndRewardsService
	{
		private const string LOG_TAG = "MissionsAndRewards -";
		/// <summary>
		/// The two reward type strings go in claim requests to say which rewards are being claimed.
		/// </summary>
		private const string LuckyChestRewardsType = "lucky_chest";
		private const string MOTDRewardsType = "message_of_the_day";

		#region Properties
		/// <summary>
		/// Null until a missions update brings a lucky chest mission; an update without one leaves
		/// the last mission in place.
		/// </summary>
		private QHSMissionData LuckyChestMission { get; set; }
		private QHSMissionData MOTDMission { get; set; }
		private QHSRewardData[] MOTDRewards { get; set; }
		private QHSRewardData[] ProgressiveRewards { get; set; }

		/// <summary>
		/// Kept across updates, since every answer brings a fresh mission with the badge on.
		/// </summary>
		private bool ShowInfoButton { get; set; }
		/// <summary>
		/// The player the introduction was queued for: every answer repeats the first mission's flag.
		/// </summary>
		private int IntroducedPlayer { get; set; }
		#endregion Properties

		#region Init
		public override void Initialize(ISGClient provider)
		{
			base.Initialize(provider);

			// Starts true, so the first mission carries the info badge until
			// UpdateShowInfoButton(false) is called.
			ShowInfoButton = true;
			Add<QHSMissionsFeatureData>(OnMissionsFeature);
			Add<QHSRewardsFeatureData>(OnRewardsFeature);
			Add<QHSProgressiveRewardsFeatureData>(OnProgressiveRewardsFeature);
		}
		#endregion Init

		#region Public methods
		public void GetNewLuckyChestMission()
		{
			// A failure is only logged; nothing else is called back.
			Client.ServerService.Send<QHSNewLuckyChestMissionResponse>(new QHSNewLuckyChestMissionRequest(Client.Account.PlayerInfo.ID), null, null, null, LogException);
		}

		/// <summary>
		/// The answer moves the rewards to the player and brings the next chest in its cooldown.
		/// </summary>
		public void ClaimLuckyChestRewards()
		{
			// On success a reward popup is queued, with the claimed rewards under the
			// "ClaimedRewards" bundle key. On failure, OnClaimFailed logs the error and reports it
			// to the monitor.
			Client.ServerService.Send<QHSClaimRewardsResponse>(new QHSClaimRewardsRequest(Client.Account.PlayerInfo.ID, LuckyChestRewardsType), null, response =>
			{
				var screenParams = new StartScreenParams(QHSLuckyChestRewardPopupController.AssetName, true, true);
				screenParams.Bundle = new Dictionary<string, object>();
				screenParams.Bundle.Add(QHSPopupViewController.KeyBundlePopupData, new QHSPopupData());
				screenParams.Bundle.Add("ClaimedRewards", response.ClaimRewardsData.ClaimedRewards);
				Client.Popups.AddPopup(QHSPopupService.PopupPriority.LuckyChestRewards, screenParams);
			}, null, OnClaimFailed);
		}

		public void GetNewProgressiveRewards()
		{
			Client.ServerService.Send<QHSProgressiveRewardsResponse>(new QHSProgressiveRewardsRequest(Client.Account.PlayerInfo.ID), null, null, null, LogException);
		}

		/// <summary>
		/// The message-of-the-day rewards have been shown; the server grants them.
		/// </summary>
		public void RewardsCollected()
		{
			Client.ServerService.Send<QHSClaimRewardsResponse>(new QHSClaimRewardsRequest(Client.Account.PlayerInfo.ID, MOTDRewardsType), null, null, null, OnClaimFailed);
		}

		public QHSMissionData GetCurrentLuckyChestMission()
		{
			return LuckyChestMission;
		}

		public QHSMissionData GetCurrentMOTDMission()
		{
			return MOTDMission;
		}

		public QHSRewardData[] GetCurrentMOTDRewards()
		{
			return MOTDRewards;
		}

		public QHSRewardData[] GetCurrentProgressiveRewards()
		{
			return ProgressiveRewards;
		}

		public bool IsLoadLuckyChestBar()
		{
			// The bar loads only when missions are enabled in config, a mission exists and its
			// status is not hidden.
			return Client.AppData.ConfigData.Missions.enabled && LuckyChestMission != null && LuckyChestMission.Status != QHSMissionData.MissionStatus.hidden;
		}

		public void DoLoadLuckyChestBar(ISGAssetServiceLoadRequest loadRequest)
		{
			loadRequest.Add(new SGAssetServiceLoadRequest.Item(QHSLuckyChestBarController.AssetName, true, 1, true));
		}

		public void DoLoadIntroductionPopup(QHSAssetLoadRequest loadRequest)
		{
			loadRequest.AddItem(QHSLuckyChestIntroductionPopupController.AssetName, true, false, 0);
		}

		public void DoLoadLuckyChestRewardPopup(QHSAssetLoadRequest loadRequest)
		{
			loadRequest.AddItem(QHSLuckyChestRewardPopupController.AssetName, true, false, 0);
		}

		public void UpdateShowInfoButton(bool show)
		{
			// The flag is stored for missions still to come and also set on the current one,
			// because each update replaces the mission object.
			ShowInfoButton = show;
			if (LuckyChestMission != null)
			{
				LuckyChestMission.ShowInfoButton = show;
			}
		}
		#endregion Public methods

		#region Private methods
		private void OnMissionsFeature(QHSMissionsFeatureData missions)
		{
			// The message-of-the-day mission is taken whenever it is present, even when the update
			// has no lucky chest; when it is absent the old one stays.
			if (missions.MOTD != null)
			{
				MOTDMission = missions.MOTD.CurrentMission;
			}

			// With no lucky chest mission, no event is broadcast and the previous mission stays
			// current.
			if (missions.LuckyChest == null || missions.LuckyChest.CurrentMission == null)
			{
				return;
			}

			LuckyChestMission = missions.LuckyChest.CurrentMission;
			// Copies the kept flag onto the new mission object, so a badge turned off stays off
			// across updates.
			LuckyChestMission.ShowInfoButton = ShowInfoButton;
			Log(string.Format("{0} lucky chest mission {1} {2}/{3}", LOG_TAG, LuckyChestMission.Status, LuckyChestMission.CurrentValue, LuckyChestMission.TargetValue));
			Broadcast(new QHSUpdateLuckyChestMissionEvent(LuckyChestMission));

			// A chest that ran out of time, or was let go uncollected, makes way for a new one.
			if (LuckyChestMission.Status == QHSMissionData.MissionStatus.expired)
			{
				// The introduction check is skipped for an expired chest; only the request for a
				// replacement is sent.
				GetNewLuckyChestMission();
			}
			else if (missions.LuckyChest.isFirstMission && LuckyChestMission.Status == QHSMissionData.MissionStatus.new_mission &&
				IntroducedPlayer != Client.Account.PlayerInfo.ID && Client.AppData.ConfigData.Missions.LuckyChestIntroEnabled)
			{
				// Recorded before queuing, so later updates for the same player that still say
				// first and new queue nothing: two answers for player 42, both marked that way,
				// give one popup.
				IntroducedPlayer = Client.Account.PlayerInfo.ID;
				var introduction = new QHSPopupData();
				introduction.Theme.AssetName = QHSLuckyChestIntroductionPopupController.AssetName;
				Client.Popups.AddPopup(QHSPopupService.PopupPriority.LuckyChestIntroduction, introduction);
			}
		}

		private void OnRewardsFeature(QHSRewardsFeatureData rewards)
		{
			// Replaced as a whole and may become null; unlike progressive rewards, no event is
			// broadcast.
			MOTDRewards = rewards.MOTD;
		}

		private void OnProgressiveRewardsFeature(QHSProgressiveRewardsFeatureData progressiveRewards)
		{
			ProgressiveRewards = progressiveRewards.ProgressiveRewards;
			Broadcast(new QHSUpdateProgressiveRewardsEvent(ProgressiveRewards));
		}

		private void OnClaimFailed(Exception error)
		{
			LogException(error);
			// Besides the log, the failure is reported to the monitor as a handled exception.
			Client.Monitor.LogHandledException(error);
		}

		protected override void OnDestroy()
		{
			// Removes exactly the delegates added in Initialize, so the handlers stop once the
			// service is destroyed.
			Remove<QHSMissionsFeatureData>(OnMissionsFeature);
			Remove<QHSRewardsFeatureData>(OnRewardsFeature);
			Remove<QHSProgressiveRewardsFeatureData>(OnProgressiveRewardsFeature);
			base.OnDestroy();
		}
		#endregion Private methods
	}
}
