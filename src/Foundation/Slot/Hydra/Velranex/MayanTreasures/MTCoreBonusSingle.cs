/*
 * Base class for a bonus that queues a single round of one fixed bonus type. Each queue method
 * pushes one SetupNewBonus record, completed by SetupAdditionalBonusInfo, when three checks pass.
 * The pre-pay or post-pay flag must match, the insta-spin rule must allow it, and the trigger
 * predicate must return true. State updates reach UpdateBonusState_Internal only when addressed to
 * this bonus type.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public abstract class MTCoreBonusSingle : MTCoreBonus
	{
		private int 	iBonusType;
		private	bool	isPostPayBonus;

		/// <summary>
		/// While true, the bonus queues regardless of insta-spins; set it to false to suppress the
		/// bonus during insta-spins.
		/// </summary>
		public bool		ignoreInstaSpins		= true;
		
		//--------------------------------------------------------------------------------------------------------------
		public MTCoreBonusSingle(MTCoreIGameSupport theGameSupport, int theBonusType, bool isPostPayBonus=false) : base(theGameSupport)
		{
			this.iBonusType 		= theBonusType;
			this.isPostPayBonus 	= false;
		}
		
		//--------------------------------------------------------------------------------------------------------------
		public int GetBonusType()
		{
			return this.iBonusType;
		}
		
		//--------------------------------------------------------------------------------------------------------------
		public bool IsPostPay()
		{
			return this.isPostPayBonus;
		}
		
		//--------------------------------------------------------------------------------------------------------------
		public sealed override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{			
			// The flag and insta-spin tests come first, so the trigger predicate runs only when
			// the round could actually be queued.
			if (this.isPostPayBonus && (this.ignoreInstaSpins || !this.gameSupport.IsDoingInstaSpins()) && this.triggerConditionsFunction())
			{			
				BonusInformation singleBonusInfo = SetupNewBonus (this.iBonusType);
				this.SetupAdditionalBonusInfo (singleBonusInfo);
				theQueue.PushBack(singleBonusInfo);
			}
		}
		
		//--------------------------------------------------------------------------------------------------------------
		public sealed override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (this.isPostPayBonus == false && (this.ignoreInstaSpins || !this.gameSupport.IsDoingInstaSpins()) && this.triggerConditionsFunction())
			{			
				BonusInformation singleBonusInfo = SetupNewBonus (this.iBonusType);							
				this.SetupAdditionalBonusInfo (singleBonusInfo);	
				theQueue.PushBack(singleBonusInfo);
			}
		}
	
		//--------------------------------------------------------------------------------------------------------------
		public sealed override void UpdateBonusState(int BonusID, int BonusState)
		{
			// Updates for other bonus IDs are ignored, so each single bonus reacts only to its own
			// rounds.
			if (BonusID == this.iBonusType)
			{
				this.UpdateBonusState_Internal(BonusState);
			}
		}

		protected abstract void UpdateBonusState_Internal(int BonusState);
		protected abstract void SetupAdditionalBonusInfo(BonusInformation singleBonusInfo);
	}
}
