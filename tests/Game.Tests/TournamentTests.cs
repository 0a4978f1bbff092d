using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client.QHS;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Server;
using UnityEngine;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The tournament panel, the tournament win popup, the jackpot bar and the qualifying bet in RebelWild, against the server stand-in.
	/// </summary>
	public class TournamentTests : IDisposable
	{
		static QHSClient Client { get { return TestClient.Client; } }

		/// <summary>
		/// Read from the slots service at each use, so it always refers to the game interface
		/// loaded at that moment.
		/// </summary>
		static ISGSlotGameInterface Slot { get { return Client.SlotsService.Interface; } }

		/// <summary>
		/// Looked up again at each use by the client's account id; tests read and write this
		/// server-side record directly.
		/// </summary>
		static RENNOTIA.Server.Player Player { get { return TestClient.Server.GetPlayer(Client.Account.PlayerInfo.ID); } }

		/// <summary>
		/// GetField returns null for a name the server does not have, so a wrong name ends in a
		/// NullReferenceException here rather than a clear assertion; callers cast the result to
		/// the field's type.
		/// </summary>
		static object ServerField (string name)
		{
			return typeof(GameServer).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(TestClient.Server);
		}

		/// <summary>
		/// The value must be assignable to the field's type or reflection's SetValue throws an
		/// ArgumentException.
		/// </summary>
		static void SetServerField (string name, object value)
		{
			typeof(GameServer).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(TestClient.Server, value);
		}

		/// <summary>Starts slot 1 from the lobby (its popups closed first) and waits for the slot bars.</summary>
		static void StartSlot ()
		{
			// The lobby's first track item showing is the sign the lobby is up before the slot is
			// started.
			Assert.True(TestClient.WaitFor(() => GameObject.Find("TrackItem_1") != null, 30f));
			// The shared player's experience starts afresh, so no level up (and its popups) comes in the middle of these spins.
			Player.Xp = 0;
			// Queued popups are dropped first, so none takes the top spot while the screens above
			// the lobby are closed.
			Client.Popups.Reset();
			// One close per frame until the lobby or nothing is on top; unlike OpenSlot in
			// SlotLobbyTests, this loop has no time limit.
			while (Client.Screens.CurrentScreen != null && !(Client.Screens.CurrentScreen is QHSLobbyController))
			{
				Client.Screens.StartCoroutine(Client.Screens.CloseScreen(Client.Screens.CurrentScreen));
				TestClient.Host.Frame();
			}
			Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(1));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("SlotBars/BottomBar/Spin") != null && Client.SlotsService.IsPlayingSlot, 30f), "the slot bars show");
		}

		/// <summary>Slot 1 open, its qualifying-bet popup (queued while the loader was still the current screen, so shown by the next popup pass) closed.</summary>
		static void OpenSlot ()
		{
			// The qualifying-bet popup comes only with a fresh start of the slot, so an already
			// open slot skips straight to the idle check.
			if (GameObject.Find("SlotBars") == null || !Client.SlotsService.IsPlayingSlot)
			{
				ShowQualifyPopup();
				// Any offered bet closes the popup; the wait then covers the popup pass ending
				// too, so later spin checks do not start under a popup.
				TestClient.Host.Click("Canvas/JackpotQualifyPopup_1/Bet1");
				Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/JackpotQualifyPopup_1") == null && !((QHSPopupService)Client.Popups).IsDisplayingPopup(), 10f));
			}
			Assert.True(TestClient.WaitFor(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 30f));
			// The reels' random stops are drawn afresh from one seed, whose first spins trigger no free spins (as in SlotLobbyTests).
			UnityEngine.Random.seed = 1;
		}

		static void ShowQualifyPopup ()
		{
			StartSlot();
			// The popup pass is run only once the slot bars are the current screen, the screen the
			// popup is meant to show over.
			Assert.True(TestClient.WaitFor(() => Client.Screens.CurrentScreen is QHSSlotBarsController, 20f));
			((QHSPopupService)Client.Popups).OnSpinEnded(Slot);
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/JackpotQualifyPopup_1/Bet2") != null, 20f), "the qualifying-bet popup shows");
		}

		/// <summary>One spin; the popups its end shows (a level up, a new slot) are closed.</summary>
		static void Spin ()
		{
			long spins = Player.Spins;
			TestClient.Host.Click("SlotBars/BottomBar/Spin");
			// Either condition ends the wait: a popup shown at the spin's end can sit on top while
			// the spin is not yet idle.
			Assert.True(TestClient.WaitForFast(() => Player.Spins == spins + 1 && (Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle || !(Client.Screens.CurrentScreen is QHSSlotBarsController)), 60f), "the spin is submitted");
			// Each screen that comes over the slot bars within 2 seconds is closed and the slot
			// bars awaited again; the loop ends after a 2-second stretch with the slot bars on
			// top.
			while (TestClient.WaitFor(() => !(Client.Screens.CurrentScreen is QHSSlotBarsController), 2f))
			{
				Client.Screens.StartCoroutine(Client.Screens.CloseScreen(Client.Screens.CurrentScreen));
				TestClient.WaitFor(() => Client.Screens.CurrentScreen is QHSSlotBarsController, 2f);
			}
			Assert.True(TestClient.WaitForFast(() => !((QHSPopupService)Client.Popups).IsDisplayingPopup() && Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 30f));
		}

		public void Dispose ()
		{
			// A failed test can leave any of these three popups over the slot bars; each is closed
			// through its screen controller.
			foreach (string popup in new[] { "Canvas/JackpotQualifyPopup_1", "Canvas/TournamentsPopup", "Canvas/JackpotWinnerPopup_1" })
			{
				GameObject go = GameObject.Find(popup);
				if (go != null) Client.Screens.StartCoroutine(Client.Screens.CloseScreen(go.GetComponent<QHSScreenViewController>()));
			}
			TestClient.WaitFor(() => !((QHSPopupService)Client.Popups).IsDisplayingPopup() && Client.Screens.CurrentScreen is QHSSlotBarsController, 5f);
			// Nothing more to undo when the slot bars are not showing.
			if (GameObject.Find("SlotBars/TopBar/Back") == null) return;
			TestClient.WaitFor(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 20f);
			TestClient.Host.Click("SlotBars/TopBar/Back");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/TopBar/Credits") != null && GameObject.Find("SlotBars") == null, 20f), "back in the lobby");
			// Popups queued on the way back to the lobby are dropped, so the next test finds none
			// waiting.
			Client.Popups.Reset();
		}

		[Fact]
		public void ThePollsBringTheTournamentRanksAndTheJackpotValuesToTheSlotPanels ()
		{
			OpenSlot();
			Spin();
			// The qualifying spin must first switch the jackpot bar's animator to its qualified
			// state.
			Assert.True(TestClient.WaitFor(() => GameObject.Find("SlotBars/JackpotBar/One").GetComponent<Animator>().GetBool("SwitchBarsEnable"), 10f), "the jackpot bar tells the qualifying bet it qualifies");
			JObject jackpot = ((Dictionary<int, JObject>)ServerField("m_jackpots"))[1];
			// Raised on the server's own record, so only a poll can bring the new value to the
			// client.
			jackpot["current_payout"] = (long)jackpot["current_payout"] + 1234500;
			int id = Client.Account.PlayerInfo.ID;

			// Only the polling loop carries the new value (no spin is made): its requests come every 15 seconds of game time.
			Assert.True(TestClient.WaitForFast(() => Client.SlotsService.JackpotsFeatureData[1][0].CurrentPayout == (long)jackpot["current_payout"], 30f), "a poll brings the jackpot");
			// A pool of 5000000 gives 5000000 / 100.0 = 50000, shown as "Jackpot 50,000".
			string amount = "Jackpot " + ((long)jackpot["current_payout"] / 100.0).ToString("#,##0");
			Assert.True(TestClient.WaitForFast(() => TextAt("SlotBars/JackpotBar/One/Amount") == amount, 10f), "the jackpot bar counts up to " + amount);

			QHSTournamentInfoFeatureData tournament = Client.SlotsService.Tournaments.TournamentInfoFeatureData;
			Assert.Equal(QHSTournamentsLogic.TournmamentStatus.InProgress, Client.SlotsService.Tournaments.CurrentState);
			QHSTournamentPlayerData me = Array.Find(tournament.Players, x => x.PlayerId == id);
			Assert.NotNull(me);
			Assert.True(GameObject.Find("SlotBars/Tournament") != null, "the tournament panel shows");
			Assert.Equal(tournament.PlayerCount + " Players", TextAt("SlotBars/Tournament/PlayersAmount"));
			Assert.Equal("Time Remaining", TextAt("SlotBars/Tournament/TimerText"));
			// Only the top three places have rows on the panel, so the highlight is checked just
			// there.
			if (me.Position <= 3)
			{
				Assert.NotNull(GameObject.Find("SlotBars/Tournament/Players/Row" + me.Position + "/BackgroundUser"));
			}

			// Another player's spin that wins more than anyone has moves this player down a rank at the next poll, and tops the panel.
			long won = ((Dictionary<int, long>)ServerField("m_scores")).Values.Max() + 100000;
			int other = NewGuest();
			SpinAs(other, 25000, won);
			Func<int, QHSTournamentPlayerData> ranked = x => Array.Find(Client.SlotsService.Tournaments.TournamentInfoFeatureData.Players, y => y.PlayerId == x);
			Assert.True(TestClient.WaitForFast(() => ranked(other) != null && ranked(other).Position == 1 && ranked(id).Position == me.Position + 1, 30f), "the ranks move");
			// 400000 / 100.0 shows as "4,000" in the first row.
			Assert.True(TestClient.WaitForFast(() => TextAt("SlotBars/Tournament/Players/Row1/User/Score") == (won / 100.0).ToString("#,##0"), 10f), "the panel's first row shows the new leader");
			Assert.Equal("1", TextAt("SlotBars/Tournament/Players/Row1/User/Place"));
		}

		/// <summary>A new guest player on the server, as another device would log in.</summary>
		static int NewGuest ()
		{
			// A fresh uuid makes the server create a new player; its id is read from the login
			// answer.
			return (int)GuestLogin(Guid.NewGuid().ToString())["player"]["id"];
		}

		/// <summary>A spin of slot 1 sent for that player through the server's spin path, with its key, as its client would send it.</summary>
		static void SpinAs (int id, long bet, long won)
		{
			// The player's current spin count on the server is part of the hash, so the key is
			// computed just before the request it goes with.
			string key = GameServer.Md5("SERVER_KEY_SALT_PLACEHOLDER" + id + bet + won + TestClient.Server.GetPlayer(id).Spins);
			using (HttpClient http = new HttpClient())
			{
				// A bet of 25000 sends lineBet 25000 / 50 = 500; the server's answer must have
				// status "ok" or the test fails here.
				string answer = http.GetStringAsync(TestClient.Server.BaseAddress + "spin/" + id + "/1?creditsBet=" + bet + "&creditsWon=" + won + "&lineBet=" + bet / 50 + "&key=" + key + "&platform=android").Result;
				Assert.Equal("ok", (string)JObject.Parse(answer)["status"]);
			}
		}

		[Fact]
		public void AnotherPlayersJackpotWinIsAnnouncedOnlyWhenTheSettingAllowsIt ()
		{
			OpenSlot();
			JObject odds = (JObject)((JObject)ServerField("m_catalogue"))["jackpot"];
			JObject jackpot = ((Dictionary<int, JObject>)ServerField("m_jackpots"))[1];
			Animator popup = GameObject.Find("SlotBars/JackpotAnnouncmentPopup").GetComponent<Animator>();
			int other = NewGuest();
			string name = TestClient.Server.GetPlayer(other).FirstName;
			bool entered = false;
			// Enter is sampled at every check, since the announcement's animator flag may be set
			// for only part of the wait; the wait ends when the client's pool equals the server's.
			Func<bool> polled = () =>
			{
				entered |= popup.GetBool("Enter");
				return Client.SlotsService.JackpotsFeatureData[1][0].CurrentPayout == jackpot.Value<long>("current_payout");
			};
			// With odds 1 the other player's spin is expected to win the jackpot.
			odds["odds"] = 1;
			try
			{
				// Turned off: the next poll brings the win and nothing is announced.
				Client.Settings.JackpotWin.Value = false;
				string shown = TextAt("SlotBars/JackpotAnnouncmentPopup/Name");
				SpinAs(other, 25000, 0);
				// The pool is bumped after the win so that an equal value on the client proves the
				// poll following the win has arrived.
				jackpot["current_payout"] = jackpot.Value<long>("current_payout") + 12300;
				Assert.True(TestClient.WaitForFast(polled, 30f), "a poll brings the jackpot");
				Assert.False(entered);
				Assert.Equal(shown, TextAt("SlotBars/JackpotAnnouncmentPopup/Name"));

				// Turned on: the next win is announced with its winner, slot and payout.
				Client.Settings.JackpotWin.Value = true;
				SpinAs(other, 25000, 0);
				// The win's payout is read from the server before the poll, to compare with the
				// counted-up amount.
				long payout = jackpot.Value<long>("last_winner_payout");
				jackpot["current_payout"] = jackpot.Value<long>("current_payout") + 45600;
				Assert.True(TestClient.WaitForFast(polled, 30f), "a poll brings the jackpot");
				Assert.True(entered, "the announcement shows");
				Assert.Equal(name, TextAt("SlotBars/JackpotAnnouncmentPopup/Name"));
				Assert.Equal("in RebelWild Jackpot", TextAt("SlotBars/JackpotAnnouncmentPopup/SlotName"));
				Assert.True(TestClient.WaitForFast(() => TextAt("SlotBars/JackpotAnnouncmentPopup/Amount") == (payout / 100.0).ToString("#,##0"), 10f), "the payout counts up");
			}
			finally
			{
				// Odds and the announcement setting are restored even when an assertion fails,
				// since the server and client are shared with later tests.
				odds["odds"] = 2000;
				Client.Settings.JackpotWin.Value = true;
			}
		}

		[Fact]
		public void AWonTournamentShowsItsPopupAndCollectCreditsThePrizeOnce ()
		{
			OpenSlot();
			Spin();
			int id = Client.Account.PlayerInfo.ID;
			((Dictionary<int, long>)ServerField("m_scores"))[id] = 1000000000L;
			// Its time up, the tournament's results are calculated first.
			SetServerField("m_tournamentEnd", DateTime.UtcNow.AddSeconds(-1));
			Assert.True(TestClient.WaitForFast(() => Client.SlotsService.Tournaments.CurrentState == QHSTournamentsLogic.TournmamentStatus.CalculatingResults && TextAt("SlotBars/Tournament/TimerText") == "Calculating Results", 40f), "the panel shows the results being calculated");
			Assert.NotNull(GameObject.Find("SlotBars/Tournament/Calculating"));
			// Moving the end further back lets the results come out, after which the tournament
			// popup is awaited.
			SetServerField("m_tournamentEnd", DateTime.UtcNow.AddSeconds(-11));

			Assert.True(TestClient.WaitForFast(() => GameObject.Find("Canvas/TournamentsPopup/Collect") != null, 40f), "the tournament popup shows");
			long prize = Player.TournamentPrize;
			Assert.True(prize > 0);
			Assert.Contains("<b>1</b>st", TextAt("Canvas/TournamentsPopup/Text"));
			long credits = Player.Credits;

			TestClient.Host.Click("Canvas/TournamentsPopup/Collect");

			// The prize is credited on Collect; the checks after the next tournament starts
			// confirm it was credited once and the pending prize is zero.
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/TournamentsPopup") == null && Player.Credits == credits + prize, 10f), "collect credits the prize");
			// The next tournament starts after a pause.
			Assert.True(TestClient.WaitForFast(() => Client.SlotsService.Tournaments.CurrentState == QHSTournamentsLogic.TournmamentStatus.Pending && TextAt("SlotBars/Tournament/TimerText") == "Until Next Tournament", 30f), "the panel waits for the next tournament");
			Assert.True(TestClient.WaitForFast(() => TextAt("SlotBars/Tournament/Results") == "You placed 1st", 20f), "the pause shows the player's place");
			// Starting the next tournament now ends the pause between tournaments.
			SetServerField("m_tournamentStart", DateTime.UtcNow);
			Assert.True(TestClient.WaitForFast(() => Client.SlotsService.Tournaments.CurrentState == QHSTournamentsLogic.TournmamentStatus.InProgress, 30f), "the next tournament runs");
			Assert.Equal(credits + prize, Player.Credits);
			Assert.Equal(0, Player.TournamentPrize);
			Assert.Null(GameObject.Find("Canvas/TournamentsPopup"));

			// Another player leads the next one: its pause shows the player's new place.
			((Dictionary<int, long>)ServerField("m_scores"))[NewGuest()] = 2000000000L;
			((Dictionary<int, long>)ServerField("m_scores"))[id] = 1000000000L;
			SetServerField("m_tournamentEnd", DateTime.UtcNow.AddSeconds(-11));
			Assert.True(TestClient.WaitForFast(() => GameObject.Find("Canvas/TournamentsPopup/Collect") != null, 40f), "the popup shows the second place's prize");
			TestClient.Host.Click("Canvas/TournamentsPopup/Collect");
			Assert.True(TestClient.WaitForFast(() => TextAt("SlotBars/Tournament/Results") == "You placed 2nd", 40f), "the next pause shows the new place");
			SetServerField("m_tournamentStart", DateTime.UtcNow);
			Assert.True(TestClient.WaitForFast(() => Client.SlotsService.Tournaments.CurrentState == QHSTournamentsLogic.TournmamentStatus.InProgress, 30f), "the next tournament runs");
		}

		[Fact]
		public void AJackpotWonOnASpinShowsTheWinPopup ()
		{
			OpenSlot();
			JObject odds = (JObject)((JObject)ServerField("m_catalogue"))["jackpot"];
			JObject jackpot = ((Dictionary<int, JObject>)ServerField("m_jackpots"))[1];
			long pool = jackpot.Value<long>("current_payout");
			odds["odds"] = 1;
			try
			{
				TestClient.Host.Click("SlotBars/BottomBar/Spin");
				Assert.True(TestClient.WaitForFast(() => GameObject.Find("Canvas/JackpotWinnerPopup_1/Collect") != null, 60f), "the win popup shows");
			}
			finally
			{
				odds["odds"] = 2000;
			}
			long won = jackpot.Value<long>("last_winner_payout");
			// The winner's payout is at least the pool read before the spin.
			Assert.True(won >= pool);
			Assert.True(TestClient.WaitForFast(() => TextAt("Canvas/JackpotWinnerPopup_1/Amount") == (won / 100.0).ToString("#,##0"), 10f), "the amount counts up");

			TestClient.Host.Click("Canvas/JackpotWinnerPopup_1/Collect");

			// After Collect the spin must finish and the slot bars must be back on top.
			Assert.True(TestClient.WaitForFast(() => GameObject.Find("Canvas/JackpotWinnerPopup_1") == null && Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle && Client.Screens.CurrentScreen is QHSSlotBarsController, 30f), "the popup closes");
		}

		[Fact]
		public void TheQualifyingBetPopupSetsTheChosenBet ()
		{
			// Back to the lobby first, because the popup only shows on a fresh start of the slot.
			if (GameObject.Find("SlotBars") != null) Dispose();
			ShowQualifyPopup();
			// Bet2 is the popup's second button, matched with the second of the dialog's
			// denomination indices.
			int index = Client.SlotsService.JackpotsFeatureData[1][0].DialogDenominationIndices[1];
			string shown = TestClient.TextAt("Canvas/JackpotQualifyPopup_1/Bet2/Amount");

			TestClient.Host.Click("Canvas/JackpotQualifyPopup_1/Bet2");

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/JackpotQualifyPopup_1") == null && Slot.BetPerLine == Slot.BetAmounts[index], 10f), "the bet is set");
			// The amount is read before the click and compared with the total bet set afterwards,
			// in whole units (total bet / 100, integer division).
			Assert.Equal(string.Format("Bet {0:#,##0}", Slot.TotalBet / 100), shown);
			// The chosen bet must reach the jackpot's minimum bet times the server's line amount.
			Assert.True(Slot.TotalBet >= Client.SlotsService.JackpotsFeatureData[1][0].MinimumBet * Client.SlotsService.GetServerLineAmounts());
		}

		[Fact]
		public void BackLeavesTheQualifyingBetPopupWhoseCloseIsHidden ()
		{
			if (GameObject.Find("SlotBars") != null) Dispose();
			ShowQualifyPopup();
			Assert.Null(GameObject.Find("Canvas/JackpotQualifyPopup_1/Close"));

			// Back is pressed and a second passes; the popup, having no close button, must still
			// be showing.
			TestClient.Host.Back();
			TestClient.Host.Wait(1f);

			Assert.NotNull(GameObject.Find("Canvas/JackpotQualifyPopup_1/Bet2"));
			int index = Client.SlotsService.JackpotsFeatureData[1][0].DialogDenominationIndices[1];
			TestClient.Host.Click("Canvas/JackpotQualifyPopup_1/Bet2");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/JackpotQualifyPopup_1") == null && Slot.BetPerLine == Slot.BetAmounts[index], 10f), "the bet is set");
		}
	}
}
