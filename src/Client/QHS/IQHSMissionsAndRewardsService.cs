/*
 * Missions and rewards contract covering the lucky chest mission, the MOTD mission and rewards,
 * and progressive rewards. Its getters return QHSMissionData or arrays of QHSRewardData.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSMissionsAndRewardsService : IDisposable, ISGLogging, ISGMonoBehaviourService
	{
		void GetNewLuckyChestMission ();
		void ClaimLuckyChestRewards ();
		void GetNewProgressiveRewards ();
		void RewardsCollected ();
		QHSMissionData GetCurrentLuckyChestMission ();
		QHSMissionData GetCurrentMOTDMission ();
		QHSRewardData[] GetCurrentMOTDRewards ();
		QHSRewardData[] GetCurrentProgressiveRewards ();

		bool IsLoadLuckyChestBar ();
		/// <summary>
		/// Takes an ISGAssetServiceLoadRequest, while the two popup loaders below take a
		/// QHSAssetLoadRequest.
		/// </summary>
		void DoLoadLuckyChestBar (ISGAssetServiceLoadRequest loadRequest);
		void DoLoadIntroductionPopup (QHSAssetLoadRequest loadRequest);
		void DoLoadLuckyChestRewardPopup (QHSAssetLoadRequest loadRequest);
        void UpdateShowInfoButton(bool show);
    }
}
