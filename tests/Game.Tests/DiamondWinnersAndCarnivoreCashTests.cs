using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CarnivoreCash;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD;
using UnityEngine;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// DiamondWinnersHD through its game controller on its shipped documents, bet per line 1 (total
	/// bet 40: 24 lines and a feature bet of 16); the spins land on stops fixed in its math model.
	/// CarnivoreCash likewise (total bet 50: 40 lines and a feature bet of 10), its stops fixed on its
	/// base reel set.
	/// </summary>
	public class DiamondWinnersAndCarnivoreCashTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static JObject Math ()
		{
			return SlotDocument("DiamondWinnersHD/diamondwinners96.json");
		}

		class Slot : TestClient.Slot<DiamondWinnersHDSlotGame, HDSlotDiamondWinnersHDGameController>
		{
			public DiamondWinnersHDMathModel MathModel;

			public Slot () : base(8, 40)
			{
				MathModel = (DiamondWinnersHDMathModel)typeof(HydraReelSlotGame).GetField("mathModel", Any).GetValue(Game);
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

		[Fact]
		public void FourBonusCornersPlayTheFreeSpinsToTheirEnd ()
		{
			using (var slot = new Slot())
			{
				int freeSpins = 0, tapped = 0;
				slot.Interface.OnSpinStarted.AddListener(i => { if (slot.Interface.IsDoingFreeSpins) freeSpins++; });
				slot.FixWindow(Window(9));
				slot.Interface.Spin();
				// The free spins' entry (93) and exit (97) wait for a tap.
				Assert.True(TestClient.WaitForFast(() =>
				{
					if ((slot.Game.GetCurrentBonusID() == 93 || slot.Game.GetCurrentBonusID() == 97) && Time.frameCount - tapped > 2) { tapped = Time.frameCount; TestClient.Host.Tap(); }
					return slot.Submits > 0 && slot.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle;
				}, 60f), "the free spins end");
				Assert.Equal(Math()["ValueTables"]["FreeSpinCount"][4].Value<int>(), freeSpins);
				Assert.False(slot.Game.IsDoingFreeSpins());
			}
		}

		[Fact]
		public void TheDiamondCornersLandTheFreeSpinsOnceInOneToTwoHundredSpins ()
		{
			var math = new DiamondWinnersHDMathModel();
			math.SetMathLoader(new MathLoader(Math().ToString()));
			math.InitMathVars();
			// Each corner shows a stop of its own strip: the chance that all four show the bonus symbol.
			double chance = math.GetDiamondCorners().Select(id => math.GetReelProbsForSet(0)[id]).Aggregate(1.0, (p, strip) => p * strip.Count(s => s == 9) / strip.Length);
			Assert.InRange(1 / chance, 100, 200);
		}

		static JObject Carnivore (string document)
		{
			return SlotDocument(document + ".json");
		}

		/// <summary>The next spin of the reel set (the base set unless given) lands each reel on its stop.</summary>
		static void FixStops (HDSlotCarnivoreCashGameController iface, int[] stops, int reelSet = 0)
		{
			HydraReelSet set = ((CarnivoreCashSlotGame)iface.Slot).GetReelSet(reelSet);
			set.CheatAllReels(stops.Select(stop => new[] { stop }).ToArray());
			set.SetReelsToCheat();
		}

		/// <summary>What the base set's window pays on the 40 lines: a line counts from the first reel while its symbols match the first that is not wild (0 and 11 stand in, 10 ends it); leading wilds alone pay as wilds when that is more.</summary>
		static long LinePays (CarnivoreCashSlotGame game)
		{
			int[][] shapes = Carnivore("HydraBase/PaylineConfiguration_40_Lines_5x4_Velranex")["Paylines"].ToObject<int[][]>();
			int[][] pays = Carnivore("CarnivoreCash/Dinosaurs96")["Pays"].ToObject<int[][]>();
			long total = 0;
			foreach (int[] shape in shapes)
			{
				int first = -1, wilds = 0, count = 0;
				for (int reel = 0; reel < 5; reel++)
				{
					int symbol = game.GetSymbolImageIndex(0, reel, shape[reel] + 1);
					if (symbol == 0 || symbol == 11) { if (first < 0) wilds++; }
					else if (symbol == 10) break;
					else if (first < 0) first = symbol;
					else if (symbol != first) break;
					count++;
				}
				long pay = first >= 0 ? pays[first][count] : 0;
				total += System.Math.Max(pay, wilds > 0 ? pays[0][wilds] : 0);
			}
			return total;
		}

		[Fact]
		public void CarnivoreCashPaysTheTopLineOfFixedStops ()
		{
			TestClient.Spin<CarnivoreCashSlotGame, HDSlotCarnivoreCashGameController>(9, 50, null, iface => FixStops(iface, new int[5]), (game, iface) =>
			{
				// The top row shows five A; the rows below pay nothing unless the mystery feature
				// (drawn for every spin) turns some of their symbols wild.
				long pay = Carnivore("CarnivoreCash/Dinosaurs96")["Pays"][1][5].Value<long>();
				WinningLineInfo line = game.GetReelSet(0).GetCurrentWinningLines().Single(l => l.paylineIndex == 2);
				Assert.Equal(5, line.winningSymbolCount);
				Assert.Equal(pay, line.creditsWon);
				Assert.Equal(LinePays(game), iface.AccumulatedPayout);
			});
		}

		[Fact]
		public void CarnivoreCashBonusSymbolsOnTheMiddleReelsPlayItsFreeGamesToTheOutroWithoutAnExceptionAndItsCelebrationsLeaveFreeSpinMode ()
		{
			int[][] strips = Carnivore("CarnivoreCash/Dinosaurs96")["ReelProbs"]["Main"].ToObject<int[][]>();
			int[] stops = Enumerable.Range(0, 5).Select(reel => reel >= 1 && reel <= 3 ? Array.IndexOf(strips[reel], 10) : 0).ToArray();
			var bonuses = new List<int>();
			SlotEventDispatcher.EventHandler bonusStarted = e => bonuses.Add(((SlotEventBonusStarted)e).bonusID);
			bool? celebratingFreeSpins = null;
			SlotEventDispatcher.EventHandler freeSpinsEnded = null;
			int logged = TestClient.Log.Count;
			int freeSpins = 0;
			bool freeSetSpun = true;
			TestClient.Spin<CarnivoreCashSlotGame, HDSlotCarnivoreCashGameController>(9, 50, null, iface =>
			{
				FixStops(iface, stops);
				SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, bonusStarted);
				// The first free game shows five A on the top row: its pay is celebrated as a free spin's.
				iface.OnIsDoingFreeSpinsUpdated.AddListener(on => { if (on) FixStops(iface, new int[5], 1); });
				object celebrations = typeof(HydraReelSlotGame).GetField("pSlotCelebrationManager", Any).GetValue(iface.Slot);
				freeSpinsEnded = e => celebratingFreeSpins = (bool)typeof(HydraSlotCelebrations).GetField("m_bDoingFreeSpins", Any).GetValue(celebrations);
				SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, freeSpinsEnded);
				iface.OnSpinStarted.AddListener(i =>
				{
					var game = (CarnivoreCashSlotGame)iface.Slot;
					if (!game.IsDoingFreeSpins()) return;
					freeSpins++;
					freeSetSpun &= game.GetReelSet(1).IsActive() && !game.GetReelSet(0).IsActive();
				});
			}, (game, iface) =>
			{
				SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, bonusStarted);
				SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, freeSpinsEnded);
				Assert.False(game.IsDoingFreeSpins());
				Assert.True(game.GetReelSet(0).IsActive());
				Assert.False(game.GetReelSet(1).IsActive());
			});
			lock (TestClient.Log) Assert.DoesNotContain(TestClient.Log.Skip(logged), line => line.StartsWith("Exception") && line.Contains("CarnivoreCash"));
			Assert.False(celebratingFreeSpins, "the celebrations left free-spin mode");
			Assert.Equal(1, bonuses.Count(id => id == 0));
			Assert.Equal(1, bonuses.Count(id => id == 1));
			Assert.Equal(8 * (1 + bonuses.Count(id => id == 5)), freeSpins);
			Assert.True(freeSetSpun, "the free games spin the free reel set");
		}

		[Fact]
		public void CarnivoreCashMysteryFeatureTurnsItsRevealsWildBeforeThePay ()
		{
			var bonuses = new List<int>();
			SlotEventDispatcher.EventHandler bonusStarted = e => bonuses.Add(((SlotEventBonusStarted)e).bonusID);
			TestClient.Spin<CarnivoreCashSlotGame, HDSlotCarnivoreCashGameController>(9, 50, "Turn On Mystery Feature", iface =>
			{
				FixStops(iface, new int[5]);
				SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, bonusStarted);
			}, (game, iface) =>
			{
				SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, bonusStarted);
				Assert.Equal(new[] { 4 }, bonuses);
				var reveals = (SlotSymbolPosition[])typeof(CarnivoreCashSlotGame).GetField("sPosForMystery", Any).GetValue(game);
				object math = typeof(HydraReelSlotGame).GetField("mathModel", Any).GetValue(game);
				Assert.Equal((int)typeof(CarnivoreCashMathModel).GetField("mysteryFeature_TotalNumberOfWilds", Any).GetValue(math), reveals.Length);
				Assert.All(reveals, at => Assert.Equal(0, game.GetSymbolImageIndex(0, at.reel, at.row)));
				Assert.Equal(LinePays(game), iface.AccumulatedPayout);
			});
		}
	}
}
