using System;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using RENNOTIA.Client.QHS.Services;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The lobby's lucky-chest bar (QHSLuckyChestBarController) following a new guest's mission, its introduction, and its collect with the rewards popup.
	/// </summary>
	public class LuckyChestTests : IDisposable
	{
		const string Bar = "Lobby/LuckyChest";

		QHSMissionData m_mission;

		void OnMission (QHSUpdateLuckyChestMissionEvent e)
		{
			m_mission = e.MissionData;
		}

		public void Dispose ()
		{
			TestClient.Client.Remove<QHSUpdateLuckyChestMissionEvent>(OnMission);
			TestClient.Lobby();
		}

		static bool Triggered (string trigger)
		{
			return GameObject.Find(Bar).GetComponent<Animator>().GetBool(trigger);
		}

		/// <summary>A new guest made on the server, its daily bonus and message of the day taken away, so that its first mission's introduction is the one popup its login queues.</summary>
		static string NewGuest ()
		{
			string uuid = Guid.NewGuid().ToString();
			var player = TestClient.Server.GetPlayer((int)GuestLogin(uuid)["player"]["id"]);
			lock (player)
			{
				player.Messages.Clear();
				player.DailyNext = DateTime.UtcNow.AddDays(1);
			}
			return uuid;
		}

		[Fact]
		public void TheBarFollowsItsMissionFromNewToCompletedAndItsCollectClaimsTheChest ()
		{
			TestClient.Lobby();
			QHSLoginResponse login = null;
			string uuid = NewGuest();
			TestClient.Client.Add<QHSUpdateLuckyChestMissionEvent>(OnMission);
			TestClient.Client.Account.LoginAsGuest<QHSLoginResponse>(new QHSGuestLoginRequest(uuid), r => login = r, null, Analytics.RegistrationSource.None);
			Assert.True(TestClient.WaitFor(() => login != null), "logged in");
			var player = (QHSPlayerInfoData)TestClient.Client.Account.PlayerInfo;

			// The first mission brings the introduction; its start opens the bar's tooltip.
			Click("Canvas/LuckyChestIntro/Start");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/LuckyChestIntro") == null && Triggered("tooltipEnter")), "the introduction opens the tooltip");
			Assert.IsType<QHSLobbyController>(TestClient.Client.Screens.CurrentScreen);

			Assert.Equal(QHSMissionData.MissionStatus.new_mission, m_mission.Status);
			Assert.Equal("Lucky Chest", TextAt(Bar + "/Tooltip/Title"));
			Assert.Equal("Spin " + m_mission.TargetValue + " times to open the chest.", TextAt(Bar + "/Tooltip/Message"));
			Assert.Equal("0%", TextAt(Bar + "/Percent"));

			long lineBet = player.DefaultBet;
			for (int spins = 1; m_mission.Status != QHSMissionData.MissionStatus.completed; spins++)
			{
				QHSSpinResponse spin = null;
				TestClient.Client.ServerService.Send<QHSSpinResponse>(new QHSSpinRequest(player.ID, 1, lineBet, 0, lineBet, player.TotalLifetimeSpins), null, r => spin = r);
				Assert.True(TestClient.WaitFor(() => spin != null), "spun");
				if (spins == 5)
				{
					string percent = string.Format("{0:0}%", 500f / m_mission.TargetValue);
					Assert.True(TestClient.WaitFor(() => TextAt(Bar + "/Percent") == percent), percent);
				}
			}

			// The bar fills, then shows its collect.
			Assert.True(TestClient.WaitFor(() => TextAt(Bar + "/Percent") == "100%" && Triggered("completeEnter")), "the bar shows its collect");
			long credits = player.Credits;
			QHSMissionData completed = m_mission;

			Click(Bar + "/Collect");
			Assert.True(Triggered("completeExit"), "collect clicked");
			Assert.True(TestClient.WaitFor(() => m_mission != completed), "claimed");
			Assert.Equal(credits + 50000, player.Credits);

			// The claimed rewards show one by one; the last collect closes the popup.
			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/LuckyChestReward/Coins/Title") == "500 coins"), "the reward popup");
			Assert.Equal("Lucky chest level 1", TextAt("Canvas/LuckyChestReward/Coins/Message"));
			Assert.Null(GameObject.Find("Canvas/LuckyChestReward/Share"));
			Click("Canvas/LuckyChestReward/Collect");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/LuckyChestReward") == null), "the reward popup closes");
			Assert.Equal(QHSMissionData.MissionStatus.new_mission, m_mission.Status);
			Assert.True(m_mission.UpdatedCoolDown > 0);

			// The next chest waits out its cooldown.
			Assert.True(TestClient.WaitFor(() => TextAt(Bar + "/Tooltip/Title") == "Cooldown Time" && Triggered("cooldownEnter")), "the bar shows its cooldown");
			Assert.Equal("0%", TextAt(Bar + "/Percent"));

			Assert.IsType<QHSLobbyController>(TestClient.Client.Screens.CurrentScreen);
		}
	}
}
