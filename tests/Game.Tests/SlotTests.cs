/*
 * Runs RebelWild through its game-controller interface and its underlying reel set, using the
 * shipped math and payline JSON documents. The nested Slot counts payouts and free-spin events
 * from the interface's listeners, and each test forces outcomes through named cheats or by setting
 * the symbols by hand. It then checks the credits against the bet, the stops drawn against the
 * reel strips, and line and scatter pays against the pay table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// RebelWild through its game controller (the slot interface), on the shipped math and payline
	/// documents, with bet per line 1 (total bet 50: 40 lines and a feature bet of 10).
	/// </summary>
	public class SlotTests
	{
		/// <summary>
		/// Reads one of the shipped RebelWild JSON documents, such as the math model or the payline
		/// data.
		/// </summary>
		static string Document (string name)
		{
			return TestClient.SlotDocument("RebelWild/" + name + ".json").ToString();
		}

		class Slot : TestClient.Slot<RebelWildSlotGame, HDSlotRebelWildGameController>
		{
			public readonly List<long> Payouts = new List<long>();
			public int FreeSpinsPlayed;
			public int MostFreeSpinsLeft;
			public bool FreeSpinsEnded;

			public Slot (bool instaSpins) : base(1, 50, instaSpins)
			{
				Interface.OnPayout.AddListener((i, p) => Payouts.Add(p.Amount));
				// A spin start is counted only while the interface reports free spins, so the paid
				// spin that triggers them is not counted.
				Interface.OnSpinStarted.AddListener(i => { if (Interface.IsDoingFreeSpins) FreeSpinsPlayed++; });
				// Keeps the largest remaining count that was announced, not the last one.
				Interface.OnFreeSpinsRemainingUpdated.AddListener(n => MostFreeSpinsLeft = Math.Max(MostFreeSpinsLeft, n));
				Interface.OnIsDoingFreeSpinsUpdated.AddListener(doing => { if (!doing) FreeSpinsEnded = true; });
			}
		}

		[Fact]
		public void TheTotalBetOfALineBetIsTheBetTheGameCharges ()
		{
			using (var slot = new Slot(true))
			{
				slot.Interface.SetBet(2);

				// 40 lines and a feature bet of 10 lines more, at 5 a line.
				Assert.Equal(250, slot.Interface.TotalBet);
			}
		}

		[Fact]
		public void ASpinThroughTheInterfaceDrawsStopsFromTheStripsPaysItsLinesAndMovesTheCreditsByWonMinusBet ()
		{
			using (var slot = new Slot(true))
			{
				slot.Spin(60f);

				Assert.Equal(1, slot.Submits);
				Assert.Equal(slot.Payouts.Sum(), slot.Interface.AccumulatedPayout);
				// The bankroll moves by the total payout minus the single bet of 50.
				Assert.Equal(Bankroll - 50 + slot.Interface.AccumulatedPayout, slot.Interface.Bankroll);
				// The strips are checked only on a plain spin, because a bonus or free spins
				// redraw or change the reels after the paid stops.
				if (slot.FreeSpinsPlayed == 0 && slot.BonusesStarted == 0)
				{
					HydraReelSet set = slot.Game.GetReelSet(0);
					int[][] strips = new MathLoader(Document("RebelWild96")).GetReelProbs("Main");
					for (int reel = 0; reel < 5; reel++)
					{
						int stop = set.GetReel(reel).GetReelStop();
						for (int row = 1; row <= 4; row++)
						{
							// Visible rows 1 to 4 map to strip positions stop to stop + 3,
							// wrapping around. For a strip of 30 with stop 29, row 2 reads index
							// 0. A negative strip entry is accepted for any symbol.
							int expected = strips[reel][(stop + row - 1) % strips[reel].Length];
							Assert.True(expected < 0 || expected == set.GetHydraSymbolImage(reel, row).GetIndex());
						}
					}
					Assert.Equal(set.GetDummyPaylines(50, 1, false).Sum(l => l.creditsWon), slot.Interface.AccumulatedPayout);
				}
			}
		}

		[Fact]
		public void FixedStopsFullOfTheTopSymbolPayEveryLineAndRunThePrePayModifier ()
		{
			using (var slot = new Slot(true))
			{
				slot.Cheat("Big/Huge Wins");
				slot.Spin(100f);

				// All 40 lines pay five of the top symbol at 100 each, giving 4000; the bankroll
				// loses the bet of 50 and gains 4000.
				Assert.Equal(40 * 100, slot.Interface.AccumulatedPayout);
				Assert.Equal(Bankroll - 50 + 4000, slot.Interface.Bankroll);
				Assert.Equal(40, slot.Game.GetReelSet(0).GetCurrentWinningLines().Count(l => l.winningSymbolCount == 5));
				Assert.Equal(1, slot.BonusesStarted);
				Assert.Equal(1, slot.BonusesEnded);
			}
		}

		[Fact]
		public void AWildOnTheMiddleReelRunsTheReplicatingWildsBonusToItsEnd ()
		{
			using (var slot = new Slot(true))
			{
				slot.Cheat("Stacked Wilds");
				slot.Spin(40f);

				Assert.True(slot.BonusesStarted >= 1);
				Assert.Equal(slot.BonusesStarted, slot.BonusesEnded);
				HydraReelSet set = slot.Game.GetReelSet(0);
				// Reel index 2 is the middle of five reels; after the bonus, all four of its rows
				// must be wild.
				for (int row = 1; row <= 4; row++) Assert.True(set.GetHydraSymbolImage(2, row).SymbolIsWild());
				Assert.Equal(Bankroll - 50 + slot.Interface.AccumulatedPayout, slot.Interface.Bankroll);
			}
		}

		[Fact]
		public void ThreeScattersTriggerEightFreeSpinsThatPlayWithoutABetAndCannotBeLeftUntilTheyAreOver ()
		{
			using (var slot = new Slot(true))
			{
				// The player asks to leave each time a free spin ends (the interface is idle for a frame).
				int asked = 0, cashOuts = 0;
				slot.Interface.OnCashoutRequest.AddListener(i => cashOuts++);
				// CashOut is called at every free spin's end; cashOuts staying 0 shows each of
				// these requests was refused.
				slot.Interface.OnSpinEnded.AddListener(i => { if (slot.Interface.IsDoingFreeSpins) { asked++; slot.Interface.CashOut(); } });
				slot.Cheat("Free Spins");
				slot.Spin(120f);

				Assert.True(asked >= 8);
				Assert.Equal(0, cashOuts);
				// Once the free spins are over, the same call goes through exactly once.
				slot.Interface.CashOut();
				Assert.Equal(1, cashOuts);
				Assert.True(slot.FreeSpinsEnded);
				Assert.True(slot.MostFreeSpinsLeft >= 7, "free spins left: " + slot.MostFreeSpinsLeft);
				// Each trigger awards eight spins, so a retrigger gives 16; any count that is not
				// a multiple of 8 would mean a spin was lost or added.
				Assert.True(slot.FreeSpinsPlayed >= 8 && slot.FreeSpinsPlayed % 8 == 0, "free spins played: " + slot.FreeSpinsPlayed);
				// The free spins add no submits of their own: the whole sequence is sent with the
				// paid spin's one submit.
				Assert.Equal(1, slot.Submits);
				Assert.Equal(Bankroll - 50 + slot.Interface.AccumulatedPayout, slot.Interface.Bankroll);
			}
		}

		[Fact]
		public void ALineAndTheScattersAreEvaluatedOnFixedStopsAndAWildStandsInOnTheLine ()
		{
			var math = new RebelWildMathModel();
			math.SetMathLoader(new MathLoader(Document("RebelWild96")));
			math.InitMathVars();
			// Symbols 0 to 10 take their pays from the math model; symbol 0 becomes the wild and
			// symbol 10 the scatter and bonus symbol.
			var symbols = new HydraSymbol[11];
			for (int i = 0; i < symbols.Length; i++)
			{
				symbols[i] = new HydraSymbol(i, null, 0f, 0f);
				symbols[i].SetSymbolPay(math.GetHydraSymbolPays(i));
			}
			symbols[0].SetWildBehavior(true, false);
			symbols[10].SetIsScatterSymbol(true);
			symbols[10].SetIsBonusSymbol(true);
			var set = new HydraReelSet();
			set.AttachPaylineShapes(new PaylineConfigData(Document("RebelWildPaylineData")).GetPaylineShapes());
			set.SetBetPerLine(2);
			set.SetPaylinesBetCount(40);
			// Each reel takes its strip from set 0 and shows 4 rows.
			for (int reel = 0; reel < 5; reel++) set.Add(new HydraSlotReel(reel, symbols, math.GetReelProbsForSet(0)[reel], 4, new PhantomRect()));
			set.Init();
			// No line pays: every reel shows one royal of its own in rows 2 to 4.
			int[] filler = { 5, 6, 7, 8, 9 };
			for (int reel = 0; reel < 5; reel++) for (int row = 1; row <= 4; row++) set.SetSymbolType(reel, row, filler[reel]);
			// The top line: A, wild, A, A, then a royal; three scatters lower down.
			int[] top = { 1, 0, 1, 1, 9 };
			for (int reel = 0; reel < 5; reel++) set.SetSymbolType(reel, 1, top[reel]);
			set.SetSymbolType(1, 3, 10);
			set.SetSymbolType(2, 4, 10);
			set.SetSymbolType(3, 4, 10);

			// The total bet is 100, which is 50 line units at 2 a line. The line of four A pays 20
			// × 2 = 40, and three scatters pay 2 × 100 = 200.
			var lines = set.GetDummyPaylines(100, 2, false);

			Assert.Equal(2, lines.Count);
			WinningLineInfo line = lines.Single(l => l.winningLineType == WinningLineTypes.NORMAL_PAYLINE);
			Assert.Equal(0, line.paylineIndex);
			// The wild on reel 1 stands in for A, so the run counts four, and the royal on reel 4
			// ends it.
			Assert.Equal(4, line.winningSymbolCount);
			Assert.Equal(20 * 2, line.creditsWon);
			WinningLineInfo scatter = lines.Single(l => l.winningLineType == WinningLineTypes.SCATTER);
			Assert.Equal(3, scatter.winningSymbolCount);
			Assert.Equal(2 * 100, scatter.creditsWon);

			// With a royal in place of the wild, the A on reel 0 stands alone and no line pays;
			// the scatters still do.
			set.SetSymbolType(1, 1, 6);
			Assert.DoesNotContain(set.GetDummyPaylines(100, 2, false), l => l.winningLineType == WinningLineTypes.NORMAL_PAYLINE);
		}
	}
}
