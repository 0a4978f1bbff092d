using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD;
using UnityEngine;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// PlayboyHotZoneHD through its game controller (the slot interface), on its shipped math
	/// document, with bet per line 1.
	/// </summary>
	public class PlayboyHotZoneTests
	{
		[Fact]
		public void PlayboyHotZoneSpinsWithItsHotZoneReelsAndPaysTheLinesOfFixedStopsFromItsPays ()
		{
			// At stop 16 the reels show no wild or bonus symbol; at stop 0 the hot zone reels show no hot zone.
			long expected = TestClient.LinePays(TestClient.SlotDocument("PlayboyHotZoneHD/PlayboyHotZone94.json"), 16, new PaylineConfig_40Lines_PlayboyHotZone().GetPaylineShapes());
			Assert.True(expected > 0);
			TestClient.Spin<PlayboyHotZoneHDSlotGame, HDSlotPlayboyHotZoneGameController>(2, 40, null, iface =>
			{
				var game = iface.GetComponent<PlayboyHotZoneHDSlotGame>();
				TestClient.LandOn(game.GetReelSet(0), 16, 16, 16, 16, 16);
				TestClient.LandOn(game.GetReelSet(2), 0, 0, 0, 0, 0);
			}, (game, iface) =>
			{
				Assert.True(game.GetReelSet(0).IsActive());
				Assert.True(game.GetReelSet(2).IsActive());
				Assert.Equal(expected, iface.AccumulatedPayout);
			});
		}

		[Fact]
		public void PlayboyHotZoneFreeSpinCheatLandsThreeBonusesAndPlaysEightFreeGames ()
		{
			int freeSpins = 0;
			TestClient.Spin<PlayboyHotZoneHDSlotGame, HDSlotPlayboyHotZoneGameController>(2, 40, HydraCheatWindow.FREE_SPINS_CHEAT,
				iface => iface.OnSpinStarted.AddListener(i => { if (iface.IsDoingFreeSpins) freeSpins++; }),
				(game, iface) =>
				{
					Assert.False(game.IsDoingFreeSpins());
					// The free spins add to the scatter pay of three bonus symbols: the document's column for three.
					long pay = JObject.Parse(Resources.Load<TextAsset>("Slots/PlayboyHotZoneHD/PlayboyHotZone94").text)["Pays"][10][3].Value<long>();
					Assert.Equal(pay * 40, typeof(HydraReelSlotGame).GetField("iFreeSpinWinOffset", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game));
				});
			Assert.True(freeSpins >= 8, "free spins played: " + freeSpins);
		}
	}
}
