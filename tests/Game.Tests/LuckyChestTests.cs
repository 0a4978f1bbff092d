/*
 * Logs in a fresh guest so its lucky-chest mission starts from scratch, then sends spins straight
 * through the server service and watches the lobby bar's labels and animator flags follow. Mission
 * events land in m_mission through OnMission, which NewGuest registers and Dispose removes;
 * Dispose also returns the shared client to the lobby. One test runs the mission to completion and
 * through its collect, reward popup and cooldown. The other checks that one click on the bar's
 * button starts the featured slot exactly once.
 */
using System;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using RENNOTIA.Client.QHS.Services;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The lobby's lucky-chest bar (QHSLuckyChestBarController) following a new guest's mission, its introduction, its button, and its collect with the rewards popup.
	/// </summary>
	public class LuckyChestTests : IDisposable
	{
		const string Bar = "Lobby/LuckyChest";

		/// <summary>
		/// The last mission the client broadcast. Each update replaces it with a new object, which
		/// is how the tests tell that a claim was answered.
		/// </summary>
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
			// Reads one of the bar's animator bools; the tooltip, complete and cooldown states are
			// checked through these flags.
			return GameObject.Find(Bar).GetComponent<Animator>().GetBool(trigger);
		}

		/// <summary>A new guest made on the server, its daily bonus and message of the day taken away, logged in; its first mission's introduction, the one popup its login queues, opens the bar's tooltip with the mission's button.</summary>
		QHSPlayerInfoData NewGuest ()
		{
			TestClient.Lobby();
			string uuid = Guid.NewGuid().ToString();
			// The guest is created on the server first, so its record can be changed before the
			// client logs in as it.
			var player = TestClient.Server.GetPlayer((int)GuestLogin(uuid)["player"]["id"]);
			lock (player)
			{
				// Clearing the messages and pushing the daily bonus a day ahead leaves the mission
				// introduction as the only popup the login queues.
				player.Messages.Clear();
				player.DailyNext = DateTime.UtcNow.AddDays(1);
			}
			QHSLoginResponse login = null;
			// Registered before the login so that the first mission's event is not missed.
			TestClient.Client.Add<QHSUpdateLuckyChestMissionEvent>(OnMission);
			TestClient.Client.Account.LoginAsGuest<QHSLoginResponse>(new QHSGuestLoginRequest(uuid), r => login = r, null, Analytics.RegistrationSource.None);
			Assert.True(TestClient.WaitFor(() => login != null), "logged in");
			Click("Canvas/LuckyChestIntro/Start");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/LuckyChestIntro") == null && Triggered("buttonTooltipEnter")), "the introduction opens the tooltip");
			return (QHSPlayerInfoData)TestClient.Client.Account.PlayerInfo;
		}

		internal static void Spin (QHSPlayerInfoData player)
		{
			QHSSpinResponse spin = null;
			// Spins slot 1 at the player's default bet without opening the slot; each spin's
			// answer moves the mission, and the client broadcasts the update.
			TestClient.Client.ServerService.Send<QHSSpinResponse>(new QHSSpinRequest(player.ID, 1, player.DefaultBet, 0, player.DefaultBet, player.TotalLifetimeSpins), null, r => spin = r);
			Assert.True(TestClient.WaitFor(() => spin != null), "spun");
		}

		[Fact]
		public void TheBarFollowsItsMissionFromNewToCompletedAndItsCollectClaimsTheChest ()
		{
			var player = NewGuest();
			Assert.IsType<QHSLobbyController>(TestClient.Client.Screens.CurrentScreen);

			Assert.Equal(QHSMissionData.MissionStatus.new_mission, m_mission.Status);
			Assert.Equal("Lucky Chest", TextAt(Bar + "/Tooltip/Title"));
			Assert.Equal("Spin " + m_mission.TargetValue + " times to open the chest.", TextAt(Bar + "/Tooltip/Message"));
			Assert.Equal("0%", TextAt(Bar + "/Percent"));

			Assert.Equal("Play", TextAt(Bar + "/ButtonTooltip/Button/Label"));
			// Spins until the mission reports completed. No fixed count is needed, since the
			// target comes from the server.
			for (int spins = 1; m_mission.Status != QHSMissionData.MissionStatus.completed; spins++)
			{
				Spin(player);
				if (spins == 5)
				{
					// After five spins the bar shows 5 of TargetValue as a whole percent: with a
					// target of 20, 500/20 gives "25%".
					string percent = string.Format("{0:0}%", 500f / m_mission.TargetValue);
					Assert.True(TestClient.WaitFor(() => TextAt(Bar + "/Percent") == percent), percent);
				}
			}

			// The bar fills, then shows its collect.
			Assert.True(TestClient.WaitFor(() => TextAt(Bar + "/Percent") == "100%" && Triggered("completeEnter")), "the bar shows its collect");
			long credits = player.Credits;
			QHSMissionData completed = m_mission;

			Click(Bar + "/Collect");
			// The click sets completeExit at once, before the claim's answer arrives.
			Assert.True(Triggered("completeExit"), "collect clicked");
			// A claim replaces the mission object, so a reference change marks the answer.
			Assert.True(TestClient.WaitFor(() => m_mission != completed), "claimed");
			// 50000 credits show as "500 coins" in the popup below, the same division by 100 the
			// lobby uses.
			Assert.Equal(credits + 50000, player.Credits);

			// The claimed rewards show one by one; the last collect closes the popup.
			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/LuckyChestReward/Coins/Title") == "500 coins"), "the reward popup");
			Assert.Equal("Lucky chest level 1", TextAt("Canvas/LuckyChestReward/Coins/Message"));
			Assert.Null(GameObject.Find("Canvas/LuckyChestReward/Share"));
			Click("Canvas/LuckyChestReward/Collect");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/LuckyChestReward") == null), "the reward popup closes");
			Assert.Equal(QHSMissionData.MissionStatus.new_mission, m_mission.Status);
			// The next mission starts with a positive cooldown, which switches the tooltip title
			// and the button label.
			Assert.True(m_mission.UpdatedCoolDown > 0);
			Assert.Equal("Send coins", TextAt(Bar + "/ButtonTooltip/Button/Label"));

			// The next chest waits out its cooldown.
			Assert.True(TestClient.WaitFor(() => TextAt(Bar + "/Tooltip/Title") == "Cooldown Time" && Triggered("cooldownEnter")), "the bar shows its cooldown");
			Assert.Equal("0%", TextAt(Bar + "/Percent"));

			Assert.IsType<QHSLobbyController>(TestClient.Client.Screens.CurrentScreen);
		}

		[Fact]
		public void OneClickOfTheMissionsPlayOpensTheFeaturedSlotOnce ()
		{
			var player = NewGuest();
			Assert.Equal("Lucky Chest", TextAt(Bar + "/ButtonTooltip/Title"));
			// Each spin's mission update redraws the bar.
			for (int spins = 0; spins < 3; spins++) Spin(player);
			Assert.True(TestClient.WaitFor(() => TextAt(Bar + "/Percent") != "0%" && GameObject.Find(Bar + "/ButtonTooltip/Button").GetComponent<Button>().IsInteractable()), "redrawn, the lobby's popups done");

			// One click runs the button's actions once: one slot start, one /game/load.
			var log = new System.IO.StringWriter();
			// Server requests are captured only between this line and resetting Log to null.
			TestClient.Server.Log = log;
			int from;
			// Remembering the client log's length lets the check below look only at lines written
			// after this click; the log is locked while it is read.
			lock (TestClient.Log) from = TestClient.Log.Count;
			Click(Bar + "/ButtonTooltip/Button");
			Assert.True(TestClient.WaitFor(() => TextAt("SlotBars/LuckyChest/Percent") == "12%" && TestClient.Client.SlotsService.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle, 30f), "the slot opens, its bars' chest follows the mission");
			TestClient.Server.Log = null;
			// Exactly one game load request, so the button's actions did not open the slot twice.
			Assert.Single(log.ToString().Split('\n'), line => line.Contains("/game/load/"));
			lock (TestClient.Log) Assert.Single(TestClient.Log.GetRange(from, TestClient.Log.Count - from), line => line.Contains("RunButtonActions"));
			Assert.Equal(1, TestClient.Client.SlotsService.CurrentPlayingSlotModel.Id);

			Click("SlotBars/TopBar/Back");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/TopBar/Credits") != null && GameObject.Find("SlotBars") == null), "back in the lobby");
		}
	}
}
