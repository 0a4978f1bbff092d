/*
 * View for a single wheel wedge. Setting Model forwards the wedge's credits and coin sub-models to
 * the rollup and image child views, so each child is fed from the same wedge model. Only the
 * setter is overridden, so the getter comes from the base class. A null model throws on
 * value.CreditsModel.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSBonusWheelWedgeView : SGUIView<QHSBonusWheelWedgeViewModel>
    {
        #region Variables
        [SerializeField]
        private SGUIRollupView m_credits;

        [SerializeField]
        private SGUIImageView m_coin;
        #endregion
        #region Properties

        public SGUIRollupView Credits
        {
            get
            {
                return m_credits;
            }
        }

        public SGUIImageView Coin
        {
            get
            {
                return m_coin;
            }
        }

        public override QHSBonusWheelWedgeViewModel Model
        {
            set
            {
                base.Model = value;
                Credits.Model = value.CreditsModel;
                Coin.Model = value.CoinModel;
            }
        }
        #endregion
    }
}
