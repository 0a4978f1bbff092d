using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLoungeHD;
using UnityEngine;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The games of issue 16 through their game controllers (the slot interface), on their shipped
	/// math documents, with bet per line 1.
	/// </summary>
	public class SlotGames16Tests
	{
		[Fact]
		public void WildLoungeSpinsOnItsBaseReelsAndPaysItsLinesAndScatters ()
		{
			SlotGames15Tests.Spin<WildLoungeHDSlotGame, HDSlotWildLoungeHDGameController>(6, 100, null, null, (game, iface) =>
			{
				HydraReelSet set = game.GetReelSet(0);
				Assert.True(set.IsActive());
				if (!game.IsDoingFreeSpins() && iface.AccumulatedPayout == set.GetCurrentWinningLines().Sum(l => l.creditsWon))
				{
					Assert.Equal(set.GetDummyPaylines(100, 1, false).Sum(l => l.creditsWon), iface.AccumulatedPayout);
				}
			});
		}
	}
}
