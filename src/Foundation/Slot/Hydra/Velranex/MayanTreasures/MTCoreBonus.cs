/*
 * Shared base for bonus features that decide whether a bonus round should be queued and that react
 * to state updates of queued rounds. Each bonus keeps a replaceable trigger predicate, the game
 * support object and its dummy timer sprite. The predicate starts as the virtual
 * DefaultTriggerConditions. Subclasses fill the pre-pay and post-pay queues with BonusInformation
 * records built by SetupNewBonus.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	/// <summary>
	/// Doesn't directly award the bonus, but just sets it up to be awarded
	/// </summary>
	public abstract class MTCoreBonus
	{
		//--------------------------------------------------------------------------------------------------------------
		public delegate bool TriggerConditionDelegate();
		protected TriggerConditionDelegate triggerConditionsFunction;
		//--------------------------------------------------------------------------------------------------------------
		protected MTCoreIGameSupport gameSupport;
		//--------------------------------------------------------------------------------------------------------
		protected PhantomSprite pSprite_DummyTimer;
		public MTCoreBonus nextBonus;
		
		//--------------------------------------------------------------------------------------------------------------
		public MTCoreBonus(MTCoreIGameSupport theGameSupport)
		{
			this.gameSupport = theGameSupport;
			this.pSprite_DummyTimer = theGameSupport.GetDummyTimer();
			// The delegate is bound to a virtual method, so calls reach the most-derived override,
			// even though the binding happens before the subclass constructor has run.
			this.DefaultTriggerConditionsFunction();
		}
		
		//---
		public void SetTriggerConditionsFunction(TriggerConditionDelegate triggerFunction)
		{
			// Replaces the predicate; DefaultTriggerConditionsFunction restores the override-based
			// default.
			this.triggerConditionsFunction = triggerFunction;
		}
		
		public void DefaultTriggerConditionsFunction()
		{
			this.triggerConditionsFunction = this.DefaultTriggerConditions;
		}
		//---
		
		//--------------------------------------------------------------------------------------------------------------
		public static BonusInformation SetupNewBonus(int iUniqueID)
		{
	        // Builds a fresh record with fixed defaults: HUD items stay visible, no payline or
	        // triggered text is shown, show and transition times are 5.0, and no payout task queue
	        // is used. Callers then override the fields they need.
	        BonusInformation bonusTemplate = new BonusInformation();

			bonusTemplate.bHideHUDItems					= false;
			bonusTemplate.bNeedsToShowPaylineInfo		= false;
			bonusTemplate.bNeedToShowTriggeredText		= false;
			bonusTemplate.fTimeToShowTriggered 			= 5.0f;
			bonusTemplate.fTimeToTransitionOutOf		= 5.0f;
			bonusTemplate.m_bUsePayoutTaskQueue			= false;
			bonusTemplate.iUniqueID						= iUniqueID;
			
			// Payline SetupNewBonus
			bonusTemplate.line.winningLineType 				= WinningLineTypes.SPECIFIC_SYMBOLS;

			return bonusTemplate;
		}

		public abstract void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue);
		public abstract void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue);		
		public abstract void UpdateBonusState(int BonusID, int BonusState);
		
		protected virtual bool DefaultTriggerConditions()
		{
			// Reached only when neither a subclass override nor a custom predicate supplies the
			// condition; returning false keeps the bonus out of the queue.
			Debug.LogError ("TriggerConditionsFunction Not Set!");
			
			return false;
		}
	}
}
