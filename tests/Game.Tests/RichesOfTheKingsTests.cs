using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// RichesOfTheKings through its game controller (the slot interface), on its shipped math and
	/// payline documents, with bet per line 1 on its 50 lines.
	/// </summary>
	public class RichesOfTheKingsTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		const int SymbolA = 1;

		static JObject Document (string name)
		{
			return SlotDocument("RichesOfTheKings/" + name + ".json");
		}

		static int[][] Strips { get { return Document("RichesOfTheKings96")["ReelProbs"]["Main"].ToObject<int[][]>(); } }

		/// <summary>The next spin of the base reel set lands every reel on the stop (the game's own cheat path).</summary>
		static void LandOn (RichesOfTheKingsSlotGame game, int stop)
		{
			HydraReelSet set = game.GetReelSet(0);
			set.CheatAllReels(Enumerable.Range(0, 5).Select(reel => new[] { stop }).ToArray());
			set.SetReelsToCheat();
		}

		[Fact]
		public void RichesOfTheKingsPaysTheLinesOfFixedStopsFromItsPays ()
		{
			// Stop 0 shows A on the middle row of the first three reels and nothing else that pays.
			int[][] window = Strips.Select(strip => strip.Take(3).ToArray()).ToArray();
			int[][] paylines = Document("PaylineConfiguration_50_Lines_Velranex_5x3")["Paylines"].ToObject<int[][]>();
			int[] paysA = Document("RichesOfTheKings96")["Pays"][SymbolA].ToObject<int[]>();
			long expected = 0;
			foreach (int[] shape in paylines)
			{
				int count = 0;
				while (count < 5 && window[count][shape[count]] == SymbolA) count++;
				expected += paysA[count];
			}
			Assert.True(expected > 0);

			TestClient.Spin<RichesOfTheKingsSlotGame, RichesOfTheKingsGameController>(5, 50, null,
				iface => LandOn(iface.GetComponent<RichesOfTheKingsSlotGame>(), 0),
				(game, iface) =>
				{
					Assert.Equal(expected, iface.AccumulatedPayout);
					WinningLineInfo line = game.GetReelSet(0).GetCurrentWinningLines().Single();
					Assert.Equal(0, line.paylineIndex);
					Assert.Equal(3, line.winningSymbolCount);
					Assert.Equal(SymbolA, line.GetWinningHydraSymbol().GetIndex());
				});
		}

		/// <summary>The game loaded alone on the slot event bus, real time (no insta-spins), bet per line 1.</summary>
		class Slot : TestClient.Slot<RichesOfTheKingsSlotGame, RichesOfTheKingsGameController>
		{
			public Slot () : base(5, 50, false)
			{
			}

			public object Field (object o, string name)
			{
				for (Type type = o.GetType(); type != null; type = type.BaseType)
				{
					FieldInfo info = type.GetField(name, Any);
					if (info != null) return info.GetValue(o);
				}
				throw new MissingFieldException(name);
			}

			/// <summary>The pick'em running, once it waits for a pick.</summary>
			public HydraPickemBonus WaitForPick ()
			{
				HydraPickemBonus pickem = null;
				Assert.True(TestClient.WaitForFast(() => (pickem = (HydraPickemBonus)Field(Game, "pb_Pickem")) != null
					&& (int)Field(pickem, "m_iState") == HydraPickemBonusEnums.STATE_WAIT_FOR_PICK, 30f), "the pick'em waits for a pick");
				return pickem;
			}

			public PhantomArrayList<HydraPhantomButton> Buttons (HydraPickemBonus pickem)
			{
				return (PhantomArrayList<HydraPhantomButton>)Field(Field(pickem, "m_pPalette"), "pListButtons");
			}

			/// <summary>Runs the frames until the spin is over, picking the first spot of any pick'em that waits.</summary>
			public void WaitForTheSpinsEnd ()
			{
				Assert.True(TestClient.WaitForFast(() =>
				{
					var pickem = (HydraPickemBonus)Field(Game, "pb_Pickem");
					if (pickem != null && (int)Field(pickem, "m_iState") == HydraPickemBonusEnums.STATE_WAIT_FOR_PICK) Buttons(pickem)[0].Press();
					return Submits > 0 && Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle;
				}, 60f), "the spin ends");
			}
		}

		[Fact]
		public void ThreeHeadsPlayThePickemToThePickedSpotAndPayItsPrize ()
		{
			using (var slot = new Slot())
			{
				// Stop 10 shows a heads symbol on each of the three middle reels and no paying line.
				LandOn(slot.Game, 10);
				slot.Interface.Spin();
				HydraPickemBonus pickem = slot.WaitForPick();
				Assert.Equal(0, slot.Submits);
				var buttons = slot.Buttons(pickem);
				Assert.Equal(3, buttons.Count);
				var prize = (RichesOfTheKingsPrize)slot.Field(slot.Game, "ppp_WinningPrize");

				buttons[1].Press();
				buttons[2].Press();

				slot.WaitForTheSpinsEnd();
				Assert.True(pickem.IsFinished());
				Assert.Equal(1, slot.BonusesEnded);

				// The prize is one of the set drawn from the math document's pick lists: a single
				// option's value, or the third option's collect-all value.
				JObject math = Document("RichesOfTheKings96");
				int column = Enumerable.Range(0, 3).Single(c => new[] { "PickOpt1", "PickOpt2", "PickOpt3" }.Any(k => math["ValueTables"][k][c].Value<long>() * 50 == prize.iPrizeValue));
				long paid = prize.iPrizeType == 1 ? math["ValueTables"]["CollectAllCreditPrizes"][column].Value<long>() * 50 : prize.iPrizeValue;
				Assert.Equal(paid, slot.Interface.AccumulatedPayout);
				Assert.Equal(Bankroll - 50 + paid, slot.Interface.Bankroll);
				// The prize shows at the spot picked (the second symbol), not at the one pressed after.
				var fonts = ((RichesOfTheKingsPickemMediaController)slot.Field(slot.Game, "mc_Pickem")).GetListOfWinningFontSprites();
				Assert.Equal(HydraUtil.GetMoneyStringFromPennies(prize.iPrizeValue, true, false, false, 1), fonts[1].GetText());
				Assert.Equal(prize.iPrizeType == 1, fonts[2].GetText() != "");
			}
		}

		[Fact]
		public void ThreeScattersPickTheWildOfTheFreeSpinsAndPlayThemOnItsReels ()
		{
			using (var slot = new Slot())
			{
				JObject math = Document("RichesOfTheKings96");
				var activeSets = new List<int>();
				var multipliers = new List<int>();
				slot.Interface.OnSpinStarted.AddListener(i =>
				{
					if (slot.Game.IsDoingFreeSpins()) activeSets.Add(Enumerable.Range(0, 3).Single(set => slot.Game.GetReelSet(set).IsActive()));
				});
				slot.Interface.OnSpinEnded.AddListener(i =>
				{
					if (!slot.Game.IsDoingFreeSpins()) return;
					HydraReelSet set = slot.Game.GetReelSet(activeSets.Last());
					multipliers.AddRange(set.GetCurrentWinningLines().Where(l => l.winningLineType == WinningLineTypes.NORMAL_PAYLINE).Select(l => l.multiplier));
				});

				// The game's own cheat lands a scatter on each of the three middle reels.
				var window = (HydraCheatWindow)slot.Field(slot.Game, "pCheatWindow");
				Assert.True(window.PressCheat(HydraCheatWindow.FREE_SPINS_CHEAT));
				slot.Interface.Spin();
				HydraPickemBonus pickem = slot.WaitForPick();
				var prize = (RichesOfTheKingsPrize)slot.Field(slot.Game, "ppp_WinningPrize");
				slot.Buttons(pickem)[0].Press();
				slot.WaitForTheSpinsEnd();

				// Wild A's free spins play on reel set 1, wild B's on set 2; a retrigger adds its own.
				int wildSet = prize.iPrizeType == RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_FS_WITH_SYM_A_WILD ? 1 : 2;
				int initial = math["ValueTables"]["InitialFreeSpinsAwarded"][0].Value<int>();
				int retrigger = math["ValueTables"]["RetriggerFreeSpinsAwarded"][0].Value<int>();
				Assert.True(activeSets.Count >= initial && (activeSets.Count - initial) % retrigger == 0, "free spins played: " + activeSets.Count);
				Assert.All(activeSets, set => Assert.Equal(wildSet, set));
				Assert.All(multipliers, m => Assert.Equal(math["ValueTables"]["FreeSpinsMultiplier"][0].Value<int>(), m));
				Assert.False(slot.Game.IsDoingFreeSpins());
				Assert.True(slot.Game.GetReelSet(0).IsActive());
				Assert.Equal(Bankroll - 50 + slot.Interface.AccumulatedPayout, slot.Interface.Bankroll);
			}
		}
	}
}
