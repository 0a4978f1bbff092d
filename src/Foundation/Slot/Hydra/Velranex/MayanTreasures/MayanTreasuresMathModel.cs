/*
 * Supplies the reel strips and weighted reel stops for the base and free-spin reel sets.
 * InitMathVars reads the free-spin counts and allocates the per-set arrays before the base
 * initialisation runs, because CreateReelProbs and CreateFreeSpinReelProbs write into slots 0 and
 * 1 of those arrays and keep an element-by-element copy of each strip. InitWeightTables loads one
 * named weight table for each reel of each set, and GetNextReelStop draws from those tables and
 * shifts the result along the strip.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MayanTreasuresMathModel : PhantomMathModel
	{
		/// <summary>
		/// Indexed as [reel set][reel]; filled by InitWeightTables and read by GetNextReelStop.
		/// </summary>
		private PhantomWeightTable[][] pwt_ReelStops = null;
		
		public MayanTreasuresMathModel()
		{
		}
		
		
		protected override void CreateReelProbs() {
			this.iReelProbs[0] = mathLoader.GetReelProbs("Main");
			// The copy gets new arrays at every level, so changes to the copy or the loaded strips
			// do not affect each other.
			this.iReelProbsCopy[0] = new int[this.iReelProbs[0].Length][];
			for (int reelIndex = 0; reelIndex < this.iReelProbs[0].Length; reelIndex++) {
				this.iReelProbsCopy[0][reelIndex] = new int[this.iReelProbs[0][reelIndex].Length];
				for (int symIndex = 0; symIndex < this.iReelProbs[0][reelIndex].Length; symIndex++) {
					this.iReelProbsCopy[0][reelIndex][symIndex] = this.iReelProbs[0][reelIndex][symIndex];
				}
			}	
		}
			
		protected override void CreateFreeSpinReelProbs() {
			this.iReelProbs[1] = mathLoader.GetReelProbs("Free");
			this.iReelProbsCopy[1] = new int[this.iReelProbs[1].Length][];
			for (int reelIndex = 0; reelIndex < this.iReelProbs[1].Length; reelIndex++) {
				this.iReelProbsCopy[1][reelIndex] = new int[this.iReelProbs[1][reelIndex].Length];
				for (int symIndex = 0; symIndex < this.iReelProbs[1][reelIndex].Length; symIndex++) {
					this.iReelProbsCopy[1][reelIndex][symIndex] = this.iReelProbs[1][reelIndex][symIndex];
				}
			}
		}
		
		public override void InitMathVars() {
			// Copied into a plain array so that the free-spin counts can be read by index.
			PhantomArrayList<int> tempArrayList = mathLoader.GetValueTable("numFreeSpins");
			nFreeSpins = new int[tempArrayList.Size()];
			for (int i = 0; i < tempArrayList.Size(); i++) {
				nFreeSpins[i] = tempArrayList.At(i);
			}
			
			this.iReelProbsCopy = new int[(int)VelranexMathModelReelSetTypes.NUM_REEL_SETS][][];
			this.iReelProbs = new int[(int)VelranexMathModelReelSetTypes.NUM_REEL_SETS][][];
			
			base.InitMathVars();
		}
		
		public override void InitWeightTables() {
			base.InitWeightTables();
			
			this.pwt_ReelStops = new PhantomWeightTable[(int)VelranexMathModelReelSetTypes.NUM_REEL_SETS][];
			
			for (int reelSetIndex = 0; reelSetIndex < (int)VelranexMathModelReelSetTypes.NUM_REEL_SETS; reelSetIndex++) {
				// Table names combine a set prefix with a 1-based reel number, for example
				// "MainWeightedReel_1" or "FreeSpinWeightedReel_3"; any other set gets no prefix.
				string prependString = "WeightedReel_";
				
				if (reelSetIndex == (int)VelranexMathModelReelSetTypes.REEL_SET_BASE) {
					prependString = "Main" + prependString;
				} else if (reelSetIndex == (int)VelranexMathModelReelSetTypes.REEL_SET_FREE_SPINS) {
					prependString = "FreeSpin" + prependString;
				}
				
				this.pwt_ReelStops[reelSetIndex] = new PhantomWeightTable[m_iNumberOfReels];
				
				for (int reelIndex = 0; reelIndex < m_iNumberOfReels; reelIndex++) {
					string appendString = (reelIndex + 1).ToString();
					
					this.pwt_ReelStops[reelSetIndex][reelIndex] = mathLoader.GetWeightTable(prependString + appendString);
				}
			}
		}
		
		public override int GetNextReelStop(int iReelSetId, int iReel) {
			int reelLength = iReelProbs[iReelSetId][iReel].Length;
			int reelStop = this.pwt_ReelStops[iReelSetId][iReel].GetRandomID();
			
			// Moves the drawn stop two positions back along the strip, wrapping at the start. With
			// a 50-symbol strip, ID 10 gives 8 and ID 0 gives 48.
			const int scaleFactor = 2;
			
			return (reelStop + reelLength - scaleFactor) % reelLength;  // Added 'reelStop + reelLength' so modulo never sees a negative value
		}
	}
}
