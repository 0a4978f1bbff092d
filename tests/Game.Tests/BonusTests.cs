using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client.QHS;
using UnityEngine;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The daily bonus popup, the lobby's bonus wheel and the bonus-link coins, through the client's
	/// controllers and the server stand-in.
	/// </summary>
	public class BonusTests
	{
		const string Wheel = "Lobby/BottomBar/Wheel";

		static RENNOTIA.Server.Player InLobby ()
		{
			Assert.True(TestClient.WaitFor(() => GameObject.Find("TrackItem_1") != null && !string.IsNullOrEmpty(TextAt("Lobby/TopBar/Credits")), 30f));
			return TestClient.Server.GetPlayer(TestClient.Client.Account.PlayerInfo.ID);
		}

		static bool LobbyShows (RENNOTIA.Server.Player player)
		{
			return TextAt("Lobby/TopBar/Credits") == (player.Credits / 100).ToString("#,##0");
		}

		/// <summary>The daily_bonus feature the server hands at this player's login.</summary>
		static QHSDailyBonusFeatureData DailyBonusAtLogin (RENNOTIA.Server.Player player)
		{
			JToken feature = GuestLogin(player.GuestUuid)["features"]["daily_bonus"];
			return feature == null ? null : feature.ToObject<QHSDailyBonusFeatureData>();
		}

		[Fact]
		public void TheDailyBonusCollectCreditsTheClaimAndANewClaimWaitsForTheNextDay ()
		{
			var player = InLobby();
			// The first lobby's own popup, if still up, is closed first (its claim may already have been made).
			if (GameObject.Find("Canvas/DailyBonus") != null) Click("Canvas/DailyBonus/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/DailyBonus") == null));
			player.DailyNext = DateTime.UtcNow;
			QHSDailyBonusFeatureData data = DailyBonusAtLogin(player);
			long before = player.Credits;
			long total = data.ToatalWin;
			// Started as the popup service starts it, with the bonus the server hands at login.
			StartScreenParams screen = new StartScreenParams(QHSDailyBonusController.AssetName) { Bundle = new Dictionary<string, object> { { QHSDailyBonusController.DataBundleKey, data } } };
			TestClient.Client.StartCoroutine(TestClient.Client.Screens.StartScreen<QHSScreenViewController>(screen));
			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/DailyBonus/TotalWin/Area/Amount") == (total / 100).ToString("#,##0")));

			Click("Canvas/DailyBonus/Collect");

			Assert.True(TestClient.WaitFor(() => player.Credits == before + total && LobbyShows(player)));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/DailyBonus") == null));
			Assert.True(player.DailyNext > DateTime.UtcNow.AddHours(23));
			Assert.Null(DailyBonusAtLogin(player));
		}

		[Fact]
		public void TheWheelsCollectButtonSpinsTheWheelCreditsTheWedgeAndStartsTheCountdown ()
		{
			var player = InLobby();
			player.WheelNext = DateTime.UtcNow;
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Wheel + "/Collect") != null));
			long before = player.Credits;
			long wedge = TestClient.Client.AppData.WheelFeature.BonusCredits;
			string stop = Wheel + "/Panel/WheelBonus/Wedge" + (TestClient.Client.AppData.WheelFeature.StopPosition + 1);

			Click(Wheel + "/Collect");

			Assert.True(TestClient.WaitFor(() => GameObject.Find(stop) != null && GameObject.Find(stop).GetComponent<Animator>().GetBool("Win")));
			Assert.True(TestClient.WaitFor(() => player.Credits == before + wedge && LobbyShows(player)));
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Wheel + "/Panel/WheelBonus") == null, 10f));
			Assert.StartsWith("Bonus wheel in 59:", TextAt(Wheel + "/Waiting/Timer"));
			Assert.Null(GameObject.Find(Wheel + "/Collect"));
		}

		[Fact]
		public void TheWheelsCountdownGoesOnWhileASlotIsOpenAndTheCollectShowsBackInTheLobby ()
		{
			var player = InLobby();
			TestClient.Lobby();
			player.WheelNext = DateTime.UtcNow.AddSeconds(3);
			TestClient.Client.AppData.WheelFeature.SecondsRemaining = 3;
			TestClient.Client.Broadcast(new QHSHourlyBonusClaimResponse());
			Assert.NotNull(GameObject.Find(Wheel + "/Waiting"));

			TestClient.Client.SlotsService.StartCoroutine(TestClient.Client.SlotsService.StartSlot(1));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("SlotBars/TopBar/Back") != null && TestClient.Client.SlotsService.IsPlayingSlot, 30f), "the slot bars show");
			TestClient.Client.Popups.Reset();
			TestClient.WaitFor(() => false, 4f);
			Click("SlotBars/TopBar/Back");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/TopBar/Credits") != null && GameObject.Find("SlotBars") == null, 20f), "back in the lobby");

			Assert.True(TestClient.WaitFor(() => GameObject.Find(Wheel + "/Collect") != null, 5f), "the wheel is collectable");
		}

		[Fact]
		public void AWheelPressBeforeItsTimeGetsTheErrorPopup ()
		{
			var player = InLobby();
			player.WheelNext = DateTime.UtcNow.AddHours(1);
			long before = player.Credits;

			GameObject.Find(Wheel).GetComponent<QHSLobbyCollectController>().HandleCollectButtonClicked();

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/SystemPopup") != null, 10f));
			Assert.StartsWith("OOPS!", TextAt("Canvas/SystemPopup/Message"));
			Assert.Equal(before, player.Credits);
			Click("Canvas/SystemPopup/Main");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/SystemPopup") == null));
		}

		[Fact]
		public void TheBonusLinkGivesItsCoins ()
		{
			var player = InLobby();
			player.Referrer = null;
			long before = player.Credits;
			QHSBonusLinkFeatureData link = null;
			UnityEngine.Events.UnityAction<QHSBonusLinkFeatureData> received = d => link = d;
			TestClient.Client.Add(received, 0);

			TestClient.Host.Referrer("bonus-link");

			Assert.True(TestClient.WaitFor(() => link != null && player.Credits > before && LobbyShows(player)));
			TestClient.Client.Remove(received);
			Assert.Equal(before + 100 * long.Parse(link.RewardValue), player.Credits);
			Assert.Equal(long.Parse(link.RewardValue).ToString("n0") + " Free Coins!", link.Title);
			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/GenericPopup/Title") == link.Title), "the bonus-link popup");
			Assert.Equal(link.Message, TextAt("Canvas/GenericPopup/Message"));
			Click("Canvas/GenericPopup/Main");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/GenericPopup") == null));
		}
	}
}
