using System;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil
{
	// =====================================================================
	/// <summary>
	/// This model was largely based on the WFDS math model, and as such, is NOT a direct replica of the HandOfTheDevilD xaml file
	/// Main area functions have barely had any modification
	/// Free Spins function is a modified wrapper for the pre-made version, and obvious modifications for different multipler logic
	/// Free Spin multiplier logic is a direct replica of the math xaml, but in the method to determine WHEN to trigger the multiplier
	/// Set reel prob additions derived from Paste of the WFDS Math file 
	/// </summary>
	public class HandOfTheDevilMathModel : PhantomMathModel
	{
		// weight tables ----------------------------------------------------
		protected PhantomWeightTable pwtSuitSelectionPayWeights;	// used in the pick-em portion

		protected PhantomWeightTable[] pwtMultiplierByTriggerWeights;
		/// <summary>
		/// The trigger counts 3, 4 and 5 give trigger-table indices 0, 1 and 2. Other counts have
		/// no table.
		/// </summary>
		protected int[] iFSTriggers = { 3, 4, 5 };

		protected PhantomWeightTable pwtShouldWeTriggerDevilPickem; //new addition not fomr WFDS

		// weighted list tables ---------------------------------------------
		protected PhantomWeightTable[][] pwtWeightedReels;

		// Other member variables -------------------------------------------- // these are what we get from the weight tables
		protected int iMultiplierWildValue;
		protected int iProgressiveRevealed;
		protected int[] iProgressivePrizes;

		// =================================================================
		public HandOfTheDevilMathModel()
		{
			// Sized by reel set. Each entry is filled with a strip array in CreateReelProbs.
			iReelProbs = new int[(int) ReelSetID.NUM_REEL_SETS][][];
			iReelProbsCopy = new int[(int) ReelSetID.NUM_REEL_SETS][][];
		}
		
		// -----------------------------------------------------------------
		public override void InitValueTables()
		{
			nFreeSpins = new int[5];
			iProgressivePrizes = new int[4];

			for (int i = 0; i < 4; i++)
			{
				iProgressivePrizes[i] = mathLoader.GetValueTable("JackpotPrizeMap").At(i);
			}

			for (int i = 0; i < 5; i++)
			{	
				nFreeSpins[i] = mathLoader.GetValueTable("FSCount").At(i);
			}
		}
		
		// -----------------------------------------------------------------
		public override void InitWeightTables()
		{
			int wtSize, i, j;
			
			wtSize = 3; // hey! this is how many trigger variannts there are.
			// Five weighted reel-stop tables per set, one for each reel. They are loaded as
			// "BaseR_0".."BaseR_4" and "FSR_0".."FSR_4".
			int fsSetCount = 5; // hey! this is how many reel variantions free spin has. (from the reel probs)
			string[] rNames = { "BaseR_", "FSR_" }; // custom for this version. 
			
			//-------------------------------
			// make the Suit Selection Pay Weights
			pwtSuitSelectionPayWeights = new PhantomWeightTable();
			pwtSuitSelectionPayWeights = mathLoader.GetWeightTable("SuitSelectionPayWeights");

			// -------------------------------
			// make the Custom Should We Trigger Devil Pickem Weights
			pwtShouldWeTriggerDevilPickem = new PhantomWeightTable();
			pwtShouldWeTriggerDevilPickem = mathLoader.GetWeightTable("JackpotTriggerWeights");
			
			// -------------------------------
			// make the Multiplier By Trigger Weights
			pwtMultiplierByTriggerWeights = new PhantomWeightTable[wtSize];
			for (i = 0; i < wtSize; ++i)
			{	
				pwtMultiplierByTriggerWeights[i] = new PhantomWeightTable();
				pwtMultiplierByTriggerWeights[i] = mathLoader.GetWeightTable("FSTriggerCount_" + iFSTriggers[i]);
			}
			
			// ---------------------------------
			// make the Weighted reel stops
			pwtWeightedReels = new PhantomWeightTable[(int) ReelSetID.NUM_REEL_SETS][];
			pwtWeightedReels[(int) ReelSetID.MAIN_REEL_SET] = new PhantomWeightTable[fsSetCount];
			pwtWeightedReels[(int) ReelSetID.FREE_SPIN_REEL_SET] = new PhantomWeightTable[fsSetCount];
			
			for (i = 0; i < (int) ReelSetID.NUM_REEL_SETS; ++i)
			{	
				for (j = 0; j < fsSetCount; ++j)
				{	
					pwtWeightedReels[i][j] = new PhantomWeightTable();
					pwtWeightedReels[i][j] = mathLoader.GetWeightTable(rNames[i] + j);
				}
			}
		}

		// -----------------------------------------------------------------
		protected override void CreateReelProbs()
		{
			string[] sClumpReelNames = { "Main", "Free" }; // we added more strips, which are going to be addressed with each new reel strip (load into reel 0 index, ignored by 1)
			for (int i = 0; i < (int) ReelSetID.NUM_REEL_SETS; i++)
			{
                iReelProbs[i] = mathLoader.GetReelProbs(sClumpReelNames[i]);
				// Keeps an untouched copy of each clump strip, so SetReelProbs can rebuild from
				// the originals every time without adding substitutions on top of earlier ones.
				iReelProbsCopy[i] = new int[iReelProbs[i].Length][];

				for (int j = 0; j < iReelProbs[i].Length; j++)
				{
					iReelProbsCopy[i][j] = new int[iReelProbs[i][j].Length];

					for (int k = 0; k < iReelProbs[i][j].Length; k++)
					{
						iReelProbsCopy[i][j][k] = iReelProbs[i][j][k];
					}
				}
			}
		}

		// -----------------------------------------------------------------
		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			int iSetID = bDoingFreeSpins ? (int) ReelSetID.FREE_SPIN_REEL_SET : (int) ReelSetID.MAIN_REEL_SET;
			
			for (int i = 0; i < iReelProbsCopy[iSetID].Length; i++)
			{
				for (int j = 0; j < iReelProbsCopy[iSetID][i].Length; j++)
				{
					// there where a few cases that dont get static like in math file, so trigger conditions have been changed to fit all clump types
					iReelProbs[iSetID][i][j] = GetClumpSymbol(iReelProbsCopy[iSetID][i][j], iSetID);
				}
			}
		}

		// -----------------------------------------------------------------
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			int g = -2; // custom shift in value to get it to stop where it needs to be, and not shade 1 below scene
			int count = pwtWeightedReels[iReelSetId][iReel].GetNumberOfItems();
			// Shifts the weighted stop back by 2, wrapping around. Adding count keeps the sum from
			// going negative: with count 30, an ID of 0 becomes (0 + 30 - 2) % 30 = 28.
			int p = (pwtWeightedReels[iReelSetId][iReel].GetRandomID() + count + g) % count;
			return p;
		}
		
		// -----------------------------------------------------------------
		protected override int GetClumpSymbol(int iClumpIndex, int iSetID)
		{
			// Override the base function to account for  our custom trigger Multiplier (partly due to different clump indicies for different modules)
			int clump = iClumpIndex;
			if(iSetID == (int) ReelSetID.FREE_SPIN_REEL_SET && iClumpIndex == 0) //single wild on free spin set == multiplier, which is more than just one type
			{
				// A free-spin clump of 0 becomes the multiplier wild symbol 12 + multiplier - 1.
				// For example, multiplier 3 gives symbol 14. Main-set clumps are left unchanged.
				clump = 12 + iMultiplierWildValue - 1;
			}
			
			return clump;
			
		}
		public int[][] GetReelProbsForSet(int iSetID)
		{
			return iReelProbs[iSetID];
		}
		
		
		// -----------------------------------------------------------------
		public override int ChangeClumpSymbols(int iSetID, int iClumpIndex) // need to override this to work with our custom free spin DEVIL CARD  (in math file, its a composite of refferences to different weight tables, the override still works for the actual free-spin set)
		{
			// iClumpIndex here is the trigger-table index from 0 to 2, not a reel clump. Values
			// outside that range are out of bounds.
			iMultiplierWildValue = pwtMultiplierByTriggerWeights[iClumpIndex].GetRandomID();
			
			return iMultiplierWildValue;
		}
		
		// -----------------------------------------------------------------
		public int CheatClumpSymbols(int iCheatedAmount)
		{
			iMultiplierWildValue = iCheatedAmount;
			
			return iMultiplierWildValue;
		}

		// -----------------------------------------------------------------
		public int SetProgressivePickemPrize()
		{
			// Stores the drawn ID, which GetProgressivePickemPrize uses as an index into the four
			// jackpot prizes. IDs must therefore be between 0 and 3.
			return iProgressiveRevealed = pwtSuitSelectionPayWeights.GetRandomID();  // implied rounding and casting to int
		}

		// -----------------------------------------------------------------
		public int GetProgressivePickemPrize() // note this makes it so SLOT doesnt know something we dont, if we let it get set prior, slot found it out prior as well
		{
			// Gives the first prize until SetProgressivePickemPrize has been called.
			return iProgressivePrizes[iProgressiveRevealed];
		}

        // -----------------------------------------------------------------
        public bool ShouldWeDoDevilPickem()
        {
            // Only the weight-table ID 1 counts as a trigger. Any other ID means no trigger.
            return pwtShouldWeTriggerDevilPickem.GetRandomID() == 1; // true = 1 false = 0 
        }
	}
}
