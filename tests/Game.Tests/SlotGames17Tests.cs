using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD;
using UnityEngine;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// DiamondWinnersHD through its game controller on its shipped documents, bet per line 1 (total
	/// bet 40: 24 lines and a feature bet of 16); the spins land on stops fixed in its math model.
	/// </summary>
	public class SlotGames17Tests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		const long Bankroll = 1000000;

		static JObject Math ()
		{
			string root = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "assets"))) root = Path.GetDirectoryName(root);
			return JObject.Parse(File.ReadAllText(Path.Combine(root, "assets", "Resources", "Slots", "DiamondWinnersHD", "diamondwinners96.json")));
		}

		class Slot : IDisposable
		{
			public GameObject Object;
			public DiamondWinnersHDSlotGame Game;
			public HDSlotDiamondWinnersHDGameController Interface;
			public DiamondWinnersHDMathModel MathModel;
			public int Submits, BonusesStarted, BonusesEnded;
			readonly Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler> m_clientListeners;

			static Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler> Listeners
			{
				get { return (Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler>)typeof(SlotEventDispatcher).GetField("m_listeners", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
			}

			public Slot ()
			{
				TestClient.WaitFor(() => GameObject.Find("TrackItem_1") != null, 30f);
				m_clientListeners = new Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler>(Listeners);
				Listeners.Clear();
				Object = new GameObject("DiamondWinnersTest");
				Game = Object.AddComponent<DiamondWinnersHDSlotGame>();
				typeof(HydraReelSlotGame).GetField("bInstaSpinsEnabled", Any).SetValue(Game, true);
				Interface = Object.AddComponent<HDSlotDiamondWinnersHDGameController>();
				Exception error = null;
				Interface.OnLoadException.AddListener((i, e) => error = e);
				Interface.StartCoroutine(Interface.DoLoad(SGSlotGameDefinitions.Instance[8], Bankroll, 1, new long[] { 1, 2, 5 }));
				Assert.True(TestClient.WaitFor(() => Interface.IsLoaded || error != null, 20f), "DiamondWinnersHD loads");
				Assert.Null(error);
				Assert.True(TestClient.WaitFor(() => Interface.TotalBet == 40, 5f));
				MathModel = (DiamondWinnersHDMathModel)typeof(HydraReelSlotGame).GetField("mathModel", Any).GetValue(Game);
				Interface.OnDoSubmitSpin.AddListener((i, done) => { Submits++; done(true); });
				Interface.OnBonusStarted.AddListener(i => BonusesStarted++);
				Interface.OnBonusEnded.AddListener(i => BonusesEnded++);
			}

			/// <summary>The next base spin shows symbols[column][row]: each cell's stop is one before the entry of its strip.</summary>
			public void FixWindow (int[][] symbols)
			{
				JObject math = Math();
				int[][] strips = math["ReelProbs"]["Main"].ToObject<int[][]>();
				int[] reelToUse = math["ValueTables"]["ReelToUse"].ToObject<int[]>();
				var stops = new int[5][];
				for (int column = 0; column < 5; column++)
				{
					stops[column] = new int[5];
					for (int row = 0; row < 5; row++)
					{
						int[] strip = strips[reelToUse[5 * column + row] - 1];
						int entry = Array.IndexOf(strip, symbols[column][row]);
						Assert.True(entry >= 0);
						stops[column][row] = (entry + strip.Length - 1) % strip.Length;
					}
				}
				MathModel.SetCheatedReels(0, stops);
			}

			public void Spin (float seconds)
			{
				int submits = Submits;
				Interface.Spin();
				Assert.True(TestClient.WaitForFast(() => Submits > submits && Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle, seconds), "the spin ends");
			}

			public void Dispose ()
			{
				Interface.Unload();
				UnityEngine.Object.Destroy(Object);
				TestClient.Host.Frame();
				foreach (var pair in m_clientListeners)
				{
					SlotEventDispatcher.EventHandler current;
					Listeners.TryGetValue(pair.Key, out current);
					Listeners[pair.Key] = pair.Value + current;
				}
			}
		}

		/// <summary>Aces across the top row; below, royals that make no line and no diamond.</summary>
		static int[][] Window (int corner)
		{
			var window = new int[5][];
			for (int column = 0; column < 5; column++)
			{
				window[column] = new int[5];
				window[column][0] = 4;
				for (int row = 1; row < 5; row++) window[column][row] = 5 + (row - 1 + 2 * column) % 4;
			}
			if (corner >= 0) { window[0][2] = window[2][0] = window[2][4] = window[4][2] = corner; }
			return window;
		}

		[Fact]
		public void DiamondWinnersPaysTheTopLineOfFixedStops ()
		{
			using (var slot = new Slot())
			{
				slot.FixWindow(Window(-1));
				slot.Spin(30f);

				long pay = Math()["Pays"][4][5].Value<long>();
				Assert.Equal(pay, slot.Interface.AccumulatedPayout);
				Assert.Equal(Bankroll - 40 + pay, slot.Interface.Bankroll);
				WinningLineInfo line = slot.Game.GetReelSet(0).GetCurrentWinningLines().Single();
				Assert.Equal(0, line.paylineIndex);
				Assert.Equal(5, line.winningSymbolCount);
			}
		}

		[Fact]
		public void FourHeartCornersRespinTheDiamondLineToItsPayout ()
		{
			using (var slot = new Slot())
			{
				slot.FixWindow(Window(3));
				slot.Spin(60f);

				Assert.Equal(1, slot.BonusesStarted);
				// With insta-spins the game also reports a bonus ended with each payout.
				Assert.True(slot.BonusesEnded >= 1);
				var locked = (bool[])typeof(DiamondWinnersHDMathModel).GetField("pIsReelLocked", Any).GetValue(slot.MathModel);
				int count = slot.MathModel.GetDiamondLine().Count(id => locked[id]);
				Assert.InRange(count, 4, 8);
				int[] table = Math()["ValueTables"]["RespinMajorPay"].ToObject<int[]>();
				long expected = table[count - 1] < 0 ? slot.MathModel.GetJackpotPay(2) : table[count - 1] * 40L;
				WinningLineInfo bonus = slot.Game.GetReelSet(0).GetCurrentWinningLines().Single(l => l.winningLineType == WinningLineTypes.BONUS);
				Assert.Equal(expected, bonus.creditsWon);
				Assert.Equal(expected, slot.Interface.AccumulatedPayout);
				Assert.Equal(Bankroll - 40 + expected, slot.Interface.Bankroll);
			}
		}
	
	}
}
