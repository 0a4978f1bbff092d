/*
 * Extends the base slot celebrations with a big-win animation, a two-level win threshold and a
 * one-shot instant countup after free spins. SetBigWinAEComp must run before Update, drawing or
 * any celebration change, because those methods use pSprite_BigWin without a null check. When free
 * spins end, the next countup takes zero time and sets iBangupSampleIndex to -1. That makes the
 * celebration sample and stinger getters return null, so that countup plays no bangup sound.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD {
	public class CherryRedHDCelebrations : HydraSlotCelebrations {
		/// <summary>
		/// One-shot flag, set when free spins end or by SetNextCountupBeInstant, and cleared by the
		/// next call to GetCountupDuration.
		/// </summary>
		protected bool bShouldNextCountupBeInstant = false;
		protected PhantomSprite pSprite_BigWin;
		
		public CherryRedHDCelebrations(bool bShowingCash) : base(bShowingCash) { }

		public void SetBigWinAEComp(AnimatingAEComposition bigWin) {
			this.pSprite_BigWin = new PhantomSprite();
			this.pSprite_BigWin.CreateFromAnimatingTileMap(bigWin);
			// The sprite starts invisible at fade level 0, centred at half width and half height;
			// it only fades in at celebration level 1.
			this.pSprite_BigWin.SetFadeLevel(0);
			this.pSprite_BigWin.SetMidPositionXY(0.5f, 0.5f);
		}
		
		public override void Update() {
			base.Update();
			
			this.pSprite_BigWin.Update();
		}
		
		public override void DrawMainAreaCelebrations() {
			base.DrawMainAreaCelebrations();
			
			this.pSprite_BigWin.Draw();
		}
		
		protected override void HandleMainAreaTextures() {
			base.HandleMainAreaTextures();
			
			if (this.iCurrentCelebrationLevel == 1) {
				float fLocalTime = PhantomUtil.PhantomGetTimeMS();
				// Queues a fade to full and the start of the animation at the same timestamp.
				this.pSprite_BigWin.QueueFadeFromCurrent(fLocalTime, 1f, 0);
				this.pSprite_BigWin.QueueStartAnimation(fLocalTime);
			}
		}
		
		protected override void StopMainAreaCelebrations() {
			base.StopMainAreaCelebrations();
			
			float fLocalTime = PhantomUtil.PhantomGetTimeMS();
			// Fades the big-win sprite back to 0 and stops its animation whichever level was
			// playing.
			this.pSprite_BigWin.QueueFadeFromCurrent(fLocalTime, 0, 0);
			this.pSprite_BigWin.QueueStopAnimation(fLocalTime);
		}

		
		protected override void InitThresholdLevels() {
			base.InitThresholdLevels();
			fThresholds[0] = 0;
			// A win of 25 times the bet or more is level 1; anything less is level 0.
			fThresholds[1] = 25;
		}
		
		protected override int GetPayoutThreshold(long betAmount, long winAmount) {
			int iThreshold = 0;
			// Example: a bet of 100 and a win of 2500 give 25.0, which is level 1, while a win of
			// 2400 gives 24.0, which is level 0. A zero bet gives infinity or NaN, neither of
			// which is below 25, so both land in level 1.
			float fMultiplier = (float)winAmount / (float)betAmount;
       
       		if (fMultiplier < fThresholds [1]) {
                iThreshold = 0;
            } else {
                iThreshold = 1;
            }
            
            return iThreshold;
		}
		
		protected override void HandleFreeSpinsEnded(SlotEvent e) {
			base.HandleFreeSpinsEnded(e);
			this.bShouldNextCountupBeInstant = true;
		}
		
		protected override float GetCountupDuration(long betAmount, long totalWinAmount) {
			if (this.bShouldNextCountupBeInstant) {
				// -1 marks this countup as having no bangup sound; the sample and stinger getters
				// check for it.
				this.iBangupSampleIndex = -1;
				this.bShouldNextCountupBeInstant = false;
				return 0f;
			} else {
				return base.GetCountupDuration(betAmount, totalWinAmount);
			}
		}
		
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel) {
			// The level argument is ignored, so any countup with a bangup uses the first base
			// counter sample.
			if (pSamples_BaseCounters != null && this.iBangupSampleIndex != -1) {
				return pSamples_BaseCounters[0];
			} else {
				return null;
			}
		}
		
		protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel) {
			if (pSamples_BaseStingers != null && this.iBangupSampleIndex != -1) {
				return pSamples_BaseStingers[0];
			} else {
				return null;
			}
		}
		
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins) {
			float fLocalTime = PhantomUtil.PhantomGetTimeMS();
			
			// During free spins, the counter music fades in while the free-spin music fades toward
			// the value from GetFreeSpinMusicVolumeDuringCountup, cast to int.
			if (m_bDoingFreeSpins) {
				FadeInFreeSpinMusicCounter(50);
				FadeOutFreeSpinMusic(100, (int)GetFreeSpinMusicVolumeDuringCountup());
			}
			
			if ( IsCounterLoop(iCurrentCelebrationLevel) ) {
				PhantomSample pCelebrationLoop = GetCounterLoop(iCurrentCelebrationLevel);
				PhantomSample pCelebrationStinger = GetStinger(iCurrentCelebrationLevel);
				
				if (this.m_pSlotCounterLoop != null && pCelebrationLoop != null) {
					this.m_pSlotCounterLoop.Start(pCelebrationLoop, pCelebrationStinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel) );
				} 
			} else {
				
				PhantomSample pCelebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				
				if (pCelebrationSample != null) {
					pCelebrationSample.Play();
			
					if (this.pSprite_BaseCountersController != null) {
						this.pSprite_BaseCountersController.ClearActionsQueue();
			
						if (this.pSprite_BaseStingersController != null) {
							this.pSprite_BaseStingersController.ClearActionsQueue();
						}
			
						// A sample is only returned when iBangupSampleIndex is not -1, so the
						// index here is a real one. The dummy action keeps the counters controller
						// busy for the countup length, and StopCreditCounterLoop reads this
						// through ActionsComplete.
						this.pSprite_BaseCountersController.QueueDummyAction(fLocalTime, fCountupDurations[this.iBangupSampleIndex]);
					}
				}        
			}
		}
		
		public override void StopCreditCounterLoop() {
			float fLocalTime = PhantomUtil.PhantomGetTimeMS();
			
			if (this.m_pSlotCounterLoop != null) {
				this.m_pSlotCounterLoop.Stop();
			}
			
			if ( this.m_bDoingFreeSpins && this.pSprite_FreeSpinMusicController != null && this.pSprite_FreeSpinCounterController != null) {
				FadeOutFreeSpinMusicCounter(500);
				FadeInFreeSpinMusic(500);
				
				// The free-spin stinger is queued 250 after now, and only once its controller has
				// finished earlier actions, so repeated stops do not stack it.
				if (this.pSample_FreeSpinsStinger != null && this.pSprite_FreeSpinStingerController != null && this.pSprite_FreeSpinStingerController.ActionsComplete()) {
					this.pSprite_FreeSpinStingerController.QueuePlaySound(
						fLocalTime + 250f,
						this.pSample_FreeSpinsStinger,
						false
					);
				}
			}
			
			if (this.pSprite_BaseCountersController != null) {
				PhantomSample pCelebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				PhantomSample pCelebrationStinger = GetCelebrationStinger(iCurrentCelebrationLevel);
					
				if (pCelebrationSample != null) {
					// The bangup sound is faded out unless trailing audio is allowed and the win
					// accumulator has already finished adjusting.
					if (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting()) {
						this.pSprite_BaseCountersController.QueueFadeOutSound(
							fLocalTime,
							fBangupFadeOutDuration,
							pCelebrationSample,
							false
						);
					}
				}
				
				// The stinger plays only while the counters controller is still busy, meaning the
				// countup was cut short before its dummy action ran out, and only when no stinger
				// is already in progress.
				if (this.pSprite_BaseStingersController != null && !this.pSprite_BaseCountersController.ActionsComplete() && this.pSprite_BaseStingersController.ActionsComplete() && pCelebrationStinger != null) {
					this.pSprite_BaseStingersController.QueuePlaySound(
						fLocalTime,
						pCelebrationStinger
					);
					
					// Keeps the stinger controller busy for the stinger's length, which blocks a
					// second stinger until this one ends.
					this.pSprite_BaseStingersController.QueueDummyAction(fLocalTime, pCelebrationStinger.GetSampleLength());
					
				}
			}
		}
		
		public override float GetFreeSpinMusicVolumeDuringCountup() {
			return 1f;
		}
		
		/// <summary>
		/// Lets other code force or cancel an instant next countup.
		/// </summary>
		public void SetNextCountupBeInstant(bool bNextCountupIsInstant) {
			this.bShouldNextCountupBeInstant = bNextCountupIsInstant;
		}
	}
}
