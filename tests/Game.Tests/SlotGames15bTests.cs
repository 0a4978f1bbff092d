using System;
using System.Collections.Generic;
using System.Reflection;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures;
using UnityEngine;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// MayanTreasures and HandOfTheDevil through their game controllers (the slot interface), on
	/// their shipped math documents, with bet per line 1 and insta-spins.
	/// </summary>
	public class SlotGames15bTests
	{
		[Fact]
		public void MayanTreasuresSpinsAndMovesTheCreditsByWonMinusBet ()
		{
			SlotGames15Tests.Spin<MayanTreasuresSlotGame, HDSlotMayanTreasuresGameController>(3, 40, null, null, (game, iface) => { });
		}

		[Fact]
		public void HandOfTheDevilSpinsAndMovesTheCreditsByWonMinusBet ()
		{
			// 30 lines and the feature bet of 10 lines, at bet per line 1.
			SlotGames15Tests.Spin<RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil.HandOfTheDevilSlotGame,
				RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil.HDSlotHandOfTheDevilGameController>(4, 40, null, null, (game, iface) => { });
		}
	}
}
