/*
 * Fills one store row from a QHSStoreItemData and forwards buy clicks. Assigning CurrentItem does
 * all the work: null hides the row, a different item redraws credits, cost and each optional tag,
 * and re-assigning the item already shown changes nothing. Most optional elements are null-checked
 * first, so row prefabs that lack some tags still work. OnBuyButtonClicked raises OnBuy with the
 * item shown at that moment.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;




namespace RENNOTIA.Client.QHS
{
    public class QHSDynamicStoreItemViewController : QHSViewController
    {
        /// <summary>
        /// A concrete subclass is needed because UnityEvent&lt;T0&gt; is abstract and cannot be
        /// created directly.
        /// </summary>
        private class BuyUnityEvent : UnityEvent<QHSStoreItemData> {}


        #region Public Fields

        [SerializeField] private Button m_BuyButton;
        [SerializeField] private Text m_Credits;
        [SerializeField] private Text m_BaseCredits;
        [SerializeField] private GameObject m_BaseCreditsPanel;
        [SerializeField] private GameObject m_PercentBonusComponent;
        [SerializeField] private GameObject m_PercentOffComponent;
        [SerializeField] private Text m_Cost;
        [SerializeField] private Text m_PercentBonus;
        [SerializeField] private Text m_ExtraPercent;
        [SerializeField] private Text m_PercentOff;
        [SerializeField] private Text m_Multiplier;
        [SerializeField] private GameObject m_SalePatch;
        [SerializeField] private GameObject m_LineSale;
        [SerializeField] private GameObject m_IncredibleValue;        
        [SerializeField] private GameObject m_PopularDeal;
        [SerializeField] private GameObject m_LimitOne;

        #endregion

        #region Private Fields

        private QHSStoreItemData m_CurrentItem;
        /// <summary>
        /// Created at construction, so listeners can be added to OnBuy before any item is set.
        /// </summary>
        private UnityEvent<QHSStoreItemData> m_OnBuy = new BuyUnityEvent();

        #endregion

        #region Public Properties

        public UnityEvent<QHSStoreItemData> OnBuy
        {
            get { return m_OnBuy; }
            private set { m_OnBuy = value; }
        }

        public QHSStoreItemData CurrentItem
        {
            get { return m_CurrentItem; }

            set
            {
                // Null hides the whole row without resetting the texts from the previous item.
                if (null == value)
                {
                    m_CurrentItem = null;
                    gameObject.SetActive(false);
                }
                else if (value != CurrentItem)
                {
                    // Reached only when value differs from CurrentItem by !=, so assigning the
                    // item already shown skips all the redrawing below.
                    m_CurrentItem = value;
                    gameObject.SetActive(true);
                    m_Credits.text = value.Credits.ToString();
                    m_Cost.text = value.Cost.ToString();

                    if (null != m_ExtraPercent)
                    {
                        // Shown only for a positive value; a null, zero or negative value hides
                        // the label.
                        if ( value.ExtraPercent.HasValue && value.ExtraPercent.Value > 0 )
                        {
                            m_ExtraPercent.gameObject.SetActive(true);
                            m_ExtraPercent.text = value.ExtraPercent.ToString();
                        }
                        else
                        {
                            m_ExtraPercent.gameObject.SetActive(false);
                        }
                    }


                    //Enable or disable the extra multiplier display
                    if (null != m_SalePatch && null != m_LineSale && null != m_Multiplier && null != m_SalePatch.GetComponent<CanvasGroup>())
                    {
                        // This block runs only when the sale patch, its CanvasGroup, the sale line
                        // and the multiplier text all exist. When any store row has an active
                        // multiplier, every row keeps its patch active, and rows without one hide
                        // it by setting alpha to 0. When no row has one, the patch is deactivated.
                        if (Client.Stores.LastStoreData.isAtLeastOneRowMultiplierActive)
                        {
                            m_SalePatch.SetActive(true);
                            // Any non-zero multiplier counts here, while the percent tags need a
                            // value above zero.
                            if (value.ExtraMultiplier.HasValue && value.ExtraMultiplier.Value != 0 )
                            {
                                m_LineSale.SetActive(true);

                                m_Multiplier.text = value.ExtraMultiplier.ToString();
                                m_SalePatch.GetComponent<CanvasGroup>().alpha = 1f;
                            }
                            else
                            {
                                m_LineSale.SetActive(false);
                                m_SalePatch.GetComponent<CanvasGroup>().alpha = 0;
                            }
                        }
                        else
                        {
                            m_LineSale.SetActive(false);
                            m_SalePatch.SetActive(false);
                        }
                    }


                    //Enable or disable special tags ( incredible value, popular and limit one)
                    if (null != m_IncredibleValue)
                    {
                        // A null flag counts as false, as it does for MostPopular and LimitOne
                        // below.
                        if (value.BestValue.HasValue && value.BestValue.Value)
                        {
                            m_IncredibleValue.SetActive(true);
                        }
                        else
                        {
                            m_IncredibleValue.SetActive(false);
                        }
                    }

                    if (null != m_PopularDeal)
                    {
                        if (value.MostPopular.HasValue && value.MostPopular.Value)
                        {
                            m_PopularDeal.SetActive(true);
                        }
                        else
                        {
                            m_PopularDeal.SetActive(false);
                        }
                    }
                    
                    
                    // Enable or disable bonus tag
                    if (null != m_BaseCredits)
                    {
                        // The panel shows the original amount only when it differs from Credits;
                        // for example, a base of 1000 with credits of 1500 shows "1000". Only
                        // m_BaseCredits is null-checked, so m_BaseCreditsPanel must be assigned
                        // whenever m_BaseCredits is.
                        if (value.BaseCredits == value.Credits)
                        {
                            m_BaseCreditsPanel.SetActive(false);
                        }
                        else
                        {
                            m_BaseCreditsPanel.SetActive(true);
                            m_BaseCredits.text = value.BaseCredits.ToString();
                        }
                    }

                    if (null != m_PercentBonus && null != m_PercentBonusComponent)
                    {
                        // As with ExtraPercent, only a positive value shows the bonus tag.
                        if (value.PercentBonus.HasValue && value.PercentBonus.Value>0)
                        {
                            m_PercentBonusComponent.SetActive(true);
                            m_PercentBonus.text = value.PercentBonus.ToString();
                        }
                        else
                        {
                            m_PercentBonusComponent.SetActive(false);
                        }
                    }

                    if (null != m_LimitOne)
                    {
                        if (value.LimitOne.HasValue && value.LimitOne.Value)
                        {
                            m_LimitOne.SetActive(true);
                        }
                        else
                        {
                            m_LimitOne.SetActive(false);
                        }
                    }
            
                    // Enable or disable off tag
                    if (null != m_PercentOff && null != m_PercentOffComponent)
                    {
                        // Only a positive discount shows the off tag; null or zero hides it.
                        if (value.PercentOff.HasValue && value.PercentOff.Value > 0)
                        {
                            m_PercentOffComponent.SetActive(true);
                            m_PercentOff.text = value.PercentOff.ToString(); 
                        }
                        else
                        {
                            m_PercentOffComponent.SetActive(false);
                        }
                    }
                }
            }
        }

        #endregion

        #region UI callbacks

        public void OnBuyButtonClicked()
        {
            // Passes whatever item is set at click time to every OnBuy listener.
            OnBuy.Invoke(CurrentItem);
        }

        #endregion
    }
}
