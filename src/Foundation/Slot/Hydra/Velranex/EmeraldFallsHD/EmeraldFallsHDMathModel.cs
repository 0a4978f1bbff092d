/*
 * Sets up the data keys for this game and builds the three pick-em prizes. The constructor adds
 * the reel, weight, value and free-spin key names to the base class lists. SetPickemPrizeValues
 * then draws one row from the pick-em weight table and reads each prize list at that row.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EmeraldFallsHD {
    public class EmeraldFallsHDMathModel : HydraPhantomMathModel {

        const string STR_CONST_MAIN = "Main";
        const string STR_CONST_FREE = "Free";
        const string STR_CONST_PICKEM_SELECTION = "pickemSelection";
        const string STR_CONST_FREE_GAMES_MULTIPLIER = "FreeGamesMultiplier";
        const string STR_CONST_FREE_SPINS_AWARDED = "nFreeSpins";
        const string STR_CONST_RETRIGGERED_FREE_SPINS_AWARDED = "nRetriggers";

        string[] str_PrizeChoiceKeys = new string[] { "prizeChoiceOne", "prizeChoiceTwo", "prizeChoiceThree" };

        PhantomPrizeList<PhantomPrize> _pickemPrizeValues;
        public PhantomPrizeList<PhantomPrize> pickemPrizeValues { get { return _pickemPrizeValues; } }

        public EmeraldFallsHDMathModel() {
            sReelProbKeys.Add(STR_CONST_MAIN);
            sReelProbKeys.Add(STR_CONST_FREE);
            sWeightKeys.Add(STR_CONST_PICKEM_SELECTION);
            sValueKeys.Add(str_PrizeChoiceKeys[0]);
            sValueKeys.Add(str_PrizeChoiceKeys[1]);
            sValueKeys.Add(str_PrizeChoiceKeys[2]);
            sValueKeys.Add(STR_CONST_FREE_GAMES_MULTIPLIER);
            sFSKeys.Add(STR_CONST_FREE_SPINS_AWARDED);
            sFSKeys.Add(STR_CONST_RETRIGGERED_FREE_SPINS_AWARDED);
        }

        public int GetFreeSpinsMultiplier() {
            return GetArrayListValueAt(STR_CONST_FREE_GAMES_MULTIPLIER, 0);
        }

        /// <summary>
        /// All three prizes come from one random row. For example, if GetRandomID returns 2, the
        /// prizes are prizeChoiceOne[2], prizeChoiceTwo[2] and prizeChoiceThree[2].
        /// </summary>
        public void SetPickemPrizeValues() {
            PhantomPrizeList<PhantomPrize> tempValues = new PhantomPrizeList<PhantomPrize>();
            PhantomPrize tempPrize;
            int id = GetWeightTable(STR_CONST_PICKEM_SELECTION).GetRandomID();

            // The loop bound of 3 must not exceed the length of str_PrizeChoiceKeys, which holds
            // three keys.
            for (int i = 0; i < EmeraldFallsHDSlotEnums.PICKEM_NUMBER_PRIZES; i++) {
                tempPrize = new PhantomPrize(GetArrayListValueAt(str_PrizeChoiceKeys[i], id));
                tempValues.Add(tempPrize);
            }

            // Shuffling decides which pick slot gets which prize. pickemPrizeValues stays null
            // until this method first runs.
            tempValues.Shuffle();
            _pickemPrizeValues = tempValues;
        } 
    }
}
