using System;
using RENNOTIA.Client.QHS;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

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
