/*
 * Extends the shared slot celebrations with a long repeating schedule for the main-area award
 * sprite. It also clears that sprite's queue when win-meter celebrations stop, and offers public
 * wrappers for the level calculation and the free-spin music fades. HandleMainAreaParticles and
 * StopWinMeterCelebrations both index the same per-level sprite arrays.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD 
{
	public class PlayboyHotZoneHDSlotCelebrations : HydraSlotCelebrations
	{
		public PlayboyHotZoneHDSlotCelebrations(bool bShowAsCash) : base(bShowAsCash)
		{}
		
		public int CalculateCelebrationLevel( long betAmount, long winnings )
		{
			return GetPayoutThreshold( betAmount, winnings );
		}

		protected override void HandleMainAreaParticles()
        {
			// Times are in milliseconds. fCelebrationStartTime keeps the first start, while
			// fStartTime advances through the schedule.
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			float fCelebrationStartTime = fStartTime;
            if(pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
            {
                {
					// Big win layer
                    // Effectively gets repeated until the Big Win meter's rolling
                    for(int i = 0; i < 200; i++)
                    {
                        // Each of the 200 passes queues three starts spaced 2000, 2000 and 5000 ms
                        // apart, a 9000 ms cycle. The 600 queued starts therefore run out about
                        // 1,795,000 ms after the first one.
                        pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation( fStartTime );
						fStartTime += 2000.0f;
                        pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation( fStartTime );
						fStartTime += 2000.0f;
                        pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation( fStartTime );
						fStartTime += 5000.0f;
                    }
                }
				
                if(pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null)
                {
                    // Particle loop delay starts with the celebration, at the first queued award
                    // start.
                    pSprite_ParticleLoopController[iCurrentCelebrationLevel].QueueDummyAction( fCelebrationStartTime, fParticleSystemDelayDuration[iCurrentCelebrationLevel] );
                    if(pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
                    {
                         pSample_ParticleLoopSamples[iCurrentCelebrationLevel].Play();
                    }
                }
				
                bIsParticleSystemAnimating[iCurrentCelebrationLevel] = true;
            }
            if(pWinTypeExclamation_Sprite[iCurrentCelebrationLevel] != null)
            {
                // Exclamation starts at the same time as the particle delay, with the first queued
                // award start.
                pWinTypeExclamation_Sprite[iCurrentCelebrationLevel].QueueStartAnimation( fCelebrationStartTime );
            }
        }
		
		protected override void StopWinMeterCelebrations()
        {
            base.StopWinMeterCelebrations();
			// Clears the queued actions for levels 0 to 9, which drops the pending award starts
			// queued by HandleMainAreaParticles.
			for( int i = 0; i < 10; i++ )
            {
				if(pMainAreaAward_Sprite[i] != null)
                {
                    pMainAreaAward_Sprite[i].ClearActionsQueue();
                }
            }
        }
		
		public void FadeOutFreeSpinMusicDuringFOAK( float fFadeOutDuration, int iEndVolume )
        {
            FadeOutFreeSpinMusic( fFadeOutDuration, iEndVolume );
        }

        public void FadeInFreeSpinMusicAtEndOfFOAK( float fFadeInDuration )
        {
            FadeInFreeSpinMusic( fFadeInDuration );
        }
	}
}
