using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD 
{
	/// <summary>
	/// Reel sets 0 and 1 use the standard reels; sets 2 and 3 are hot zone sets whose stops come
	/// from weighted tables.
	/// </summary>
	public class PlayboyHotZoneHDMathModel : HydraPhantomMathModel 
	{
		// Constructor
		public PlayboyHotZoneHDMathModel() 
		{
			// Holds the probability key for the reel sets
			sReelProbKeys.Add("Main");
			// Index in this list is the reel set id: 0 and 1 map to Main, 2 and 3 to HZ.
			sReelProbKeys.Add("Main");
			sReelProbKeys.Add("HZ");
			sReelProbKeys.Add("HZ");
			
			// Holds the weights for HZ reels in both the main and free reel sets
			sWeightKeys.Add("Main_HZ_Reel_Weights");
			sWeightKeys.Add("Free_HZ_Reel_Weights");
			
			sValueKeys.Add( "Free_Games" );
		}
		
		/// <summary>
		/// Stop drawn on reel 0, shared by the remaining reels of the same spin; only valid while
		/// reels are requested in order from reel 0.
		/// </summary>
		private int iHZReelStop;
		
		// Gets the reel values from the currently selected reel set
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			// Sets 0 and 1 are ordinary reel sets handled by the base model.
			if( iReelSetId < 2 )
			{
				return base.GetNextReelStop( iReelSetId, iReel );
			}
			
			// The hot zone stop is drawn on the first reel and reused for the others
			int iReelStop;
			if( iReel == 0 )
			{
				iReelStop = iHZReelStop = GetNextHotZoneReelStop(iReelSetId);
			}
			else
			{
				iReelStop = iHZReelStop;
			}
			
			return iReelStop;
		}
		
		private int GetNextHotZoneReelStop(int iReelSetId)
		{
			int iHZOffset = -2;
			
			// Set 2 uses the main hot zone weights; any other set at or above 2 uses the free game
			// weights.
			string HZWeightKey = ( iReelSetId == 2 ) ? "Main_HZ_Reel_Weights" : "Free_HZ_Reel_Weights";
			int iWeightSize = GetWeightTable(HZWeightKey).GetNumberOfItems();
			
			// Get the random stop from the weight table that holds reel stops for the current reel set
			int iWeightedStop = GetWeightTable(HZWeightKey).GetRandomID();
			
			// Calculate the reel stop for the hotzone shape.
			int stop = (iWeightedStop + iHZOffset + iWeightSize) % iWeightSize;
			
			return stop;
		}
	}
}
