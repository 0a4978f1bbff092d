/*
 * Base class for the free-spins feature: it picks the bonus rounds to queue around each spin and
 * switches reel sets and reel plates between base and free play. Outside free spins, a trigger
 * queues a trans-in round (93) and then the free-spins round (92). During free spins, a retrigger
 * queues round 95 and marks the game as retriggered. When the last free spin ends without a
 * retrigger, the post-pay queue gets the tally (96) and trans-out (94) rounds. UpdateBonusState
 * routes state changes for these IDs to the abstract handler for each stage.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public abstract class MTCoreFreeSpinsBonus : MTCoreBonus
	{
		// Misc Declarations
		private const float _PAYLINE_COLOR_DEFAULT_RED		= 0.992f;
		private const float _PAYLINE_COLOR_DEFAULT_GREEN	= 0.549f;
		private const float _PAYLINE_COLOR_DEFAULT_BLUE		= 0.0f;
		private const float _PAYLINE_COLOR_DEFAULT_ALPHA	= 1.0f;
		
		// Floats
		protected const float _STANDARD_SMALL_DURATION		= 5.0f;
		protected const float _STANDARD_DURATION			= 250.0f;
		protected const float _FLOAT0						= 0.0f;
		protected const float _FLOAT1						= 1.0f;
		protected const float _FLOAT_HALF					= 0.5f;
		
		//--------------------------------------------------------------------------------------------------------------
		public delegate int AwardedFreeSpinsDelegate();

		protected PhantomSprite pSprite_MainReelPlate;
		protected PhantomSprite pSPrite_FSReelPlate;
		/// <summary>
		/// Both delegates start as placeholders that log an error until real ones are supplied
		/// through the setters.
		/// </summary>
		protected TriggerConditionDelegate retriggerConditionsFunction;
		protected AwardedFreeSpinsDelegate awardedFreeSpinsFunction;


		/// <summary>
		/// Show time of the trans-in round outside insta-spins.
		/// </summary>
		public float	timeToShowTriggered = 5.0f;

		//--------------------------------------------------------------------------------------------------------------
		public MTCoreFreeSpinsBonus(MTCoreIGameSupport theGameSupport) : base(theGameSupport)
		{
			this.pSprite_MainReelPlate = theGameSupport.GetMainReelPlateSprite();
			this.pSPrite_FSReelPlate = theGameSupport.GetFreeReelPlateSprite();
			
			this.ClearRetriggerConditionsFunction();			
			this.ClearAwardedFreeSpinsFunction();
		}
		
		//---
		public void SetRetriggerConditionsFunction(TriggerConditionDelegate triggerFunction)
		{
			this.retriggerConditionsFunction = triggerFunction;
		}
		
		public void ClearRetriggerConditionsFunction()
		{
			// Without real retrigger logic, the feature never retriggers.
			this.retriggerConditionsFunction = delegate(){ Debug.LogError("RetriggerConditionsFunction Not Set!"); return false; };
		}
		//---
		
		//---
		public void SetAwardedFreeSpinsFunction(AwardedFreeSpinsDelegate triggerFunction)
		{
			this.awardedFreeSpinsFunction = triggerFunction;
		}
		
		public void ClearAwardedFreeSpinsFunction()
		{
			// Without real award logic, a trigger grants a single free spin.
			this.awardedFreeSpinsFunction = delegate(){ Debug.LogError("AwardedFreeSpinsFunction Not Set!"); return 1; };
		}
		//---
		
		//--------------------------------------------------------------------------------------------------------------
		public override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{	
			if (this.gameSupport.IsDoingFreeSpins())
			{
				// SetRetriggered(true) is called before queuing. AddPostPayBonusRoundsToQueue
				// skips the tally and trans-out while IsRetriggered reports true.
				if (this.retriggerConditionsFunction.Invoke())
				{
					// Need to tell the game controller that it is a retrigger!
					this.gameSupport.SetRetriggered(true);
					this.AddRetriggerBonusToQueue(theQueue);
				}
			}
			else
			{
				if (this.triggerConditionsFunction.Invoke() )
				{
					// The trans-in round is queued ahead of the free-spins round.
					AddTransInBonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
				}
			}
		}
		
		//--------------------------------------------------------------------------------------------------------------
		protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transInBonus = SetupNewBonus (93);
			// Insta-spins use the short 5.0 duration instead of timeToShowTriggered.
			transInBonus.fTimeToShowTriggered = (this.gameSupport.IsDoingInstaSpins()) ? _STANDARD_SMALL_DURATION : this.timeToShowTriggered;
			transInBonus.bNeedToShowTriggeredText = true;
			theQueue.PushBack(transInBonus);	
		}
		
		//--------------------------------------------------------------------------------------------------------------
		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation freeSpinsBonus = SetupNewBonus (92);
			freeSpinsBonus.bNeedsToShowPaylineInfo = true;
			freeSpinsBonus.bNeedToShowTriggeredText = true;
			freeSpinsBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			freeSpinsBonus.m_bUsePayoutTaskQueue = true;			
			// The spin count is fixed when the round is queued, taken from the awarded-spins
			// delegate.
			freeSpinsBonus.iFreeSpinCount = this.awardedFreeSpinsFunction();
			// Relies on bNeedsToShowPaylineInfo being set above, so the bonus-symbol line is also
			// added to the reel set.
			SetWinningLinesForBonus(freeSpinsBonus);
			
			if (!this.gameSupport.IsDoingInstaSpins())
			{
				// The nested round 97, routed to UpdateState_ClickToContinue, goes into the
				// free-spins round's own task queue and is left out during insta-spins.
				freeSpinsBonus.m_TaskQueue.PushBack (SetupNewBonus (97));
			}
			
			theQueue.PushBack(freeSpinsBonus);
		}
		
		//--------------------------------------------------------------------------------------------------------------
		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation retriggeredBonus = SetupNewBonus (95);
			retriggeredBonus.bNeedToShowTriggeredText = true;
			theQueue.PushBack(retriggeredBonus);		
		}		

		//--------------------------------------------------------------------------------------------------------------
		public override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{			
			// As long as we don't have to retrigger at the end of the spin we can do our post pay stuffs!
			if ( this.gameSupport.IsDoingFreeSpins() && this.gameSupport.GetRemainingFreeSpins() == 0 && this.gameSupport.IsRetriggered() == false )
			{
				// Requires free spins with zero spins left and no retrigger, so a retrigger on the
				// last spin suppresses the tally and trans-out for that spin.
				this.AddTallyBonusToQueue(theQueue);
				AddTransOutBonusToQueue(theQueue);
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation tallyBonus = SetupNewBonus(96);
			// Insta-spins shorten the tally show time from 250 to 5.0.
			tallyBonus.fTimeToShowTriggered = (this.gameSupport.IsDoingInstaSpins()) ? _STANDARD_SMALL_DURATION : _STANDARD_DURATION;
			theQueue.PushBack(tallyBonus);	
		}
		
		//--------------------------------------------------------------------------------------------------------------
		protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transOutBonus = SetupNewBonus(94);
			theQueue.PushBack(transOutBonus);			
		}
		
		//--------------------------------------------------------------------------------------------------------------
        public override void UpdateBonusState(int BonusID, int BonusState)
		{
			// UpdateBonusState for the different bonus IDs...
			switch (BonusID)
			{
			case 93:							
				this.UpdateState_TransIn(BonusState);
				break;
			case 97:
				this.UpdateState_ClickToContinue(BonusState);
				break;
			case 95:
				this.UpdateState_Retrigger(BonusState);
				break;
			case 94:
				this.UpdateState_TransOut(BonusState);
				break;
			case 96:
				this.UpdateState_TallyBonus(BonusState);
				break;
			// Unknown IDs, including the free-spins round 92 itself, return before the reel plates
			// are touched.
			default:
				// Early out if not a valid bonus!
				return;
			}

			// Force the update in a static way if you are the main game... blinky blinky avoidance!
			if (this.gameSupport.GetRenderState() == RenderStates.SHOWING_BONUS)
			{
				this.pSPrite_FSReelPlate.Update();
				this.pSprite_MainReelPlate.Update();
			}
	            
		}
		
		protected abstract void UpdateState_TransIn(int BonusState);		
		protected abstract void UpdateState_ClickToContinue(int BonusState);		
		protected abstract void UpdateState_Retrigger(int BonusState);		
		protected abstract void UpdateState_TallyBonus(int BonusState);		
		protected abstract void UpdateState_TransOut(int BonusState);
		
		//--------------------------------------------------------------------------------------------------------------
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo)
		{
			// Every bonus symbol on the current reel set goes into one specific-symbols line. The
			// winning symbol ends up as the last bonus symbol found, and if none is found the
			// count is 0.
			PhantomArrayList<HydraSymbol> bonusSymbolList = new PhantomArrayList<HydraSymbol>();
			int bonusSymbolCount = 0;
			
			WinningLineInfo m_SpecificLine = new WinningLineInfo();
			
			HydraReelSetIterator it = new HydraReelSetIterator(this.gameSupport.GetAppropriateReelSet(), false);
			while(it.GetNext())
			{
				if (it.pSymbol.IsBonusSymbol())
				{
					bonusSymbolCount++;
					m_SpecificLine.AddSymbolOfInterest(it.iReelID, it.iRowID);
					m_SpecificLine.SetWinningHydraSymbol(it.pSymbol);
					bonusSymbolList.Add(it.pSymbol);
				}
			}
						
			m_SpecificLine.winningLineType				= WinningLineTypes.SPECIFIC_SYMBOLS;
			m_SpecificLine.winningSymbolCount			= bonusSymbolList.Size();
			m_SpecificLine.SetSymbolsInPayline(bonusSymbolList);	
			// Fixed payline colour from the constants above.
			m_SpecificLine.payboxColor					= new PhantomColor(_PAYLINE_COLOR_DEFAULT_RED, _PAYLINE_COLOR_DEFAULT_GREEN, _PAYLINE_COLOR_DEFAULT_BLUE, _PAYLINE_COLOR_DEFAULT_ALPHA);			

			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				// it.pSet is the reel set the iterator walked.
				it.pSet.AddWinningLine(m_SpecificLine);				
			}			
			
			// The line is attached to the bonus whether or not it was added to the reel set.
			pBonusInfo.line = m_SpecificLine;
		}
		
		//--------------------------------------------------------------------------------------------------------------
		public virtual void CalibrateFreeSpins()
		{
			// The main set is deactivated, hidden and stops broadcasting line info. The free set
			// is randomized before it is made active and visible.
			this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_MAIN).SetIsActive(false);	
			this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_MAIN).SetIsVisible(false);
			this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_MAIN).SetDoBroadcastLineInfo(false);
			
			this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_FREE).RandomizeReels();
			this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_FREE).SetIsActive(true);
	        this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_FREE).SetIsVisible(true);
	        this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_FREE).SetDoBroadcastLineInfo(true);
		}

		//--------------------------------------------------------------------------------------------------------------
		public virtual void CalibrateNormalSpins()
		{
			this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_MAIN).SetIsActive(true);	
			this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_MAIN).SetIsVisible(true);
			this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_MAIN).SetDoBroadcastLineInfo(true);

			// Ends the free set's payline cycle before hiding it; the main set's flags are
			// restored first.
			this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_FREE).EndPaylineCycle(true);
	        this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_FREE).SetIsActive(false);
	        this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_FREE).SetIsVisible(false);
	        this.gameSupport.GetReelSet(MTCoreEnums.REEL_SET_FREE).SetDoBroadcastLineInfo(false);		
		}

		//--------------------------------------------------------------------------------------------------------------
		public virtual void FadeToFreeSpinReelPlate(float fDuration)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Does nothing when no free-spins plate was supplied. Both fades start at fixed levels
			// rather than the plates' current ones, crossfading main out and free in over
			// fDuration.
			if (this.pSPrite_FSReelPlate != null)
			{
				this.pSprite_MainReelPlate.QueueFade(fTime, _FLOAT1, _FLOAT0, fDuration);
				this.pSPrite_FSReelPlate.QueueFade(fTime, _FLOAT0, _FLOAT1, fDuration);
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		public virtual void FadeBackToBaseReelPlate(float fDuration)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Mirror of FadeToFreeSpinReelPlate: crossfades the main plate back in and the
			// free-spins plate out.
			if (this.pSPrite_FSReelPlate != null)
			{
				this.pSprite_MainReelPlate.QueueFade(fTime, _FLOAT0, _FLOAT1, fDuration);
				this.pSPrite_FSReelPlate.QueueFade(fTime, _FLOAT1, _FLOAT0, fDuration);
			}
		}
		
	}
}
