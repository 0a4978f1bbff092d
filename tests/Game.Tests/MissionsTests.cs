/*
 * Drives the lucky-chest mission without the lobby bar. A new guest logs in, spins go straight to
 * the server, and each QHSUpdateLuckyChestMissionEvent lands in m_mission. The test compares that
 * mission with the one the service holds, counts spins until completion, claims through the
 * service and reads the next mission. Dispose unregisters the handler and returns the shared
 * client to the lobby.
 */
using System;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using RENNOTIA.Client.QHS.Services;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The lucky chest through the missions service and the mission events it broadcasts (the bar's
	/// controller needs its view to run).
	/// </summary>
	public class MissionsTests : IDisposable
	{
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

		static IQHSMissionsAndRewardsService Service
		{
			get { return TestClient.Client.Get<QHSMissionsAndRewardsService>(); }
		}

		/// <summary>
		/// Sends a request and waits until its answer arrives; the test fails if no answer comes
		/// within the wait.
		/// </summary>
		static T Send<T> (ISGServerRequest request) where T : class, ISGServerResponse
		{
			T answer = null;
			TestClient.Client.ServerService.Send<T>(request, null, r => answer = r);
			Assert.True(TestClient.WaitFor(() => answer != null));
			return answer;
		}

		/// <summary>A new guest, logged in through the client, with its first mission.</summary>
		QHSPlayerInfoData LogIn ()
		{
			QHSLoginResponse login = null;
			// The test client must already be logged in, so the login below replaces its player.
			Assert.True(TestClient.WaitFor(() => TestClient.Client.Account.IsLoggedIn));
			TestClient.Client.Add<QHSUpdateLuckyChestMissionEvent>(OnMission);
			TestClient.Client.Account.LoginAsGuest<QHSLoginResponse>(new QHSGuestLoginRequest(Guid.NewGuid().ToString()), r => login = r, null, Analytics.RegistrationSource.None);
			// The account takes the new player after the login's own callback.
			Assert.True(TestClient.WaitFor(() => login != null && TestClient.Client.Account.PlayerInfo.ID == login.PlayerId));
			Assert.NotNull(m_mission);
			return (QHSPlayerInfoData)TestClient.Client.Account.PlayerInfo;
		}

		[Fact]
		public void AMissionGoesFromNewToCompletedToClaimed ()
		{
			QHSPlayerInfoData player = LogIn();
			Assert.Equal(QHSMissionData.MissionStatus.new_mission, m_mission.Status);
			// A fresh mission reports -1 as its cooldown; after a claim the cooldown is positive.
			Assert.Equal(-1, m_mission.UpdatedCoolDown);
			Assert.Same(m_mission, Service.GetCurrentLuckyChestMission());
			Assert.True(Service.IsLoadLuckyChestBar());

			long lineBet = player.DefaultBet;
			int spins = 0;
			while (m_mission.Status != QHSMissionData.MissionStatus.completed)
			{
				Send<QHSSpinResponse>(new QHSSpinRequest(player.ID, 1, lineBet, 0, lineBet, player.TotalLifetimeSpins));
				spins++;
				// Each spin moves the mission by exactly one, so its value tracks the local count.
				Assert.Equal(spins, m_mission.CurrentValue);
			}
			Assert.Equal(m_mission.TargetValue, spins);
			Assert.True(m_mission.UpdatedClaimSecondsLeft > 0);

			long credits = player.Credits;
			QHSMissionData completed = m_mission;
			Service.ClaimLuckyChestRewards();
			Assert.True(TestClient.WaitFor(() => m_mission != completed));

			// A claim adds 50000 credits.
			Assert.Equal(credits + 50000, player.Credits);
			Assert.Equal(QHSMissionData.MissionStatus.new_mission, m_mission.Status);
			// The next target doubles: a first target of 10 makes the next one 20.
			Assert.Equal(2 * spins, m_mission.TargetValue);
			Assert.True(m_mission.UpdatedCoolDown > 0);
		}
	}
}
