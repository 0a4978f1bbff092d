/*
 * Gives the shared client's server player a message-of-the-day reward or active boosts, then makes
 * the client receive or fetch them and checks where the lobby shows them and what reaches the
 * player's credits. The Player property looks up the server record of whichever player the client
 * is logged in as. Dispose clears the boosts and message rewards on the server, makes the client
 * fetch progressive rewards again and waits for both boost animations to switch off, so no test
 * leaves boosts showing in the lobby.
 */
using System;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client.QHS;
using RENNOTIA.Client.QHS.Services;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The message-of-the-day rewards and the progressive rewards (boosts) where the lobby shows them,
	/// through the missions and rewards service and the server stand-in.
	/// </summary>
	public class RewardsTests : IDisposable
	{
		const string Wheel = "Lobby/BottomBar/Wheel";

		static QHSClient Client { get { return TestClient.Client; } }

		static RENNOTIA.Server.Player Player
		{
			get { return TestClient.Server.GetPlayer(Client.Account.PlayerInfo.ID); }
		}

		static bool Boosted (string path, string parameter)
		{
			GameObject go = GameObject.Find(path);
			// Also returns false when the object is missing, so the check holds while a view is
			// not loaded.
			return go != null && go.GetComponent<Animator>().GetBool(parameter);
		}

		public void Dispose ()
		{
			var player = Player;
			lock (player)
			{
				player.Boosts.Clear();
				player.Rewards.RemoveAll(x => x.Kind == "message_of_the_day");
			}
			// Fetching again after the clear makes the client drop the boosts it was showing.
			Client.Get<QHSMissionsAndRewardsService>().GetNewProgressiveRewards();
			Assert.True(TestClient.WaitFor(() => !Boosted(Wheel + "/Boost", "BoostMulti") && !Boosted("Lobby/TopBar/Level/XpBoost", "BoostXp")), "the boosts are over");
			TestClient.Lobby();
		}

		[Fact]
		public void AMessageOfTheDaysRewardShowsInTheLobbyOnceDismissedAndIsCollected ()
		{
			TestClient.Lobby();
			var player = Player;
			string id = "m" + Guid.NewGuid().ToString("N");
			// The reward's win_value of 70000 credits shows as "700 coins", the same division by
			// 100 the lobby uses.
			JObject message = new JObject
			{
				{ "id", id }, { "type_id", "motd" }, { "title", "News" }, { "message", "A gift for you" }, { "footer", "" },
				{ "theme", new JObject { { "asset_name", "MessagePopup" } } }, { "is_cancelable", true },
				{ "buttons", new JArray(new JObject { { "text", "Thanks" }, { "actions", new JArray(new JObject { { "name", "dismiss" } }) } }) },
				{ "reward", new JObject { { "reward_type", "coins" }, { "win_value", 70000 } } }
			};
			lock (player) player.Messages.Add(message);
			Client.Broadcast(new JObject { { "lobby", new JArray(message) } }.ToObject<QHSMessagesFeatureData>());
			long credits = player.Credits;

			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/MessagePopup/Message") == "A gift for you"), "the message");
			Click("Canvas/MessagePopup/Main");

			Assert.True(TestClient.WaitFor(() => TextAt("Lobby/MotdRewardsPopup/Headline") == "700 coins"), "the reward shows");
			Assert.Equal("Message of the day", TextAt("Lobby/MotdRewardsPopup/Description"));
			// The claim raises the server's credits by 70000 and empties the service's list of
			// message rewards.
			Assert.True(TestClient.WaitFor(() => player.Credits == credits + 70000 && Client.Get<QHSMissionsAndRewardsService>().GetCurrentMOTDRewards().Length == 0), "the reward is claimed");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/MotdRewardsPopup") == null), "the popup closes");
		}

		[Fact]
		public void ActiveBoostsShowInTheLobbyAndTheWheelsMultiplierMultipliesItsCollect ()
		{
			TestClient.Lobby();
			var player = Player;
			lock (player)
			{
				// Both boosts end ten minutes from now, so the timer reads 09: once the first
				// seconds have passed.
				DateTime until = DateTime.UtcNow.AddMinutes(10);
				// A value of 3 on the wheel multiplier shows as "X3", and the XP multiplier's 2
				// shows as "X2".
				player.Boosts.Add(new RENNOTIA.Server.Player.Reward { Kind = "message_of_the_day", Type = "bonus_wheel_win_multiplier", Level = 1, Value = 3, Duration = 600, Until = until });
				player.Boosts.Add(new RENNOTIA.Server.Player.Reward { Kind = "lucky_chest", Type = "xp_multiplier", Level = 2, Value = 2, Duration = 600, Until = until });
			}
			Client.Get<QHSMissionsAndRewardsService>().GetNewProgressiveRewards();

			Assert.True(TestClient.WaitFor(() => Boosted(Wheel + "/Boost", "BoostMulti") && Boosted("Lobby/TopBar/Level/XpBoost", "BoostXp")), "the boosts show");
			Assert.Equal("X3", TextAt(Wheel + "/Boost/Multiplier/Value"));
			Assert.Equal("X2", TextAt("Lobby/TopBar/Level/XpBoost/Value"));
			Assert.StartsWith("09:", TextAt(Wheel + "/Boost/Multiplier/Timer"));

			// The wheel is due now (the lobby's countdown may still follow another player's wheel).
			player.WheelNext = DateTime.UtcNow;
			long before = player.Credits;
			long wedge = Client.AppData.WheelFeature.BonusCredits;
			GameObject.Find(Wheel).GetComponent<QHSLobbyCollectController>().HandleCollectButtonClicked();

			// The wheel's collect pays its bonus credits times the boost value: a wedge of 1000
			// credits pays 3000.
			Assert.True(TestClient.WaitFor(() => player.Credits == before + 3 * wedge), "the wheel pays three times its wedge");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Wheel + "/Panel/WheelBonus") == null, 10f));
		}
	}
}
