using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLoungeHD;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// WildLoungeHD through its game controller (the slot interface), on its shipped math document,
	/// with bet per line 1.
	/// </summary>
	public class WildLoungeTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		[Fact]
		public void WildLoungeSpinsOnItsBaseReelsAndPaysTheLinesOfFixedStopsFromItsPays ()
		{
			// At stop 29 the reels show no wild or scatter.
			TestClient.Spin<WildLoungeHDSlotGame, HDSlotWildLoungeHDGameController>(6, 100, null,
				iface => TestClient.LandOn(iface.GetComponent<WildLoungeHDSlotGame>().GetReelSet(0), 29, 29, 29, 29, 29), (game, iface) =>
			{
				Assert.True(game.GetReelSet(0).IsActive());
				long expected = TestClient.LinePays(TestClient.SlotDocument("WildLoungeHD/wildlounge96.json"), 29, (int[][])typeof(WildLoungeHDSlotGame).GetField("paylines", Any).GetValue(game));
				Assert.True(expected > 0);
				Assert.Equal(expected, iface.AccumulatedPayout);
			});
		}

		[Fact]
		public void WildLoungeFreeSpinCheatPlaysItsFreeSpinsAndRetriggerThenCelebratesTheScatterWin ()
		{
			var setsPlayed = new List<int>();
			long lastPayout = 0;
			TestClient.Spin<WildLoungeHDSlotGame, HDSlotWildLoungeHDGameController>(6, 100, HydraCheatWindow.FREE_SPINS_CHEAT, iface =>
			{
				var game = iface.GetComponent<WildLoungeHDSlotGame>();
				var cheats = (HydraCheatWindow)typeof(HydraReelSlotGame).GetField("pCheatWindow", Any).GetValue(game);
				// One retrigger: the free spins go on to the next free reel set.
				Assert.True(cheats.PressCheat("Set Retriggers (-1)") && cheats.PressCheat("Set Retriggers (0)"));
				iface.OnSpinStarted.AddListener(i =>
				{
					if (iface.IsDoingFreeSpins) setsPlayed.Add(Enumerable.Range(1, 4).Single(id => game.GetReelSet(id).IsActive()));
				});
				iface.OnPayout.AddListener((i, payout) =>
				{
					if (!iface.IsDoingFreeSpins) lastPayout = payout.Amount;
				});
			}, (game, iface) =>
			{
				Assert.False(game.IsDoingFreeSpins());
				Assert.Equal(Enumerable.Repeat(1, 7).Concat(Enumerable.Repeat(2, 7)), setsPlayed);
				// Five scatters pay 50 total bets: the top celebration, whose big-win graphic shows.
				Assert.True(lastPayout >= 5000, "the triggering spin pays " + lastPayout);
				var celebrations = (WildLoungeHDCelebrations)typeof(HydraReelSlotGame).GetField("pSlotCelebrationManager", Any).GetValue(game);
				int level = (int)typeof(HydraSlotCelebrations).GetField("iCurrentCelebrationLevel", Any).GetValue(celebrations);
				Assert.True(level >= (int)HDCelebrations.BigAward, "celebration level " + level);
				var bigWin = (PhantomSprite)typeof(WildLoungeHDCelebrations).GetField("pSprite_BigWin_Graphic", Any).GetValue(celebrations);
				Assert.Equal(1f, bigWin.GetFadeLevel());
				// The count-up has run to the end of the sequence's win.
				Assert.False(celebrations.IsWinAmountAdjusting());
				Assert.Equal(iface.AccumulatedPayout, celebrations.GetCurrentValue());
			});
		}
	}
}
