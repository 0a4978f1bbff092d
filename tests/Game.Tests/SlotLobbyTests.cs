using System;
using RENNOTIA.Client.QHS;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// RebelWild opened from the lobby through the slot service, played from the slot bars against the server stand-in.
	/// </summary>
	public class SlotLobbyTests : IDisposable
	{
		static QHSClient Client { get { return TestClient.Client; } }

		static ISGSlotGameInterface Slot { get { return Client.SlotsService.Interface; } }

		static Server.Player Player { get { return TestClient.Server.GetPlayer(Client.Account.PlayerInfo.ID); } }

		/// <summary>Opens slot 1 unless it is open, with no popups waiting to show at the end of a spin.</summary>
		static void OpenSlot ()
		{
			Assert.True(TestClient.WaitFor(() => GameObject.Find("TrackItem_1") != null, 30f));
			// The shared player's experience starts afresh, so no level up (and its popups) comes in the middle of these spins.
			Player.Xp = 0;
			if (GameObject.Find("SlotBars") == null || !Client.SlotsService.IsPlayingSlot)
			{
				// The lobby's popups are closed first: a popup over the loader would be the screen the slot bars close.
				Client.Popups.Reset();
				Assert.True(TestClient.WaitFor(() =>
				{
					if (Client.Screens.CurrentScreen == null || Client.Screens.CurrentScreen is QHSLobbyController) return true;
					Client.Screens.StartCoroutine(Client.Screens.CloseScreen(Client.Screens.CurrentScreen));
					return false;
				}, 30f), "the lobby is the top screen");
				Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(1));
			}
			Assert.True(TestClient.WaitFor(() => GameObject.Find("SlotBars/BottomBar/Spin") != null && Client.SlotsService.IsPlayingSlot, 30f), "the slot bars show");
			Assert.True(TestClient.WaitFor(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 30f));
			Client.Popups.Reset();
			// The reels' random stops are drawn afresh from one seed, whose first spins trigger no free spins: their intro waits for a tap and ends auto-spin.
			UnityEngine.Random.seed = 1;
		}

		/// <summary>Closes the out-of-coins store if it shows, and the popups waiting behind it. The pass that shows the store is let finish first: a submitted spin waits for its end.</summary>
		static void CloseStore ()
		{
			GameObject store = GameObject.Find("Canvas/ThreeItemsOutOfCoinsStore");
			if (store != null) Client.Screens.StartCoroutine(Client.Screens.CloseScreen(store.GetComponent<QHSScreenViewController>()));
			TestClient.WaitFor(() => GameObject.Find("Canvas/ThreeItemsOutOfCoinsStore") == null && !((QHSPopupService)Client.Popups).IsDisplayingPopup(), 5f);
			Client.Popups.Reset();
		}

		/// <summary>Back to the lobby from the slot bars, for the tests that share the client.</summary>
		public void Dispose ()
		{
			if (GameObject.Find("SlotBars/TopBar/Back") == null) return;
			TestClient.WaitForFast(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 20f);
			TestClient.Host.Click("SlotBars/TopBar/Back");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/TopBar/Credits") != null && GameObject.Find("SlotBars") == null, 20f), "back in the lobby");
			Assert.False(Client.SlotsService.IsPlayingSlot);
		}

		static void ClickSpin ()
		{
			TestClient.Host.Click("SlotBars/BottomBar/Spin");
		}

		[Fact]
		public void StartSlotDownloadsTheBundleLoadsTheGameAndShowsTheSlotBars ()
		{
			OpenSlot();

			Assert.True(SGSlotGameDefinitions.Instance[1].IsCached);
			Assert.Equal(1, TestClient.Server.Downloads.Served("RebelWild.unity3d"));
			Assert.Equal(1, Client.SlotsService.CurrentPlayingSlotModel.Id);
			Assert.True(TestClient.WaitFor(() => TextAt("SlotBars/BottomBar/Lines") == "Lines 40", 5f));
			Assert.True(TestClient.WaitFor(() => TextAt("SlotBars/TopBar/Bankroll") == (Player.Credits / 100).ToString("#,##0"), 5f));
		}

		[Fact]
		public void TheTracksShowInTheLobbyAndGoWithItWhileASlotIsOpen ()
		{
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/Slots/TrackItem_2") != null, 30f), "the tracks show in the lobby");
			OpenSlot();
			Assert.Null(GameObject.Find("TrackItem_2"));
			// A spin's end lets the slot bars' back button work again once the popups opening the slot were dropped.
			long spins = Player.Spins;
			ClickSpin();
			Assert.True(TestClient.WaitForFast(() => Player.Spins == spins + 1 && Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 60f), "the spin is submitted");
			Dispose();
			Assert.NotNull(GameObject.Find("Lobby/Slots/TrackItem_2"));
		}

		[Fact]
		public void ASpinFromTheSlotBarsIsSubmittedAndTheBankrollFollowsTheServer ()
		{
			OpenSlot();
			long spins = Player.Spins;

			ClickSpin();

			Assert.True(TestClient.WaitForFast(() => Player.Spins == spins + 1 && Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 60f), "the spin is submitted");
			Assert.Equal(Player.Credits, Client.Account.PlayerInfo.Credits);
			Assert.Equal(Player.Credits, Slot.Bankroll);
			Assert.True(GameObject.Find("SlotBars/BottomBar/Spin").GetComponent<Button>().interactable);
		}

		[Fact]
		public void HoldingSpinAutoSpinsUntilTheAutoSpinStopButton ()
		{
			OpenSlot();
			long spins = Player.Spins;

			TestClient.Host.Hold("SlotBars/BottomBar/Spin", 1.5f);

			Assert.True(Slot.IsAutoSpinning, "holding spin starts auto-spin");
			Assert.True(TestClient.WaitForFast(() => Player.Spins >= spins + 3, 60f), "the spins follow one another");
			Assert.NotNull(GameObject.Find("SlotBars/BottomBar/AutoSpinStop"));
			Player.Xp = 0;

			TestClient.Host.Click("SlotBars/BottomBar/AutoSpinStop");

			Assert.False(Slot.IsAutoSpinning);
			Assert.True(TestClient.WaitForFast(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle && GameObject.Find("SlotBars/BottomBar/Spin") != null, 60f), "the last spin ends");
			long stopped = Player.Spins;
			TestClient.WaitForFast(() => false, 3f);
			Assert.Equal(stopped, Player.Spins);
			Assert.Equal(Player.Credits, Slot.Bankroll);
		}

		[Fact]
		public void ASpecialAwardOfTheSlotIsRedeemedOnTheServer ()
		{
			OpenSlot();
			// The award comes as a slot bonus gives it, after a spin (the server's key counts the player's spins).
			long spins = Player.Spins;
			ClickSpin();
			Assert.True(TestClient.WaitForFast(() => Player.Spins == spins + 1 && Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 60f), "the spin is submitted");
			long credits = Player.Credits;

			Slot.OnSpecialAward.Invoke(Slot, 25000, () => { });

			Assert.True(TestClient.WaitFor(() => Player.Credits == credits + 25000 && Client.Account.PlayerInfo.Credits == Player.Credits, 10f), "the award is credited");
			Assert.True(TestClient.WaitFor(() => Slot.Bankroll == Player.Credits, 5f), "the bankroll follows");
		}

		[Fact]
		public void ASpinTheBankrollCannotPayOpensTheOutOfCoinsStoreAndSendsNothing ()
		{
			OpenSlot();
			long credits = Player.Credits;
			long spins = Player.Spins;
			Player.Credits = 1;
			Client.Account.PlayerInfo.Credits = 1;
			try
			{
				ClickSpin();

				Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/ThreeItemsOutOfCoinsStore") != null, 20f), "the out-of-coins store shows");
				Assert.Equal(spins, Player.Spins);
				Assert.Equal(ISGSlotGameInterfaceSpinState.Idle, Slot.SpinState);
			}
			finally
			{
				Player.Credits = credits;
				Client.Account.PlayerInfo.Credits = credits;
				CloseStore();
			}
		}

		[Fact]
		public void ASpinTheServerRefusesShowsTheErrorAndTheBankrollReturnsToThePlayersCredits ()
		{
			OpenSlot();
			long credits = Player.Credits;
			long spins = Player.Spins;
			Player.Credits = 0;
			try
			{
				ClickSpin();

				Assert.True(TestClient.WaitForFast(() => GameObject.Find("Canvas/SystemPopup/Main") != null, 60f), "the error shows");
				TestClient.Host.Click("Canvas/SystemPopup/Main");
				TestClient.WaitFor(() => GameObject.Find("Canvas/ThreeItemsOutOfCoinsStore") != null, 2f);
				CloseStore();
				Assert.True(TestClient.WaitForFast(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 20f));
				Assert.Equal(spins, Player.Spins);
				Assert.Equal(0, Player.Credits);
				Assert.Equal(Client.Account.PlayerInfo.Credits, Slot.Bankroll);
			}
			finally
			{
				Player.Credits = credits;
				Client.Account.PlayerInfo.Credits = credits;
			}
		}
	}
}
