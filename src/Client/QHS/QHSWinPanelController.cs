/*
 * Shows the running win for a slot game and the extra won through a win boost. Start zeroes the
 * total win counter and subscribes to win-amount updates from the slot interface and to PAYOUT
 * slot events; OnDestroy removes both subscriptions.
 */
using RENNOTIA.Client.QHS.Services;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Controls the win amount panel for slot games.
    /// </summary>
	public class QHSWinPanelController : QHSMonoBehaviour, IQHSProgressiveReward
	{
		[SerializeField]
		private QHSCountable totalWin;
		[SerializeField]
		private Text winBoostMultiNumber;

		private double currentWinBoost = 0;
		[SerializeField]
		private Animator winBoostAnimator;
		[SerializeField]
		private Text boostLeft;
		[SerializeField]
		private QHSCountable winAfterBoost;

		private void Start()
		{
			totalWin.SetTarget(0);

			AddListerns();
		}

		private void OnDestroy()
		{
			RemoveListeners();
		}

		private void AddListerns()
		{
			Client.SlotsService.Interface.OnWinAmountUpdated.AddListener(OnTotalWinUpdated);
		    RENNOTIA.Foundation.Slot.SlotEventDispatcher.AddSlotEventListener(RENNOTIA.Foundation.Slot.SlotEventTypes.PAYOUT, OnPayout);
		}

		private void RemoveListeners()
		{
			Client.SlotsService.Interface.OnWinAmountUpdated.RemoveListener(OnTotalWinUpdated);
            RENNOTIA.Foundation.Slot.SlotEventDispatcher.RemoveSlotEventListener(RENNOTIA.Foundation.Slot.SlotEventTypes.PAYOUT, OnPayout);
		}

		private void OnProgressiveRewardReceived(QHSUpdateProgressiveRewardsEvent evt)
		{
		}

		protected virtual void OnTotalWinUpdated(long totalWin)
		{
			this.totalWin.SetTarget(totalWin);
		}

		/// <summary>
		/// Shows only the extra won through the boost, not the boosted total: a payout of 1000 with
		/// a boost of 1.5 gives 1000 × 1.5 − 1000 = 500. Skipped when either value is zero.
		/// </summary>
		protected void OnPayout( RENNOTIA.Foundation.Slot.SlotEvent evt)
		{
			if(currentWinBoost != 0 && Client.SlotsService.Interface.AccumulatedPayout != 0)
			{
				winAfterBoost.SetTarget((Client.SlotsService.Interface.AccumulatedPayout * currentWinBoost) - Client.SlotsService.Interface.AccumulatedPayout);
				winBoostAnimator.SetTrigger("ShowWin");
			}
		}
	}
}
