using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures;
using UnityEngine;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// MayanTreasures and HandOfTheDevil through their game controllers (the slot interface), on
	/// their shipped math documents, with bet per line 1: with insta-spins, or playing the game's
	/// presentation where a feature waits for the player's taps.
	/// </summary>
	public class MayanTreasuresAndHandOfTheDevilTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static T Field<T> (object game, string name)
		{
			for (Type type = game.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
				if (field != null) return (T)field.GetValue(game);
			}
			throw new MissingFieldException(name);
		}

		/// <summary>The ids of the bonus tasks the game starts, in order.</summary>
		static Action<TController> RecordBonuses<TController> (List<int> bonuses) where TController : MonoBehaviour, ISGSlotGameInterface
		{
			return iface => iface.OnBonusStarted.AddListener(i => bonuses.Add(iface.GetComponent<HydraReelSlotGame>().GetCurrentBonusID()));
		}

		static WinningLineInfo[] Lines (HydraReelSet set, WinningLineTypes type)
		{
			return set.GetCurrentWinningLines().Where(l => l.winningLineType == type).ToArray();
		}

		/// <summary>
		/// The player taps the screen every other frame (a press, then its release) while the game is
		/// in that state; the handler runs on the per-frame dashboard event (of every game alive) and
		/// must be removed.
		/// </summary>
		static SlotEventDispatcher.EventHandler TapWhile (Func<bool> state, Action tapped)
		{
			int lastTap = -2;
			return e =>
			{
				if (Time.frameCount - lastTap < 2 || !state()) return;
				lastTap = Time.frameCount;
				TestClient.Host.Tap();
				tapped();
			};
		}

		[Fact]
		public void MayanTreasuresPaysALineAndItsScattersOnFixedStops ()
		{
			TestClient.Spin<MayanTreasuresSlotGame, HDSlotMayanTreasuresGameController>(3, 40, null,
				iface => LandOn(iface.GetComponent<MayanTreasuresSlotGame>().GetReelSet(0), 26, 19, 10, 28, 39),
				(game, iface) =>
				{
					// Line 17 (rows 2,3,3,3,2) crosses three bracelets: 30 per line bet; four scatters
					// pay 10 times the total bet.
					WinningLineInfo line = Assert.Single(Lines(game.GetReelSet(0), WinningLineTypes.NORMAL_PAYLINE));
					Assert.Equal(16, line.paylineIndex);
					Assert.Equal(MayanTreasuresSlotEnums.SYMBOL_BRACELET, line.GetWinningSymbol());
					Assert.Equal(3, line.winningSymbolCount);
					Assert.Equal(30, line.creditsWon);
					WinningLineInfo scatter = Assert.Single(Lines(game.GetReelSet(0), WinningLineTypes.SCATTER));
					Assert.Equal(4, scatter.winningSymbolCount);
					Assert.Equal(400, scatter.creditsWon);
					Assert.Equal(430, iface.AccumulatedPayout);
					Assert.False(game.IsDoingFreeSpins());
				});
		}

		[Fact]
		public void MayanTreasuresAnticipatesTheReelsAfterABonusOnTheFirstReelAndTheThird ()
		{
			// Bonus symbols on reels 1 and 3, none on reel 2: reel 3 waits and reel 4 spins on slowly.
			TestClient.Spin<MayanTreasuresSlotGame, HDSlotMayanTreasuresGameController>(3, 40, null,
				iface => LandOn(iface.GetComponent<MayanTreasuresSlotGame>().GetReelSet(0), 21, 0, 3, 0, 0),
				(game, iface) => Assert.Equal(.005325f, game.GetReelSet(0).GetReel(3).fSpinPixelsPerSecond));
		}

		[Fact]
		public void MayanTreasuresSpinDuringTheRollUpPaysTheRestAtOnce ()
		{
			using (var slot = new TestClient.Slot<MayanTreasuresSlotGame, HDSlotMayanTreasuresGameController>(3, 40, false))
			{
				LandOn(slot.Game.GetReelSet(0), 26, 19, 10, 28, 39);
				slot.Interface.Spin();
				Assert.True(TestClient.WaitForFast(() => slot.Interface.SpinState == ISGSlotGameInterfaceSpinState.RollingUp, 60f));
				slot.Interface.Spin();
				Assert.True(TestClient.WaitForFast(() => slot.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle, 30f));
				Assert.Equal(430, slot.Interface.AccumulatedPayout);
			}
		}

		[Fact]
		public void MayanTreasuresFiveOfAKindShowsItsBannerBeforeThePay ()
		{
			var bonuses = new List<int>();
			bool shown = false;
			TestClient.Spin<MayanTreasuresSlotGame, HDSlotMayanTreasuresGameController>(3, 40, null,
				iface =>
				{
					var game = iface.GetComponent<MayanTreasuresSlotGame>();
					RecordBonuses<HDSlotMayanTreasuresGameController>(bonuses)(iface);
					iface.OnBonusStarted.AddListener(i => shown |= game.fiveOfKindBonus.IsCurrentlyShowing());
					LandOn(game.GetReelSet(0), 25, 36, 20, 27, 3);
				},
				(game, iface) =>
				{
					Assert.Equal(new[] { MTCoreBonusEnums.BONUS_FIVE_OF_A_KIND }, bonuses);
					Assert.True(shown, "the banner shows");
					Assert.False(game.fiveOfKindBonus.IsCurrentlyShowing());
					WinningLineInfo line = Assert.Single(game.GetReelSet(0).GetCurrentWinningLines().ToArray());
					Assert.Equal(12, line.paylineIndex);
					Assert.Equal(5, line.winningSymbolCount);
					Assert.Equal(MayanTreasuresSlotEnums.SYMBOL_KING, line.GetWinningSymbol());
					Assert.Equal(80, iface.AccumulatedPayout);
					Assert.Equal(-1, game.GetCurrentBonusID());
				}, false);
		}

		[Fact]
		public void MayanTreasuresFreeSpinCheatPlaysFiveFreeGamesAndTheRetriggersOnTheFreeReelsAndComesBack ()
		{
			// With insta-spins, then at normal speed (as from the lobby), where the player taps to start the free games.
			foreach (bool instaSpins in new[] { true, false })
			{
				var bonuses = new List<int>();
				int freeSpins = 0;
				SlotEventDispatcher.EventHandler player = null;
				try
				{
					TestClient.Spin<MayanTreasuresSlotGame, HDSlotMayanTreasuresGameController>(3, 40, HydraCheatWindow.FREE_SPINS_CHEAT,
						iface =>
						{
							var game = iface.GetComponent<MayanTreasuresSlotGame>();
							var window = Field<HydraCheatWindow>(game, "pCheatWindow");
							RecordBonuses<HDSlotMayanTreasuresGameController>(bonuses)(iface);
							iface.OnSpinStarted.AddListener(i => { if (iface.IsDoingFreeSpins) freeSpins++; });
							// In the free games the cheat lands two "more free games" wilds on reels 4 and 5: a retrigger of two.
							iface.OnIsDoingFreeSpinsUpdated.AddListener(on => { if (on) Assert.True(window.PressCheat(HydraCheatWindow.FREE_SPINS_CHEAT)); });
							player = TapWhile(() => game.GetCurrentBonusID() == MTCoreBonusEnums.BONUS_CLICK_TO_CONTINUE, () => { });
							SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DASH_INFO, player);
						},
						(game, iface) =>
						{
							Assert.False(game.IsDoingFreeSpins());
							Assert.True(game.GetReelSet(0).IsActive());
							Assert.False(game.GetReelSet(1).IsActive());
							Assert.Equal(MTCoreBonusEnums.BONUS_TRANS_IN, bonuses.First());
							Assert.Equal(new[] { MTCoreBonusEnums.BONUS_TALLY, MTCoreBonusEnums.BONUS_TRANS_OUT }, bonuses.Skip(bonuses.Count - 2));
							Assert.Contains(MTCoreBonusEnums.BONUS_RETRIGGER, bonuses);
							Assert.True(freeSpins >= 5 + 2, "free spins played: " + freeSpins);
							Assert.True(iface.AccumulatedPayout >= Field<long>(game, "m_i64FreeSpinWinAmount"));
						}, instaSpins);
				}
				finally
				{
					if (player != null) SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DASH_INFO, player);
				}
			}
		}

		[Fact]
		public void HandOfTheDevilPaysItsLinesOnFixedStops ()
		{
			TestClient.Spin<HandOfTheDevilSlotGame, HDSlotHandOfTheDevilGameController>(4, 40, null,
				iface => LandOn(iface.GetComponent<HandOfTheDevilSlotGame>().GetReelSet(0), 17, 25, 21, 29, 2),
				(game, iface) =>
				{
					// Line 21 (rows 1,0,1,0,1 of the window): a wild and three of symbol 4, 50 per
					// line bet; line 25 (rows 0,0,1,0,0): three of symbol 7, 5.
					WinningLineInfo[] lines = Lines(game.GetReelSet(0), WinningLineTypes.NORMAL_PAYLINE).OrderBy(l => l.paylineIndex).ToArray();
					Assert.Equal(new[] { 20, 24 }, lines.Select(l => l.paylineIndex));
					Assert.Equal(new[] { 4, 3 }, lines.Select(l => l.winningSymbolCount));
					Assert.Equal(new[] { 4, 7 }, lines.Select(l => l.GetWinningSymbol()));
					Assert.Equal(new long[] { 50, 5 }, lines.Select(l => l.creditsWon));
					// The Devil's Deck may also start by chance (1 in 200); what it pays is its bonus line.
					long deck = Lines(game.GetReelSet(0), WinningLineTypes.BONUS).Sum(l => l.creditsWon);
					Assert.Equal(55 + deck, iface.AccumulatedPayout);
				});
		}

		[Fact]
		public void HandOfTheDevilFreeSpinCheatRunsTheDevilPicksUntilATapThenTenFreeGamesWithTheLockingWild ()
		{
			var bonuses = new List<int>();
			int freeSpins = 0;
			int taps = 0;
			int lockedOther = 0;
			SlotEventDispatcher.EventHandler player = null;
			try
			{
				TestClient.Spin<HandOfTheDevilSlotGame, HDSlotHandOfTheDevilGameController>(4, 40, HydraCheatWindow.FREE_SPINS_CHEAT,
					iface =>
					{
						var game = iface.GetComponent<HandOfTheDevilSlotGame>();
						RecordBonuses<HDSlotHandOfTheDevilGameController>(bonuses)(iface);
						iface.OnSpinStarted.AddListener(i =>
						{
							if (!iface.IsDoingFreeSpins) return;
							freeSpins++;
							// The cells locked so far hold the wild of the picked multiplier.
							bool[][] locked = Field<bool[][]>(game, "bLockedSymbols");
							int wild = 12 + game.devilPicksBonus.GetSelectedMultiplier() - 1;
							for (int reel = 0; reel < 5; reel++)
								for (int row = 1; row < 4; row++)
									if (locked[reel][row] && game.GetReelSet(1).GetSymbolImageIndex(reel, row) != wild) lockedOther++;
						});
						// The devil picks end with "press spin to start the free games": the player taps (and
						// picks the cards of a Devil's Deck that comes by chance).
						player = TapWhile(() => game.GetCurrentBonusID() == 4 || game.GetCurrentBonusID() == 5, () => taps++);
						SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DASH_INFO, player);
					},
					(game, iface) =>
					{
						Assert.True(taps > 0);
						// The devil picks (4) draw the multiplier before the free games' transition in (2);
						// the transition out (3) ends them. (The Devil's Deck (5) may come first, by chance.)
						bonuses.Remove(5);
						Assert.Equal(new[] { 4, 2 }, bonuses.Take(2));
						Assert.Equal(3, bonuses.Last());
						Assert.InRange(game.devilPicksBonus.GetSelectedMultiplier(), 1, 5);
						Assert.Equal(game.devilPicksBonus.GetSelectedMultiplier(), Field<int>(game, "iCurrentMultiplier"));
						Assert.Equal(0, lockedOther);
						Assert.True(freeSpins >= 10, "free spins played: " + freeSpins);
						Assert.False(game.IsDoingFreeSpins());
						Assert.True(game.GetReelSet(0).IsActive());
						Assert.False(game.GetReelSet(1).IsActive());
					}, false);
			}
			finally
			{
				if (player != null) SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DASH_INFO, player);
			}
		}

		[Fact]
		public void HandOfTheDevilDevilsDeckCheatDealsTheCardsTheTapsPickAndEnds ()
		{
			var bonuses = new List<int>();
			int taps = 0;
			SlotEventDispatcher.EventHandler player = null;
			try
			{
				TestClient.Spin<HandOfTheDevilSlotGame, HDSlotHandOfTheDevilGameController>(4, 40, "Devil's Deck Feature",
					iface =>
					{
						var game = iface.GetComponent<HandOfTheDevilSlotGame>();
						RecordBonuses<HDSlotHandOfTheDevilGameController>(bonuses)(iface);
						LandOn(game.GetReelSet(0), 17, 25, 21, 29, 2);
						// The player taps the cards (their blank rects hold the pointer's place) while they wait for a pick.
						player = TapWhile(() => game.GetCurrentBonusID() == 5, () => taps++);
						SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DASH_INFO, player);
					},
					(game, iface) =>
					{
						Assert.Equal(new[] { 5 }, bonuses);
						Assert.True(taps > 0);
						int picked = Field<int>(game, "nDevilsDeckCardsPicked");
						bool won = Field<int>(game, "iDevilsDeckLastPickedSuit") == Field<int>(game, "iDevilsDeckPrizeSuit");
						// The player picks until the prize suit turns up, two cards at most.
						Assert.InRange(picked, 1, 2);
						Assert.True(won || picked == 2);
						Assert.Equal(-1, Field<int>(game, "iDevilsDeckSubstate"));
						long deck = Lines(game.GetReelSet(0), WinningLineTypes.BONUS).Sum(l => l.creditsWon);
						Assert.Equal(won ? Field<int>(game, "iDevilsDeckPrizeValue") * 40L : 0L, deck);
						// The spin's own lines (see the fixed-stop test) pay 55.
						Assert.Equal(55 + deck, iface.AccumulatedPayout);
					}, false);
			}
			finally
			{
				if (player != null) SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DASH_INFO, player);
			}
		}
	}
}
