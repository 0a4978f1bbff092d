/*
 * Math model for the main and free reel sets: it loads each set's reel probabilities and five
 * per-reel weight tables through mathLoader, then draws reel stops from those tables.
 * CreateReelProbs and InitWeightTables must run before GetNextReelStop or GetReelProbsForSet,
 * which read what they fill.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWaveHD
{
    public class CashWaveHDMathClass : PhantomMathModel
    {
        public const int NUM_REELS = 5;
        PhantomWeightTable[][] pwtReelWeights;

        public CashWaveHDMathClass() 
            : base()
        {
            iReelProbs = new int[ CashWaveHDSlotEnums.REEL_SET_COUNT ][][];
            iReelProbsCopy = new int[ CashWaveHDSlotEnums.REEL_SET_COUNT ][][];
        }

        protected override void CreateReelProbs()
        {
            string[] reelKeys = new string[]{ "Main", "Free"};
            // Index 0 reads "Main" and index 1 reads "Free", matching REEL_SET_MAIN and
            // REEL_SET_FREE.
            for (int reelSetIndex = 0; reelSetIndex < 2; reelSetIndex++)
            {
                iReelProbs[reelSetIndex] = mathLoader.GetReelProbs(reelKeys[reelSetIndex]);
            }
        }

        public override void InitWeightTables()
        {
            // Each table key is the prefix followed by the reel number, so free set reel 3 reads
            // "FSR_3".
            string[] weightTableKeys = new string[] { "BaseR_", "FSR_" }; 

            pwtReelWeights = new PhantomWeightTable[CashWaveHDSlotEnums.REEL_SET_COUNT][];

            for(int reelSet = 0; reelSet < CashWaveHDSlotEnums.REEL_SET_COUNT; reelSet++)
            {
                pwtReelWeights[ reelSet ] = new PhantomWeightTable[ NUM_REELS ];
                for(int reel = 0; reel < NUM_REELS; reel++)
                {
                    pwtReelWeights[reelSet][reel] = new PhantomWeightTable();
                    pwtReelWeights[reelSet][reel] = mathLoader.GetWeightTable(weightTableKeys[reelSet] + reel);
                }   
            }
        }

        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            int offset = -2;

            int numOfReelPositions = pwtReelWeights[iReelSetId][iReel].GetNumberOfItems();
            // The drawn ID is shifted back by two positions and wrapped, and adding the item count
            // keeps the sum non-negative for IDs from 0 up. With 20 positions, ID 0 gives (0 + 20
            // - 2) % 20 = 18, and ID 5 gives 3.
            return ((pwtReelWeights[iReelSetId][iReel].GetRandomID() + numOfReelPositions + offset) % numOfReelPositions);
        }

        public int[][] GetReelProbsForSet(int iReelSetID)
        {
            return iReelProbs[iReelSetID];
        }
    }
}
