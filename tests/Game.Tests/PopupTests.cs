/*
 * Puts popups into QHSPopupService's queue over the shared client's lobby, either directly or by
 * broadcasting the server's message feature. It then clicks their buttons and checks what each
 * leaves behind on the screen, in the client log, in PlayerPrefs and on the server player. Changes
 * to server player records are made under a lock on the player object. The level-up tests force a
 * level by setting level and experience, and the one in a slot puts the saved values back before
 * returning to the lobby.
 */
using System;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The popups that QHSPopupService queues, shown over the test client's lobby.
	/// </summary>
	public class PopupTests
	{
		static QHSClient Client { get { return TestClient.Client; } }

		static void Lobby ()
		{
			TestClient.Lobby();
		}

		/// <summary>
		/// A generic popup with one OK button; the tests tell these popups apart by their message.
		/// </summary>
		static QHSPopupData Generic (string message)
		{
			var data = new QHSPopupData();
			data.Title = "Note";
			data.Message = message;
			data.Theme.AssetName = QHSGenericPopupViewController.AssetName;
			data.MainButtonData = new QHSButtonData<QHSPopupData>();
			data.MainButtonData.Text = "OK";
			return data;
		}

		static JObject Message (string id)
		{
			// The one button first opens an address built from the id and then dismisses the
			// message; the test checks both, through the log and the server's list.
			JArray actions = new JArray(new JObject { { "name", "link" }, { "params", new JObject { { "url", "https://example.com/" + id } } } }, new JObject { { "name", "dismiss" } });
			return new JObject
			{
				{ "id", id }, { "type_id", "motd" }, { "title", "News" }, { "message", "Message " + id }, { "footer", "" },
				{ "theme", new JObject { { "asset_name", "MessagePopup" } } }, { "is_cancelable", true },
				{ "buttons", new JArray(new JObject { { "text", "Read more" }, { "actions", actions } }) }
			};
		}

		/// <summary>The server's messages feature for this message, as the player's login hands it, given to the client.</summary>
		static void Receive (RENNOTIA.Server.Player player, JObject message)
		{
			// Adding the message to the server's list first gives a later dismiss something to
			// remove; the broadcast hands the client the same data a login would.
			lock (player) player.Messages.Add(message);
			Client.Broadcast(new JObject { { "lobby", new JArray(message) } }.ToObject<QHSMessagesFeatureData>());
		}

		[Fact]
		public void AMessageOfTheDaysLinkOpensItsAddressAndDismissesItOnTheServer ()
		{
			Lobby();
			var player = TestClient.Server.GetPlayer(Client.Account.PlayerInfo.ID);
			string id = "m" + Guid.NewGuid().ToString("N");
			JObject message = Message(id);
			Receive(player, message);

			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/MessagePopup/Message") == "Message " + id));
			Assert.Equal("Read more", TextAt("Canvas/MessagePopup/Main/Label"));
			Click("Canvas/MessagePopup/Main");

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/MessagePopup") == null));
			// The dismiss removes this very JObject from the player's messages.
			Assert.True(TestClient.WaitFor(() => { lock (player) return !player.Messages.Contains(message); }));
			Assert.True(TestClient.Logged("OpenURL: https://example.com/" + id));
		}

		[Fact]
		public void AMessageOfTheDaysCloseButtonClosesItAndLeavesItOnTheServer ()
		{
			Lobby();
			var player = TestClient.Server.GetPlayer(Client.Account.PlayerInfo.ID);
			string id = "m" + Guid.NewGuid().ToString("N");
			JObject message = Message(id);
			Receive(player, message);

			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/MessagePopup/Message") == "Message " + id));
			Click("Canvas/MessagePopup/Close");

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/MessagePopup") == null));
			// A WaitFor on a condition that never holds is a fixed half-second pause, time for a
			// dismiss to reach the server if one had been sent.
			TestClient.WaitFor(() => false, 0.5f);
			lock (player) Assert.Contains(message, player.Messages);
			Assert.False(TestClient.Logged("OpenURL: https://example.com/" + id));
		}

		[Fact]
		public void QueuedPopupsShowByPriorityNotByArrival ()
		{
			Lobby();
			// Blocking holds the queue: popups may be added, but none shows until the lobby-ready
			// event.
			Client.Popups.Block = true;
			Client.Popups.AddPopup(QHSPopupService.PopupPriority.Other, Generic("second"));
			// Added second but with BonusLink priority rather than Other, this one shows first.
			Client.Popups.AddPopup(QHSPopupService.PopupPriority.BonusLink, Generic("first"));
			TestClient.WaitFor(() => false, 0.5f);
			Assert.Null(GameObject.Find("Canvas/GenericPopup"));

			Client.Broadcast(new QHSLobbyReadyEvent());

			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/GenericPopup/Message") == "first"));
			// A slot tile click while a popup is open must not open the slot loader.
			Click("Lobby/Slots/TrackItem_1");
			TestClient.WaitFor(() => false, 0.5f);
			Assert.Null(GameObject.Find("Canvas/SlotLoader_1"));
			Click("Canvas/GenericPopup/Main");
			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/GenericPopup/Message") == "second"));
			Click("Canvas/GenericPopup/Main");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/GenericPopup") == null));
		}

		[Fact]
		public void AnErrorPopupShowsAtOnceWithTheSystemPopup ()
		{
			Lobby();
			bool closed = false;
			UnityEvent onClosed = new UnityEvent();
			onClosed.AddListener(() => closed = true);
			// Error priority shows at once, with no lobby-ready event, and closing the popup runs
			// onClosed.
			Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, QHSPopupService.Templates.GenerateGeneralErrorPopupData(), null, onClosed);

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/SystemPopup/Main") != null));
			Assert.False(string.IsNullOrEmpty(TextAt("Canvas/SystemPopup/Message")));
			Click("Canvas/SystemPopup/Main");
			Assert.True(TestClient.WaitFor(() => closed && GameObject.Find("Canvas/SystemPopup") == null));
		}

		[Fact]
		public void ASpinThatCrossesTheLevelShowsTheLevelUpAndTheNewSlotItUnlocks ()
		{
			Lobby();
			var player = TestClient.Server.GetPlayer(Client.Account.PlayerInfo.ID);
			// One experience point short of level 2, which opens slot 3.
			lock (player)
			{
				player.Level = 1;
				player.Xp = 499;
			}
			// The bets a slot's game load hands on before its spins.
			long[] bets = { 100, 200, 500, 1000, 2000 };
			((QHSSlotGameService)Client.SlotsService).DefaultBetAmounts = bets;
			// 100 is the bet per line chosen from the list.
			Client.SlotsService.Interface.SetBetPerLineAmounts(bets, 100);
			// A spin of slot 1 at a bet of 100, sent straight to the server; its answer carries
			// the level-up.
			Client.ServerService.Send<QHSSpinResponse>(new QHSSpinRequest(player.Id, 1, 100, 0, 100, Client.Account.PlayerInfo.TotalLifetimeSpins), null, null, null, null);

			Assert.True(TestClient.WaitFor(() => TextAt("Canvas/LevelUpPopup/Level") == "2"), "level up");
			Assert.Equal(2, player.Level);
			Click("Canvas/LevelUpPopup/Collect");
			// Slot 3's popup shows only after the level-up popup is collected.
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/NewSlotPopup_3/Play") != null), "new slot");
			Assert.Null(GameObject.Find("Canvas/LevelUpPopup"));
			Click("Canvas/NewSlotPopup_3/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/NewSlotPopup_3") == null));
		}

		[Fact]
		public void TheLastSlotsOfTheCatalogueShowTheirNewSlotPopups ()
		{
			Lobby();
			// The slots that levels 8 and 10 open.
			((QHSPopupService)Client.Popups).AddUnlockSlotsPopups(new[] { 8, 9 });
			Click("Canvas/NewSlotPopup_8/Close");
			Click("Canvas/NewSlotPopup_9/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/NewSlotPopup_9") == null));
		}

		[Fact]
		public void ALevelUpInASlotThatRaisesTheMaxBetShowsTheTooltipAfterItsPopups ()
		{
			Lobby();
			var player = TestClient.Server.GetPlayer(Client.Account.PlayerInfo.ID);
			// Saved so that the player's level and experience can be put back at the end.
			int level = player.Level;
			long xp = player.Xp;
			lock (player)
			{
				player.Level = 1;
				player.Xp = 0;
			}
			// Starts slot 1 as a coroutine on the slots service and waits up to 30 seconds for its
			// bars and an idle spin state.
			Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(1));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("SlotBars/BottomBar/Spin") != null && Client.SlotsService.IsPlayingSlot && Client.SlotsService.Interface.SpinState == RENNOTIA.Foundation.Slot.ISGSlotGameInterfaceSpinState.Idle, 30f), "the slot bars show");
			// Clears whatever the slot start queued before the level-up is forced.
			Client.Popups.Reset();
			// One experience point short of level 2, whose bets go one step higher.
			lock (player) player.Xp = 499;
			Animator bubble = GameObject.Find("SlotBars/MaxBetTooltip/Bubble").GetComponent<Animator>();
			Animator overlay = GameObject.Find("SlotBars/MaxBetTooltip/Overlay").GetComponent<Animator>();

			Click("SlotBars/BottomBar/Spin");

			Assert.True(TestClient.WaitForFast(() => TextAt("Canvas/LevelUpPopup/Level") == "2", 60f), "level up");
			// Neither tooltip part shows while the popups are up.
			Assert.False(bubble.GetBool("Show"));
			Assert.False(overlay.GetBool("Show"));
			Click("Canvas/LevelUpPopup/Collect");
			Click("Canvas/NewSlotPopup_3/Close");
			Assert.True(TestClient.WaitFor(() => overlay.GetBool("Show") && Client.SlotsService.Interface.SpinState == RENNOTIA.Foundation.Slot.ISGSlotGameInterfaceSpinState.Idle), "the tooltip after the popups");
			Assert.True(bubble.GetBool("Show"));
			long[] bets = Client.SlotsService.Interface.BetAmounts;
			int index = Array.IndexOf(bets, Client.SlotsService.Interface.BetPerLine);

			// Two clicks on the overlay end with the bet one step higher and the tooltip hidden.
			Click("SlotBars/MaxBetTooltip/Overlay");
			Click("SlotBars/MaxBetTooltip/Overlay");

			// bets[index + 1] is the bet after the one in use before the clicks: 200 after 100 in
			// {100, 200, 500}.
			Assert.Equal(bets[index + 1], Client.SlotsService.Interface.BetPerLine);
			Assert.False(overlay.GetBool("Show"));
			lock (player)
			{
				player.Level = level;
				player.Xp = xp;
			}
			Click("SlotBars/TopBar/Back");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/TopBar/Credits") != null && GameObject.Find("SlotBars") == null, 20f), "back in the lobby");
		}

		[Fact]
		public void RateUsYesOpensTheStoreAndIsRememberedInThePlayerPrefs ()
		{
			Lobby();
			// Deleting the date first means the date checked below can only have been written by
			// the Yes click.
			PlayerPrefs.DeleteKey("rateUsLastDate");
			Client.Popups.AddPopup(QHSPopupService.PopupPriority.RateUs, new StartScreenParams(QHSRateUsController.AssetName, true, true, false, false));

			Click("Canvas/RateUsPopup/Yes");

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/RateUsPopup") == null));
			Assert.True(TestClient.Logged("go to store"));
			// A default of -2 tells an absent key apart from any build number.
			Assert.Equal(Client.BuildNumber, PlayerPrefs.GetInt("LastRatedVersionKey", -2));
			Assert.NotEqual("", PlayerPrefs.GetString("rateUsLastDate", ""));
			Assert.False(Client.RateUs.IsEligibleForRateUs());
		}

		[Fact]
		public void ARateUsDateSavedUnderAnotherLocaleDoesNotStopTheService ()
		{
			Lobby();
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			try
			{
				System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");
				// The date string is written in the US format and then read under a German
				// culture, where the day and month order and the separators differ.
				PlayerPrefs.SetString("rateUsLastDate", new DateTime(2025, 12, 31, 22, 0, 0).ToString());
				System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				((QHSRateUs)Client.RateUs).Initialize(Client);
			}
			finally
			{
				// The culture is restored and the key removed even on failure, so later tests see
				// neither.
				System.Globalization.CultureInfo.CurrentCulture = culture;
				PlayerPrefs.DeleteKey("rateUsLastDate");
			}
		}
	}
}
