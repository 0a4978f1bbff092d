/*
 * Runs the big-win celebration for spins outside free spins and hosts the game controller that
 * sets two paychart flags on Awake. A celebration level of one or more shows the looping animation
 * and the win text at once and hides the intro. After the countup duration plus 1000 it fades the
 * loop and text out and starts the outro. AddBigWinAssets and AddBigWinSamples must run before any
 * other method, because those methods use the sprites and sample without null checks.
 * DrawMainAreaCelebrations rewrites the text from the win accumulator every frame, so it follows
 * the countup.
 */
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings
{
	internal class RichesOfTheKingsCelebrations: HydraSlotCelebrations
	{
		/// <summary>
		/// The same units as PhantomGetTimeMS, because these durations are added to that time or
		/// passed beside it.
		/// </summary>
		private const float fStandard_FadeDuration			= 250f;
		private const float fStandard_SoundFadeDuration		= 150f;

		private PhantomSprite				pSprite_BigWinIntro			= null;
		private PhantomSprite				pSprite_BigWinLoopAnim		= null;
		private PhantomSprite				pSprite_BigWinFont			= null;
		private PhantomSprite				pSprite_BigWinOutroAnim		= null;
		private PhantomSprite				pSprite_SoundDummy			= new PhantomSprite();

		private PhantomSample				pSample_BigWin				= null;
		public RichesOfTheKingsCelebrations( bool			showingCash )
			: base( showingCash )
		{
		}


		protected override void HandleMainAreaTextures()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();

			if ( !m_bDoingFreeSpins )
			{
				//Clear out any running animations from before.
				pSprite_BigWinFont.ClearActionsQueue();
				// Queues are cleared first so that a repeated call doesn't stack fades and starts
				// from an earlier level.
				pSprite_BigWinLoopAnim.ClearActionsQueue();
				
				if ( iCurrentCelebrationLevel >= 1 )
				{
					// A zero-length fade from the current level to 1 shows the sprite at once.
					pSprite_BigWinLoopAnim.QueueFade(		fTimeMS,	pSprite_BigWinLoopAnim.GetFadeLevel(),	1.0f,	0f );
					pSprite_BigWinLoopAnim.QueueStartAnimation( fTimeMS );
					
					pSprite_BigWinFont.QueueFade(			fTimeMS,	pSprite_BigWinFont.GetFadeLevel(),		1.0f,	0f );


					pSprite_BigWinIntro.QueueFade( fTimeMS, 1f, 0f, 0f );

					// Example: a countup of 3000 gives fade-outs and the outro start at now+4000,
					// and the fade-outs take 250.
					fTimeMS += fCountupDurations[ iBangupSampleIndex ] + 1000.0f;
					
					pSprite_BigWinLoopAnim.QueueFade(		fTimeMS,	pSprite_BigWinLoopAnim.GetFadeLevel(),	0.0f,	fStandard_FadeDuration );
					pSprite_BigWinFont.QueueFade(			fTimeMS,	pSprite_BigWinFont.GetFadeLevel(),		0.0f,	fStandard_FadeDuration );

					pSprite_BigWinOutroAnim.QueueFade(		fTimeMS,	pSprite_BigWinOutroAnim.GetFadeLevel(),	1.0f,	0f );
					pSprite_BigWinOutroAnim.QueueStartAnimation( fTimeMS );
				}
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();
			if ( !m_bDoingFreeSpins )
			{
				// Fixed slot count of ten; null entries are skipped.
				for ( int i = 0; i < 10; i++ )
				{
					if ( pMainAreaAward_Sprite[ i ] != null )
					{
						pMainAreaAward_Sprite[ i ].ClearActionsQueue();
					}
				}
				
				pSprite_SoundDummy.ClearActionsQueue();
				
				// The sound fades over 150 instead of cutting off.
				pSample_BigWin.SetFadeOut( fStandard_SoundFadeDuration );
			}
		}

		/// <summary>
		/// Clears the queues before zeroing the fades so that pending fade-ins can't bring the
		/// sprites back. The intro sprite is left as it is.
		/// </summary>
		public void KillCelebrations()
		{
			pSprite_BigWinLoopAnim.ClearActionsQueue();
			pSprite_BigWinOutroAnim.ClearActionsQueue();
			pSprite_BigWinFont.ClearActionsQueue();
			
			pSprite_BigWinLoopAnim.SetFadeLevel(			0.0f );
			pSprite_BigWinOutroAnim.SetFadeLevel(			0.0f );

			pSprite_BigWinFont.SetFadeLevel(				0.0f );
		}


		/// <summary>
		/// The first parameter becomes the loop animation and the last one becomes the intro, so
		/// parameter order differs from field order.
		/// </summary>
		public void AddBigWinAssets( PhantomSprite pSprite_BigWinFromAssetMap,
									PhantomSprite pSprite_Font,
									PhantomSprite pSprite_Outro,
									PhantomSprite BigWinIntro 
									)
		{
			pSprite_BigWinLoopAnim		= pSprite_BigWinFromAssetMap;
			pSprite_BigWinIntro			= BigWinIntro;
			pSprite_BigWinOutroAnim		= pSprite_Outro;
			pSprite_BigWinFont			= pSprite_Font;
		}


		public void AddBigWinSamples( PhantomSample pSample_LRH_BigWin )
		{
			pSample_BigWin				= pSample_LRH_BigWin;
		}


		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();

			pSprite_BigWinFont.SetText( HydraUtil.GetMoneyStringFromPennies( m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1 ) );
			pSprite_BigWinFont.Update();

			// Update runs before Draw. Draw order puts the outro at the bottom and the font on
			// top.
			pSprite_SoundDummy.Update();
			pSprite_BigWinLoopAnim.Update();
			pSprite_BigWinOutroAnim.Update();

			pSprite_BigWinOutroAnim.Draw();
			pSprite_BigWinLoopAnim.Draw();
			pSprite_BigWinFont.Draw();

		}

		protected override void PlayPayingOutSound( bool m_bDoingFreeSpins )
		{
				// The parameter is ignored and false is passed to base on every call.
				base.PlayPayingOutSound( false );
		}
		#region Counter_Overrides

		public override void StopCreditCounterLoop()
		{
			float fCurrentTime = HydraTime.Time;
			if( pSprite_BaseCountersController != null )
			{
				PhantomSample sample_CurrentBangup		= GetCelebrationSample(		iCurrentCelebrationLevel );
				PhantomSample sample_CurrentStinger		= GetCelebrationStinger(	iCurrentCelebrationLevel );

				if( sample_CurrentBangup != null )
				{
					pSprite_CelebrationSounds.QueueFadeOutSound( fCurrentTime, fBangupFadeOutDuration, sample_CurrentBangup, false );
				}
				// A stinger plays only while the counters controller still has actions and the
				// stinger controller is idle.
				if( pSprite_BaseStingersController != null && !pSprite_BaseCountersController.ActionsComplete() )
				{
					if( pSprite_BaseStingersController.ActionsComplete() 
                        && sample_CurrentStinger != null )
					{
						pSprite_CelebrationSounds.QueuePlaySound( fCurrentTime, sample_CurrentStinger );
						// A dummy action as long as the sample keeps the stinger controller busy,
						// so calls during playback don't replay it.
						pSprite_BaseStingersController.QueueDummyAction( fCurrentTime, sample_CurrentStinger.GetSampleLength() );
					}
				}
			}
		}
		#endregion
	}

    [RequireComponent( typeof( RichesOfTheKingsSlotGame ) )]
    public class RichesOfTheKingsGameController : SGSlotGameController<RichesOfTheKingsSlotGame>
    {
        protected override void Awake()
        {
			base.Awake();
			// Static flags, set after base.Awake.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
