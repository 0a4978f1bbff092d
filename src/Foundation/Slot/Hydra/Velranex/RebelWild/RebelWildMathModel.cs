using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Metadata;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild
{
	/// <summary>
	/// Five-reel math: stops come from per-reel weight tables, and wild counts come from separate
	/// tables for base and free games; the middle reel (index 2) has no wild tables.
	/// </summary>
	public class RebelWildMathModel : HydraPhantomMathModel
	{
		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_BASE_CLUMP_CONFIG = "BaseClumpConfig";
		private const string STR_CONST_FS_CLUMP_CONFIG = "FreeSpinClumpConfig";
		private const string STR_CONST_FS_AWARDED = "FreeSpinsAwarded";
		private const string STR_CONST_FS_MULTIPLIER = "FreeSpinMultiplier";
		
		private string[] strWeightedReels = {"WeightedReel1", "WeightedReel2", "WeightedReel3", "WeightedReel4", "WeightedReel5"};
		private string[] strBaseWildsAdded = {"BaseReel1WildsAdded", "BaseReel2WildsAdded", "BaseReel3WildsAdded", "BaseReel4WildsAdded", "BaseReel5WildsAdded"};
		private string[] strFSWildsAdded = {"FSReel1WildsAdded", "FSReel2WildsAdded", "FSReel3WildsAdded", "FSReel4WildsAdded", "FSReel5WildsAdded"};
		private int iClumpConfig = -1;
		
		public RebelWildMathModel()
		{
            int i = 0;
			
			//Always 5 reels, so we won't count the number of reels
			sReelProbKeys.Add(STR_CONST_MAIN);
			// "Main" is added twice, giving two reel sets that share the same probability key.
			sReelProbKeys.Add(STR_CONST_MAIN);
			
			//Add Weighted Reels
			for(i = 0; i < 5; i++)
			{
				sWeightKeys.Add(strWeightedReels[i]);
				
				// The middle reel gets no wild-count tables because the feature always fills its
				// rows 1 to 4.
				if(i != 2)
				{
					sWeightKeys.Add(strBaseWildsAdded[i]);
					sWeightKeys.Add(strFSWildsAdded[i]);
				}
			}
			
			//Add Weighted and Value Keys
			sWeightKeys.Add(STR_CONST_BASE_CLUMP_CONFIG);
			sWeightKeys.Add(STR_CONST_FS_CLUMP_CONFIG);
			
			sValueKeys.Add(STR_CONST_FS_AWARDED);
			sValueKeys.Add(STR_CONST_FS_MULTIPLIER);
		}
	    
        //Override to access the weighted tables
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
	        int nSymbolsOnReel = 0;
	        int iIntermediateResult = 0;
	        int iResult = 0;
	        int iReelToNudge = 0;
				
	        //start by grabbing the id based on the weighted table
			iIntermediateResult = GetWeightTable(strWeightedReels[iReel]).GetRandomID();
				
	        //because we have a pre-cog, need the total possible number
	        nSymbolsOnReel = iReelProbs[iReelSetId][iReel].Length;
				
	        //then add/subtract depending where in the reel configuration we are
	        iReelToNudge = -2;

	        //add the reel length in case the nudge goes below 0
            iResult = (iIntermediateResult + iReelToNudge + nSymbolsOnReel) % nSymbolsOnReel;
				
	        return iResult;
	    }
		
		//Can grab the separate feature clump table
		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			//Only 1 Clump Config
			iClumpConfig = bDoingFreeSpins == true ? GetWeightTable(STR_CONST_FS_CLUMP_CONFIG).GetRandomID() : GetWeightTable(STR_CONST_BASE_CLUMP_CONFIG).GetRandomID();
			
			return base.SetHydraClumpSymbols(bDoingFreeSpins);	
		}
		
		protected override int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			if(iClumpIndex == -1)
			{
				// The ID is read as two base-11 digits; for example, ID 57 gives 57 % 11 = 2 for
				// index -1 and (57 / 11) % 11 = 5 for index -2.
				return iClumpConfig % 11;
			}
			else if(iClumpIndex == -2)
			{	
				return (iClumpConfig / 11) % 11;
			}
			
			return base.GetHydraClumpSymbol(iClumpIndex, iReelSetId, iReel);
		}
				
		public List<SlotSymbolPosition> GetListOfWildFeaturePostions(bool bDoingFreeSpins)
		{
			int i = 0;
			int j = 0;
			int iWilds = 0;
			List<SlotSymbolPosition> pList = new List<SlotSymbolPosition>();
			
			// Rows 1 to 4 are used on every reel; on the middle reel all four are always wild.
			for(i = 0; i < 5; i++)
			{
				if(i == 2)
				{
					//Middle Reel
					for(j = 1; j < 5; j++)
					{
						pList.Add(new SlotSymbolPosition(i, j));
					}
				}
				else
				{
					string strTable = bDoingFreeSpins == true ? strFSWildsAdded[i] : strBaseWildsAdded[i];
					PhantomWeightTable pTable = CreateFeatureWildRowTable(GetWeightTable(strTable).GetRandomID());
					iWilds = pTable.GetNumberOfItems();
					for(j = 0; j < iWilds; j++)
					{
						int iRow = pTable.GetRandomID();
						pList.Add(new SlotSymbolPosition(i, iRow));
						// Each row is removed after it is drawn, so no position is listed twice on
						// the same reel.
						pTable.Remove(iRow);
					}
				}
			}
			
			return pList;
		}
		
		//Feature Functions
		private PhantomWeightTable CreateFeatureWildRowTable(int nWilds)
		{
			int i = 0;
			PhantomWeightTable pTable = new PhantomWeightTable();
			
			//Create a set of all available
			for(i = 1; i <= 4; i++)
			{
				pTable.Add(i, 1);	
			}

			//Now we need to trim off row possibilities for the amount of symbols on the reel we want a feature
			int iSize = pTable.GetNumberOfItems() - nWilds;
			for(i = 0; i < iSize; i++)
			{
				int iAvoid = pTable.GetRandomID();
				pTable.Remove(iAvoid);
			}
			return pTable; 
		}
	}
}
