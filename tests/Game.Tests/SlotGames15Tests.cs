using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD;
using UnityEngine;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The games of issue 15 through their game controllers (the slot interface), on their shipped
	/// math documents, with bet per line 1.
	/// </summary>
	public class SlotGames15Tests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		const long Bankroll = 1000000;

		static Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler> Listeners
		{
			get { return (Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler>)typeof(SlotEventDispatcher).GetField("m_listeners", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
		}

		/// <summary>
		/// Loads the game (definition id) alone on the slot event bus, spins once (after the cheat, if
		/// any) and runs the frames until the spin is submitted and over; the credits must have moved by
		/// the win minus the bet. Without insta-spins the game plays its presentation and waits for taps.
		/// </summary>
		internal static void Spin<TGame, TController> (int id, long totalBet, string cheat, Action<TController> listen, Action<TGame, TController> check, bool instaSpins = true)
			where TGame : HydraReelSlotGame where TController : SGSlotGameController<TGame>
		{
			TestClient.WaitFor(() => GameObject.Find("TrackItem_1") != null, 30f);
			var clientListeners = new Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler>(Listeners);
			Listeners.Clear();
			var gameObject = new GameObject(typeof(TGame).Name + "Test");
			try
			{
				TGame game = gameObject.AddComponent<TGame>();
				typeof(HydraReelSlotGame).GetField("bInstaSpinsEnabled", Any).SetValue(game, instaSpins);
				TController iface = gameObject.AddComponent<TController>();
				iface.CheatsEnabled = true;
				Exception error = null;
				iface.OnLoadException.AddListener((i, e) => error = e);
				iface.StartCoroutine(iface.DoLoad(SGSlotGameDefinitions.Instance[id], Bankroll, 1, new long[] { 1, 2, 5 }));
				Assert.True(TestClient.WaitFor(() => iface.IsLoaded || error != null, 20f), typeof(TGame).Name + " loads");
				Assert.Null(error);
				Assert.True(TestClient.WaitFor(() => iface.TotalBet == totalBet, 5f));
				int submits = 0;
				iface.OnDoSubmitSpin.AddListener((i, done) => { submits++; done(true); });
				if (listen != null) listen(iface);
				if (cheat != null)
				{
					var window = (HydraCheatWindow)typeof(HydraReelSlotGame).GetField("pCheatWindow", Any).GetValue(game);
					Assert.True(window.PressCheat(cheat));
				}
				iface.Spin();
				Assert.True(TestClient.WaitForFast(() => submits > 0 && iface.SpinState == ISGSlotGameInterfaceSpinState.Idle, 120f), "the spin ends");

				Assert.Equal(1, submits);
				Assert.Equal(Bankroll - totalBet + iface.AccumulatedPayout, iface.Bankroll);
				check(game, iface);
			}
			finally
			{
				UnityEngine.Object.Destroy(gameObject);
				TestClient.Host.Frame();
				foreach (var pair in clientListeners)
				{
					SlotEventDispatcher.EventHandler current;
					Listeners.TryGetValue(pair.Key, out current);
					Listeners[pair.Key] = pair.Value + current;
				}
			}
		}

		[Fact]
		public void PlayboyHotZoneSpinsWithItsHotZoneReelsAndPaysItsWinsOnTheCompanionSet ()
		{
			// Fixed stops where only the hot zone's four wilds make a win: it is paid once, from the companion set.
			Spin<PlayboyHotZoneHDSlotGame, HDSlotPlayboyHotZoneGameController>(2, 40, "Level 2 Big Win", null, (game, iface) =>
			{
				HydraReelSet set = game.GetReelSet(0);
				Assert.True(set.IsActive());
				Assert.True(game.GetReelSet(2).IsActive());
				Assert.True(iface.AccumulatedPayout > 0);
				Assert.Equal(set.GetCurrentWinningLines().Sum(l => l.creditsWon), iface.AccumulatedPayout);
			});
		}

		[Fact]
		public void PlayboyHotZoneFreeSpinCheatLandsThreeBonusesAndPlaysEightFreeGames ()
		{
			int freeSpins = 0;
			Spin<PlayboyHotZoneHDSlotGame, HDSlotPlayboyHotZoneGameController>(2, 40, HydraCheatWindow.FREE_SPINS_CHEAT,
				iface => iface.OnSpinStarted.AddListener(i => { if (iface.IsDoingFreeSpins) freeSpins++; }),
				(game, iface) =>
				{
					Assert.False(game.IsDoingFreeSpins());
					// The free spins add to the scatter pay of three bonus symbols: the document's column for three.
					long pay = JObject.Parse(Resources.Load<TextAsset>("Slots/PlayboyHotZoneHD/PlayboyHotZone94").text)["Pays"][10][3].Value<long>();
					Assert.Equal(pay * 40, typeof(HydraReelSlotGame).GetField("iFreeSpinWinOffset", Any).GetValue(game));
				});
			Assert.True(freeSpins >= 8, "free spins played: " + freeSpins);
		}
	}
}
