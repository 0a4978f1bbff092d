/*
 * Shows one store item's credits, base credits and cost, and raises OnBuy with the current item
 * when the buy button is clicked.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	public class QHSStoreItemViewController : QHSViewController
	{
		[SerializeField] Button m_BuyButton;
		[SerializeField] QHSCountable m_Credits;
		[SerializeField] QHSCountable m_BaseCredits;
		[SerializeField] QHSCountable m_Cost;

		QHSStoreItemData m_CurrentItem;
		public QHSStoreItemData CurrentItem
		{
			get 
			{
				return m_CurrentItem;
			}
			set
			{
				// Null hides the item; assigning the item already shown changes nothing.
				if (value == null)
				{
					m_CurrentItem = null;
					gameObject.SetActive(false);
				}
				else if (value != CurrentItem)
				{
					m_CurrentItem = value;

					m_Credits.SetTarget((double)value.Credits);
					m_Cost.SetTarget(value.Cost);
					if(m_BaseCredits != null)
					{
						m_BaseCredits.SetTarget((double)value.BaseCredits);
						// When the base credits equal the credits, the base figure is hidden.
						if(m_BaseCredits.GetTarget() == m_Credits.GetTarget())
						{
							m_BaseCredits.gameObject.SetActive(false);
						}
					}
				}
			}
		}

		UnityEvent<QHSStoreItemData> m_OnBuy = new BuyUnityEvent();
		public UnityEvent<QHSStoreItemData> OnBuy
		{
			get { return m_OnBuy; }
			private set { m_OnBuy = value; }
		}

		public void OnBuyButtonClicked()
		{
			OnBuy.Invoke(CurrentItem);
		}

		/// <summary>
		/// UnityEvent&lt;T&gt; is abstract, so this subclass supplies a concrete instance.
		/// </summary>
		private class BuyUnityEvent : UnityEvent<QHSStoreItemData> { }
	}
}
