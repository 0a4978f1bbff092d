using System;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The games besides RebelWild opened from the lobby through the slot service: their loader and their slot bundle.
	/// </summary>
	public class SlotLobbyGamesTests : IDisposable
	{
		static QHSClient Client { get { return TestClient.Client; } }

		static ISGSlotGameInterface Slot { get { return Client.SlotsService.Interface; } }

		/// <summary>Back to the lobby from the slot bars, for the tests that share the client.</summary>
		public void Dispose ()
		{
			if (GameObject.Find("SlotBars/TopBar/Back") == null) return;
			TestClient.WaitFor(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 20f);
			Client.Popups.Reset();
			TestClient.Host.Click("SlotBars/TopBar/Back");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/TopBar/Credits") != null && GameObject.Find("SlotBars") == null, 20f), "back in the lobby");
			Assert.False(Client.SlotsService.IsPlayingSlot);
		}

		[Fact]
		public void StartSlotOpensPlayboyHotZoneHDThroughItsLoaderAndItsBundle ()
		{
			Assert.True(TestClient.WaitFor(() => GameObject.Find("TrackItem_2") != null, 30f));
			CloseScreensOverTheLobby();
			bool loader = false;

			Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(2));

			Assert.True(TestClient.WaitFor(() => (loader |= GameObject.Find("SlotLoader_2") != null) && GameObject.Find("SlotBars/BottomBar/Spin") != null && Client.SlotsService.IsPlayingSlot, 30f), "the slot bars show");
			Assert.True(loader, "the loader showed");
			Assert.True(TestClient.WaitFor(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 30f));
			Client.Popups.Reset();
			Assert.Equal(2, Client.SlotsService.CurrentPlayingSlotModel.Id);
			Assert.Equal(2, Slot.Info.ID);
			Assert.True(SGSlotGameDefinitions.Instance[2].IsCached);
			Assert.Equal(1, TestClient.Server.Downloads.Served("PlayboyHotZoneHD.unity3d"));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("SlotBars/BottomBar/Lines").GetComponent<Text>().text == "Lines 40", 5f));
		}

		[Fact]
		public void TheLobbysFeaturedSlotShowsItsGameAndItsJackpotAndOpensItsSlot ()
		{
			SettledLobby();
			int id = Client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID;
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/FeatureSlot/Image/MachineTrackItem_" + id) != null, 10f), "the featured slot shows its game");
			string pool = "Jackpot " + (Client.SlotsService.JackpotsFeatureData[id][0].CurrentPayout / 100.0).ToString("#,##0");
			Assert.True(TestClient.WaitFor(() => TextAt("Lobby/FeatureSlot/Jackpot/Single/Amount") == pool && TextAt("Lobby/Slots/TrackItem_" + id + "/Jackpot/Single/Amount") == pool, 10f), "the lobby's jackpot items show the pool");

			TestClient.Host.Click("Lobby/FeatureSlot/Play");

			Assert.True(TestClient.WaitFor(() => GameObject.Find("SlotBars/BottomBar/Spin") != null && Client.SlotsService.IsPlayingSlot, 30f), "the slot bars show");
			Assert.Equal(id, Client.SlotsService.CurrentPlayingSlotModel.Id);
			Assert.True(TestClient.WaitFor(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 30f));
			Client.Popups.Reset();
			Assert.True(TestClient.WaitFor(() => TextAt("SlotBars/BottomBar/Lines") == "Lines 40", 5f));
		}

		[Fact]
		public void TheLobbysPromoSlotShowsItsLockUntilItsExperienceIsReachedThenOpensItsSlot ()
		{
			SettledLobby();
			string back = TestClient.Server.GetPlayer(Client.Account.PlayerInfo.ID).GuestUuid;
			// A new guest: at level 1 its preview slot is the next one locked, MayanTreasures.
			string uuid = Guid.NewGuid().ToString();
			Server.Player guest = TestClient.Server.GetPlayer((int)GuestLogin(uuid)["player"]["id"]);
			guest.Messages.Clear();
			guest.DailyNext = DateTime.UtcNow.AddDays(1);
			try
			{
				// Below the promotion's experience target: Play shows the preview's lock popup.
				LogIn(uuid);
				Assert.Equal(3, Client.SlotsService.PromoSlotFeatureData.UnlockGameID);
				Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/PromoSlot/Lock") != null && GameObject.Find("Lobby/PromoSlot/Unlock") == null && GameObject.Find("Lobby/PromoSlot/Image/MachineTrackItem_3") != null, 10f), "the promo slot shows locked");
				Assert.StartsWith("Preview ends in 23:", TextAt("Lobby/PromoSlot/Timer"));
				TestClient.Host.Click("Lobby/PromoSlot/Play");
				Assert.True(TestClient.WaitFor(() => TextAt("Canvas/PromoLockPopup_3/Message") == "Fill the bar as you play to open it before your level does. The preview ends in 23 hours; it opened <1 hour ago.", 10f), "the lock popup shows");
				TestClient.Host.Click("Canvas/PromoLockPopup_3/Close");
				Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/PromoLockPopup_3") == null, 10f), "the lock popup closes");
				Assert.False(Client.SlotsService.IsPlayingSlot);

				// The target reached (the experience of the running promotion, as spins give it): Play opens the slot.
				guest.PromoXp = 2000;
				LogIn(uuid);
				Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/PromoSlot/Unlock") != null && GameObject.Find("Lobby/PromoSlot/Lock") == null, 10f), "the promo slot shows unlocked");

				TestClient.Host.Click("Lobby/PromoSlot/Play");

				Assert.True(TestClient.WaitFor(() => GameObject.Find("SlotBars/BottomBar/Spin") != null && Client.SlotsService.IsPlayingSlot, 30f), "the slot bars show");
				Assert.Equal(3, Client.SlotsService.CurrentPlayingSlotModel.Id);
				Assert.True(TestClient.WaitFor(() => Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 30f));
				Client.Popups.Reset();
				Assert.True(TestClient.WaitFor(() => TextAt("SlotBars/BottomBar/Lines") == "Lines 40", 5f));
				Dispose();
			}
			finally
			{
				LogIn(back);
			}
		}

		[Fact]
		public void ThePromoBarOfTheSlotBarsUnlocksWhenASpinFillsIt ()
		{
			SettledLobby();
			Server.Player player = TestClient.Server.GetPlayer(Client.Account.PlayerInfo.ID);
			// The shared player's preview slot, locked as its slot bars open.
			player.PromoXp = 0;
			LogIn(player.GuestUuid);
			Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(1));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("SlotBars/PromoBar/Lock") != null && Client.SlotsService.IsPlayingSlot && Slot.SpinState == ISGSlotGameInterfaceSpinState.Idle, 30f), "the promo bar shows locked");
			Client.Popups.Reset();
			Animator bar = GameObject.Find("SlotBars/PromoBar").GetComponent<Animator>();
			// One experience point short of the promotion's target, and of no level up.
			player.Xp = 0;
			player.PromoXp = 1999;

			TestClient.Host.Click("SlotBars/BottomBar/Spin");

			Assert.True(TestClient.WaitForFast(() => GameObject.Find("SlotBars/PromoBar/Unlock/Play") != null, 60f), "the promo bar unlocks");
			Assert.True(bar.GetBool("IdleUnLock"));
			Assert.False(bar.GetBool("WinAnimation"));
		}

		/// <summary>The client logs in as that guest from the lobby, as a sign-in does; the popups its login queues are dropped.</summary>
		static void LogIn (string uuid)
		{
			QHSLoginResponse login = null;
			Client.Account.LoginAsGuest<QHSLoginResponse>(new QHSGuestLoginRequest(uuid), r => login = r, null, Analytics.RegistrationSource.None);
			Assert.True(TestClient.WaitFor(() => login != null, 20f), "logged in");
			SettledLobby();
		}

		/// <summary>The lobby on top with nothing queued, once a login still under way (this test's, or the client's own reload) has queued its popups.</summary>
		static void SettledLobby ()
		{
			TestClient.Lobby();
			TestClient.Host.Wait(1f);
			TestClient.Lobby();
		}

		static void CloseScreensOverTheLobby ()
		{
			Client.Popups.Reset();
			while (Client.Screens.CurrentScreen != null && !(Client.Screens.CurrentScreen is QHSLobbyController))
			{
				Client.Screens.StartCoroutine(Client.Screens.CloseScreen(Client.Screens.CurrentScreen));
				TestClient.Host.Frame();
			}
		}
	}
}
