/*
 * Runs MajesticStagHD spins through TestClient.Spin with its game controller and checks the
 * payouts against the pay tables read from the game's math document. Outcomes are forced either by
 * setting reel stops or by pressing cheat buttons. The first callback given to Spin prepares the
 * game before spinning, and the second asserts on the finished game and interface.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// MajesticStagHD through its game controller on its shipped documents, bet per line 1 (total bet
	/// 50 on its 50 lines).
	/// </summary>
	public class MajesticStagTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static JObject Document (params string[] path)
		{
			return TestClient.SlotDocument(Path.Combine(path));
		}

		static HydraCheatWindow Cheats (MajesticStagHDSlotGame game)
		{
			// The cheat window sits in a non-public field of the base reel game, so it is read
			// through reflection; renaming that field breaks this lookup at run time.
			return (HydraCheatWindow)typeof(HydraReelSlotGame).GetField("pCheatWindow", Any).GetValue(game);
		}

		[Fact]
		public void MajesticStagPaysTheLinesOfFixedStops ()
		{
			JObject math = Document("MajesticStagHD", "MajesticStag96.json");
			int[][] shapes = Document("HydraBase", "PaylineConfiguration_50Lines_PawnStars.json")["Paylines"].ToObject<int[][]>();
			TestClient.Spin<MajesticStagHDSlotGame, HDSlotMajesticStagHDGameController>(7, 50, null, iface =>
			{
				// At stop 0 the middle row shows A on the first three reels and nothing else matches.
				HydraReelSet set = iface.GetComponent<MajesticStagHDSlotGame>().GetReelSet(0);
				// Every one of the five reels is set to stop 0, which is then applied to the next
				// spin.
				set.CheatAllReels(Enumerable.Range(0, 5).Select(r => new[] { 0 }).ToArray());
				set.SetReelsToCheat();
			}, (game, iface) =>
			{
				// Counts the paylines whose first three positions lie in row 1, the middle row;
				// each of these carries the three As.
				int lines = shapes.Count(s => s[0] == 1 && s[1] == 1 && s[2] == 1);
				Assert.True(lines > 0);
				// Pays[1][3] is the three-of-a-kind entry of symbol 1: for example, 4 such lines
				// at a pay of 5 give 20.
				long expected = lines * math["Pays"][1][3].Value<long>();
				Assert.Equal(expected, iface.AccumulatedPayout);
				List<WinningLineInfo> won = game.GetReelSet(0).GetCurrentWinningLines();
				Assert.Equal(lines, won.Count);
				Assert.All(won, l => Assert.Equal(3, l.winningSymbolCount));
			});
		}

		[Fact]
		public void MajesticStagFreeSpinsMultiplyTheirWildLinesAndPayTheScattersAtTheirEnd ()
		{
			JObject math = Document("MajesticStagHD", "MajesticStag96.json");
			var bonuses = new List<int>();
			int freeSpins = 0;
			long freeSpinWins = 0, lastPayout = 0;
			List<WinningLineInfo> wildSpinLines = null, triggerLines = null;
			TestClient.Spin<MajesticStagHDSlotGame, HDSlotMajesticStagHDGameController>(7, 50, HydraCheatWindow.FREE_SPINS_CHEAT, iface =>
			{
				var game = iface.GetComponent<MajesticStagHDSlotGame>();
				HydraCheatWindow cheats = Cheats(game);
				Assert.True(cheats.PressCheat("FS Reel2 Wild: OFF") && cheats.PressCheat("FS Reel2 Wild: 1x"));
				Assert.True(cheats.PressCheat("FS Reel4 Wild: OFF") && cheats.PressCheat("FS Reel4 Wild: 1x"));
				iface.OnSpinStarted.AddListener(i =>
				{
					// Only free spins are counted; the base spin that triggers them is skipped.
					if (!iface.IsDoingFreeSpins) return;
					// The first free spin lands the multiplier wilds of reels 2 and 4 in the middle row.
					if (++freeSpins == 1) Assert.True(cheats.PressCheat("Find FS Wilds"));
				});
				iface.OnBonusStarted.AddListener(i => bonuses.Add(game.GetCurrentBonusID()));
				iface.OnPayout.AddListener((i, payout) =>
				{
					if (iface.IsDoingFreeSpins)
					{
						freeSpinWins += payout.Amount;
						// The first free spin's lines are taken once, from reel set 1, the set the
						// free spins are read from.
						if (freeSpins == 1 && wildSpinLines == null) wildSpinLines = game.GetReelSet(1).GetCurrentWinningLines().ToList();
					}
					else
					{
						lastPayout = payout.Amount;
						// Overwritten on every base payout, so the values of the last base spin
						// remain.
						triggerLines = game.GetReelSet(0).GetCurrentWinningLines().ToList();
					}
				});
			}, (game, iface) =>
			{
				Assert.False(game.IsDoingFreeSpins());
				// Other bonus IDs may occur; filtered to 1 and 3, each must appear once, in that
				// order.
				Assert.Equal(new[] { 1, 3 }, bonuses.Where(id => id == 1 || id == 3));
				int[] awards = math["ValueTables"]["FSCount"].ToObject<int[]>();
				int[] retriggers = math["ValueTables"]["FSRetriggerCount"].ToObject<int[]>();
				// Free spins played equal the three-scatter award plus the retrigger award times
				// the number of bonus 4 starts: with 10 and 5 and one retrigger, 15.
				Assert.Equal(awards[3] + retriggers[3] * bonuses.Count(id => id == 4), freeSpins);

				// A straight line of A over the 2x and 5x wilds pays ten times.
				WinningLineInfo wild = wildSpinLines.Single(l => l.paylineIndex == 0);
				Assert.Equal(10, wild.iPaylineMultiplier);
				// 2 × 5 = 10 multiplies the five-of-a-kind pay of symbol 1.
				Assert.Equal(math["Pays"][1][5].Value<long>() * 10, wild.creditsWon);

				// The spin that won them pays its three scatters with the free spins' line.
				long scatterPay = math["Pays"][12][3].Value<long>() * 50;
				WinningLineInfo bonus = triggerLines.Single(l => l.winningLineType == WinningLineTypes.BONUS);
				// The bonus line's credits hold the whole free-spin total plus the scatter pay.
				Assert.Equal(freeSpinWins + scatterPay, bonus.creditsWon);
				long lineWins = triggerLines.Where(l => l.winningLineType == WinningLineTypes.NORMAL_PAYLINE).Sum(l => l.creditsWon);
				Assert.Equal(lineWins + scatterPay, lastPayout);
				// Free spins, base lines and scatters together make up the accumulated payout.
				Assert.Equal(freeSpinWins + lineWins + scatterPay, iface.AccumulatedPayout);
			});
		}
	}
}
