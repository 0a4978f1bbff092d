/*
 * Adds this game's payout celebrations on top of the base slot celebration logic: two changed
 * thresholds, a looping coin-spray particle effect, and its own paid-out and sound handling.
 * InitAssetsMap must run before any draw, payout or stop, because it creates pSprite_Sounds and
 * pSprite_CoinSpray and those methods use them without null checks. HandleSlotPaidOut picks the
 * celebration level, starts the spray, feeds the win into the countup accumulator and queues the
 * level's sound. StopCreditCounterLoop and StopCelebrations end that sound and hide the spray. The
 * spray is drawn only while the current level is 1 or higher.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild
{
	public class RebelWildCelebrations : HydraSlotCelebrations
	{
		//*------------------------------------------------*
		//*					        Sprites					               *
		//*------------------------------------------------*
	    protected PhantomSprite pSprite_ParticleSystem;
		protected RebelWildAssetMap pAssetMap_RebelWild;
		protected HydraVelranexAssetMap pAssetMap_Velranex;
		protected PhantomSprite pSprite_CoinSpray;
		protected PhantomSprite pSprite_Sounds;

		/// <summary>
		/// Added to the current time to get the moment PlayPayingOutSound queues the base
		/// celebration sample.
		/// </summary>
		protected float fTimeBigWin;

	    public RebelWildCelebrations(bool bShowingCash) : base(bShowingCash)
        {
			// Only the particle-system sprite exists after construction; the sound and spray
			// sprites are created later by InitSprites.
			pSprite_ParticleSystem =  new PhantomSprite();
	    }

		public void InitAssetsMap( RebelWildAssetMap pAssetMap, HydraVelranexAssetMap pVelranexMap)
		{
			pAssetMap_RebelWild = pAssetMap;
			pAssetMap_Velranex = pVelranexMap;
			
			// InitSprites reads pAssetMap_Velranex, so it must run after both maps are stored.
			InitSprites();
		}
		
		public void InitSprites()
		{
			pSprite_Sounds = new PhantomSprite();
			
			// The loop flag is set on the shared particle asset before the sprite is built, so the
			// spray keeps emitting until StopCelebrations stops it.
			pAssetMap_Velranex.pParticle_Coins.SetLoopFlag(true);
            pSprite_CoinSpray = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_Velranex.pParticle_Coins,new PhantomPoint(), 1f, true, true );
			pSprite_CoinSpray.SetMidPosition(0.5f,0.5f);
		}
		
		//Phantom Utilty
		protected override bool IsCounterLoop(int celebrationLevel)
		{
			// Returning false makes PlayPayingOutSound's non-free-spin path take the
			// celebration-sample branch, not the counter-loop branch.
			return false;
		}
		
		//New Thresholds
	    protected override void InitThresholdLevels()
        {
            base.InitThresholdLevels();

            // Only entries 1 and 2 are replaced after the base fills the array; every other
            // threshold keeps its base value.
            fThresholds[1] = 10f;
            fThresholds[2] = 25f;  
	    }

		//Sprite Methods and Utility
		public override void DrawMainAreaCelebrations()
		{
            base.DrawMainAreaCelebrations();

            // Both sprites update on every draw, even at level 0, so queued sounds and fades keep
            // advancing while the spray is hidden.
            pSprite_Sounds.Update();
            pSprite_CoinSpray.Update();

			if( iCurrentCelebrationLevel >= 1 )
			{
				 pSprite_CoinSpray.Draw();
			}
        }

		//New Celebrations
	    protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
	    {
			// The level is set first because the spray start, the main-area and win-meter
			// celebrations, and the sound choice all read it.
			iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			//Start the coin spray
			if(iCurrentCelebrationLevel > 0)
			{
				// The fade is reset to full because StopCelebrations leaves it at 0.
				pSprite_CoinSpray.SetFadeLevel(1f);
				pSprite_CoinSpray.StartAnimation();
			}
			
			// Only the part of the win not already shown is counted up. For example, with credits
			// 500 and lPrePayOffset 200, 300 is added and its duration comes from 300. The offset
			// is then zeroed so the next payout is not reduced again.
			AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, (credits - lPrePayOffset)), fCurrentTime);
			
			lPrePayOffset = 0;
			
			if(GetShowCelebrations())
			{
				HandleMainAreaCelebrations();
				HandleWinMeterCelebrations();
			}

			PlayPayingOutSound(bDoingFreeSpins);
		}
		
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			float fActualTimeStarted = PhantomUtil.PhantomGetTimeMS() + fTimeBigWin;
			
			// During free spins the counter music fades in over 50 and the free-spin music fades
			// out over 500 toward the countup volume, and no celebration sample plays.
			if(m_bDoingFreeSpins)
			{
				FadeInFreeSpinMusicCounter(50);
				FadeOutFreeSpinMusic(500, (int)GetFreeSpinMusicVolumeDuringCountup());
			}
			else if( IsCounterLoop(iCurrentCelebrationLevel) )
			{
				PhantomSample pSampleLoop = GetCounterLoop(iCurrentCelebrationLevel);
				PhantomSample pSampleStinger = GetStinger(iCurrentCelebrationLevel);

				if(m_pSlotCounterLoop != null && pSampleLoop != null)
				{
					m_pSlotCounterLoop.Start(pSampleLoop, pSampleStinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
				}
			}
			else
			{
				// The dummy action keeps the counters controller busy for the countup duration;
				// StopCreditCounterLoop reads that busy state to tell whether the countup was cut
				// short.
				PhantomSample pSampleCelebrationLevel = GetCelebrationSample(iCurrentCelebrationLevel);

				if( pSampleCelebrationLevel != null )
				{

					pSprite_BaseCountersController.QueuePlaySound(fActualTimeStarted, pSampleCelebrationLevel);

					if(pSprite_BaseCountersController != null)
					{
						if(pSprite_BaseStingersController != null)
						{
							pSprite_BaseStingersController.ClearActionsQueue();
						}
						
						pSprite_BaseCountersController.QueueDummyAction(fActualTimeStarted, fCountupDurations[iBangupSampleIndex]);
					}
				}
			}
		}

		public override void StopCelebrations()
		{
			base.StopCelebrations();

			// The spray is hidden, its queued actions are dropped and its animation is stopped, so
			// a later payout restarts it from scratch.
			pSprite_CoinSpray.SetFadeLevel(0f);
			pSprite_CoinSpray.ClearActionsQueue();
			pSprite_CoinSpray.StopAnimation();
		}
		
		public override void StopCreditCounterLoop()
		{
			// Stops the counter loop, then ends the countup audio by mode. In free spins, if both
			// music controllers exist, the counter music fades over 500 and the free-spin stinger
			// plays 250 ms later, but only when the stinger controller is idle. In the base game,
			// the celebration sample is faded out when trailing audio is off or the win
			// accumulator is still adjusting.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if(m_pSlotCounterLoop != null)
            {
                m_pSlotCounterLoop.Stop();
            }
			
			if(m_bDoingFreeSpins)
			{
				if(pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
				{
					FadeOutFreeSpinMusicCounter(500f);
				
					if(pSample_FreeSpinsStinger != null)
					{
						if(pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete())
						{
							pSprite_FreeSpinStingerController.QueuePlaySound(fCurrentTime + 250, pSample_FreeSpinsStinger, false);
						}
					}
				}
			}
			else
			{
				if( pSprite_BaseCountersController != null )
				{
					PhantomSample pSampleCelebration = GetCelebrationSample( iCurrentCelebrationLevel );
					PhantomSample pSampleStinger = GetCelebrationStinger(iCurrentCelebrationLevel);

					if( pSampleCelebration != null )
					{
						//cut off the bangup when the user dings
						if(playTrailingAudioForBangups == false ||
							m_Accumulator_winAmount.IsAdjusting() == true)
						{
							// The fade-out is queued only while the sample's playback position is
							// below this fixed millisecond mark.
							if(pSampleCelebration.GetCurrentPosMS() < 76234)
							{
								pSprite_CelebrationSounds.QueueFadeOutSound(fCurrentTime, fBangupFadeOutDuration, pSampleCelebration, false);
							}
						}
					}

					// A stinger plays only when the countup is still running (counters controller
					// busy) and no stinger is pending. The dummy action for the stinger's length
					// marks the stinger controller busy so a second stop does not queue it again.
					if(pSprite_BaseStingersController != null && pSprite_BaseCountersController.ActionsComplete() == false && pSprite_BaseStingersController.ActionsComplete() == true && pSampleStinger != null)
					{
						pSprite_CelebrationSounds.QueuePlaySound(fCurrentTime, pSampleStinger);
						pSprite_BaseStingersController.QueueDummyAction(fCurrentTime, pSampleStinger.GetSampleLength());
					}
				}
			}
		}
	}
}
