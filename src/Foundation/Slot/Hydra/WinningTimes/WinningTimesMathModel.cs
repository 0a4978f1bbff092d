/*
 * Adds one reel-probability key and two value keys to the base model's key lists, and returns the
 * two value lists stored under those keys as int arrays.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.WinningTimes {
    public class WinningTimesMathModel : HydraPhantomMathModel {
        const string STR_CONST_MAIN = "Main";
        const string STR_CONST_SEVENS_MIXED_PAY = "SevensMixedPay";
        const string STR_CONST_BARS_MIXED_PAY = "BarsMixedPay";
        
        /// <summary>
        /// The getters below read by the same constants that are registered here.
        /// </summary>
        public WinningTimesMathModel() {
            sReelProbKeys.Add (STR_CONST_MAIN);
            sValueKeys.Add (STR_CONST_SEVENS_MIXED_PAY);
            sValueKeys.Add (STR_CONST_BARS_MIXED_PAY);
        }

        public int[] GetSevensMixedPay() {
            return GetArrayList (STR_CONST_SEVENS_MIXED_PAY).ToArray ();
        }
        
        public int[] GetBarsMixedPay() {
            return GetArrayList (STR_CONST_BARS_MIXED_PAY).ToArray ();
        }    
    }
}
