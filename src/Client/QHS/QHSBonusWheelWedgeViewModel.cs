/*
 * Wedge view model whose "credits" and "icon" JSON fields fill the rollup and coin sub-models. The
 * bonus wheel controller later writes the credit value into CreditsModel.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSBonusWheelWedgeViewModel : SGUIViewModel<QHSBonusWheelWedgeViewModel>
    {
        #region Properties
        [JsonProperty("credits")]
        internal SGUIRollupViewModel CreditsModel { get; private set; }

        [JsonProperty("icon")]
        internal SGUIImageViewModel CoinModel { get; private set; }

        #endregion
    }
}
