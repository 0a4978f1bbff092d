/*
 * Runs the per-spin random draws for this slot's reels and its mystery wild feature. Each
 * ResetReelProbs call runs the base reset and then draws three things from the base or free-spin
 * tables. It draws whether the feature fires, a coin flip for whether it plays during the spin,
 * and a wild count for each of reels 1 to 4. Those counts stay in fields until
 * GetMysteryFeature_RevealLocations turns them into grid positions. SetHydraClumpSymbols
 * separately splits a drawn reveal ID into the two symbols that negative clump indices resolve to.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CarnivoreCash
{
	public class CarnivoreCashMathModel : HydraPhantomMathModel
	{
		public const int NUM_REELS = RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CarnivoreCash.CarnivoreCashSlotEnums.NUM_OF_REELS;
		public const int NUM_ROWS = RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CarnivoreCash.CarnivoreCashSlotEnums.NUM_OF_ROWS;

		protected bool mysteryFeature_IsTriggeringThisSpin;
		protected bool mysteryFeature_IsHappeningDuringSpin;
		/// <summary>
		/// Wild count per reel from the last draw; slot 0 stays 0 because reel 0 is never drawn.
		/// </summary>
		protected int[] mysteryFeature_NumberOfWilds = new int[NUM_REELS];
		protected int mysteryFeature_TotalNumberOfWilds;
		/// <summary>
		/// Per-reel pool of candidate positions for reels 1 to 4, with entry 0 left null; a reveal
		/// takes positions out and puts every one back.
		/// </summary>
		protected PhantomArrayList<SlotSymbolPosition>[] mysteryFeature_PossiblePositions;

		/// <summary>
		/// In each of these arrays, index 0 is the base game and index 1 is free spins, matching
		/// iContext throughout.
		/// </summary>
		private string[] sTriggerPrefix = new string[]{ "Trigger_Wilds_Base", "Trigger_Wilds_FS" };
		private string[] sWildsByReelPrefix = new string[]{ "Num_Wilds_Base_R", "Num_Wilds_FS_R" };
		private string[] sRevealPrefix = new string[]{ "Base_Reveal", "FS_Reveal" };

		/// <summary>
		/// Every loop that builds, draws or places mystery wilds starts here, so reel 0 never gets
		/// one.
		/// </summary>
		private int iRelevantReelStart = 1;

		private int[] iClumpArray = new int[3]; // [0] isn't used.

		public CarnivoreCashMathModel()
		{
			sReelProbKeys.Add("Main");
			sReelProbKeys.Add("Free");

			// Registers, per context, a trigger table, a reveal table and one wild-count table per
			// reel, e.g. "Num_Wilds_Base_R1" to "Num_Wilds_Base_R4".
			for (int iContext = 0; iContext < 2; iContext++)
			{
				sWeightKeys.Add(sTriggerPrefix[iContext]);
				sWeightKeys.Add(sRevealPrefix[iContext]);
				for (int i = iRelevantReelStart; i < NUM_REELS; i++)
				{
					sWeightKeys.Add(sWildsByReelPrefix[iContext] + i);
				}
			}

			sFSKeys.Add("Free_Games");
			sFSKeys.Add("Free_Games");

			// The pools must exist before any reveal, which reads and edits them.
			MysteryFeature_SetupPossibleReelPosition();
		}

		public override void ResetReelProbs(bool bDoingFreeSpins)
		{
			base.ResetReelProbs(bDoingFreeSpins);

			// The feature is redrawn on every reset, so its fields always describe the current
			// spin and context.
			MysteryFeature_DetermineIfTriggering(bDoingFreeSpins);
		}

		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			int iContext = (bDoingFreeSpins)?(1):(0);

			// The ID holds two symbols as decimal digits, e.g. 37 stores 3 in slot 1 and 7 in slot
			// 2.
			int iCombo = GetWeightTable(sRevealPrefix[iContext]).GetRandomID();

			// Split up the combo.
			iClumpArray[1] = iCombo / 10;
			iClumpArray[2] = iCombo % 10;

			return base.SetHydraClumpSymbols(bDoingFreeSpins);
		}

		protected override int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			int iClumpSymbol = iClumpIndex;

			// Non-negative indices are symbol IDs as they are; -1 and -2 take the tens and units
			// digit of the last reveal draw.
			if (iClumpIndex < 0)
			{
				iClumpSymbol = iClumpArray[System.Math.Abs(iClumpSymbol)];
			}

			return iClumpSymbol;
		}

		protected void MysteryFeature_SetupPossibleReelPosition()
		{
			mysteryFeature_PossiblePositions = new PhantomArrayList<SlotSymbolPosition>[NUM_REELS];

			for (int i = iRelevantReelStart; i < NUM_REELS; i++)
			{
				mysteryFeature_PossiblePositions[i] = new PhantomArrayList<SlotSymbolPosition>(NUM_ROWS);

				for (int j = 0; j < NUM_ROWS; j++)
				{
					// Rows are stored 1-based, so each reel holds rows 1 to 4.
					mysteryFeature_PossiblePositions[i].Add(new SlotSymbolPosition(i, j + 1));
				}
			}
		}

		protected void MysteryFeature_DetermineIfTriggering(bool bDoingFreeSpins)
		{
			int iContext = (bDoingFreeSpins)?(1):(0);

			int iTrigger = GetWeightTable(sTriggerPrefix[iContext]).GetRandomID();

			int count;

			// Only ID 1 counts as a trigger; the wild counts below are drawn either way.
			mysteryFeature_IsTriggeringThisSpin = (iTrigger == 1);
			// Random.value lies between 0 and 1, so this is true on about half of spins.
			mysteryFeature_IsHappeningDuringSpin = (Random.value < 0.5f);

			mysteryFeature_TotalNumberOfWilds = 0;

			for (count = iRelevantReelStart; count < NUM_REELS; count++)
			{
				mysteryFeature_NumberOfWilds[count] = GetWeightTable(sWildsByReelPrefix[iContext] + count).GetRandomID();
				mysteryFeature_TotalNumberOfWilds += mysteryFeature_NumberOfWilds[count];
			}
		}

		public SlotSymbolPosition[] GetMysteryFeature_RevealLocations()
		{
			int count;
			int j;
			int iPos;

			// The result has one entry per drawn wild, the sum over reels 1 to 4.
			SlotSymbolPosition[] mysteryFeature_WildPositions = new SlotSymbolPosition[mysteryFeature_TotalNumberOfWilds];
			PhantomArrayList<SlotSymbolPosition> mysteryFeature_ProbablePositions = new PhantomArrayList<SlotSymbolPosition>();
			PhantomArrayList<SlotSymbolPosition> mysteryFeature_ReelPositions;
			SlotSymbolPosition mysteryFeature_SelectedSymbolPosition;

			// First pass: picks distinct rows per reel without replacement by removing each pick
			// from that reel's pool, e.g. 2 wilds on reel 1 take 2 of its 4 rows.
			for (count = iRelevantReelStart; count < NUM_REELS; count++)
			{
				mysteryFeature_ReelPositions = mysteryFeature_PossiblePositions[count];
				for (j = 0; j < mysteryFeature_NumberOfWilds[count]; j++)
				{
					iPos = Random.Range(0, mysteryFeature_ReelPositions.Size());
					mysteryFeature_ProbablePositions.Add(mysteryFeature_ReelPositions.At(iPos));
					mysteryFeature_ReelPositions.RemoveAt(iPos);
				}
			}

			// Second pass: emits the picks in random order across reels and returns each to its
			// reel's pool, so the pools are full again for the next call, though the row order
			// inside them changes.
			for (j = 0; j < mysteryFeature_TotalNumberOfWilds; j++)
			{
				iPos = Random.Range(0, mysteryFeature_ProbablePositions.Size());
				mysteryFeature_SelectedSymbolPosition = mysteryFeature_ProbablePositions.At(iPos);

				mysteryFeature_WildPositions[j] = mysteryFeature_SelectedSymbolPosition;

				mysteryFeature_PossiblePositions[mysteryFeature_SelectedSymbolPosition.reel].Add(mysteryFeature_SelectedSymbolPosition);
				mysteryFeature_ProbablePositions.RemoveAt(iPos);
			}

			return mysteryFeature_WildPositions;
		}

		public bool GetMysteryFeature_TriggeredThisSpin()
		{
			return mysteryFeature_IsTriggeringThisSpin;
		}

		/// <summary>
		/// Set by its own coin flip, independent of whether the feature triggered.
		/// </summary>
		public bool GetMysteryFeature_HappensDuringSpin()
		{
			return mysteryFeature_IsHappeningDuringSpin;
		}
	}
}
