/*
 * Win celebration manager that extends HydraSlotCelebrations with a free-spins intro, per-level
 * main-area sprites and announcements, and optional looping particles. StartFreeSpinMusic plays an
 * intro track with its own bang-up and starts introTimmer. Update switches to the looping
 * free-spins music and the standard bang-up when that timer finishes. GetCountupDuration sets
 * iBangupSampleIndex from the win-to-bet ratio, and the counter and stinger lookups read it. The
 * count-up duration must therefore be computed before those sounds are requested.
 */
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MTCoreCelebrations : HydraSlotCelebrations
	{
		// Misc Declarations
		private const float _STANDARD_DURATION		= 250.0f;
		
		// Floats
		private const float _FLOAT0					= 0.0f;
		private const float _FLOAT1					= 1.0f;
		private const float _FLOAT_HALF				= 0.5f;
		
		// Volumes
		private const float _VOLUME_FULL			= 100.0f;	
		
		/// <summary>
		/// When pSample_IntroMusic is null, the intro path is off: Update skips the switch and
		/// StartFreeSpinMusic falls back to the base behaviour.
		/// </summary>
		protected PhantomSample pSample_IntroMusic;
		protected PhantomSample pSample_IntroBangup;
		protected PhantomSample pSample_StandardBangup;
		protected float fIntroMusicLength ;

		/// <summary>
		/// When set, a base-game bang-up whose win has finished counting is not faded early by
		/// StopCreditCounterLoop.
		/// </summary>
		public	bool playFullDurationBangups;
		protected PhantomSprite pSprite_LoopingParticles;
		/// <summary>
		/// When set, Update restarts the current level's award particles every
		/// particleDummyTimerDuration ms.
		/// </summary>
		public	bool forceLoopingParticleSystems;
		public	float particleDummyTimerDuration;
		public	PhantomSample pSample_LoopingParticleSound;

		public delegate void MainAreaTextureDelegate(PhantomSprite targetSprite, float fTime);
		private MainAreaTextureDelegate mainAreaTextureFunction;

		/// <summary>
		/// Indexed by celebration level, so levels 0 to 9 can each have an announcement; unset
		/// entries are skipped.
		/// </summary>
		public	PhantomSample[] pSamples_CelebrationAnnoucements = new PhantomSample[10];

		protected PhantomSimpleTimer introTimmer = new PhantomSimpleTimer();

		private PhantomSprite pSprite_InternalDummySprite = new PhantomSprite();

		public MTCoreCelebrations(bool showingCash)
		: base(showingCash)
		{
			this.DefaultMainAreaTextureFunction();
		}
				
		public void SetupIntroMusic(PhantomSample introMusic, PhantomSample introBangup, float introLengthMS)
		{
			this.pSample_IntroMusic = introMusic;
			this.pSample_IntroBangup = introBangup;
			this.fIntroMusicLength = introLengthMS;
		}
		
		public void SetMainAreaSprite(PhantomSprite sprite, int celebrationLevel, PhantomRect pRect)
		{
			// celebrationLevel must be a valid index into the base class arrays. The sprite is
			// centred on the rect and stays hidden until HandleMainAreaTextures shows it.
			this.pRect_MainAreaTexture[celebrationLevel] = pRect;
			this.pSprite_MainAreaTexture[celebrationLevel] = sprite;
			this.pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(this.pRect_MainAreaTexture[celebrationLevel].Center());
			this.pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(_FLOAT0);
		}

		public void SetMainAreaTextureFunction(MainAreaTextureDelegate targetFunction)
		{
			this.mainAreaTextureFunction = targetFunction;
		}

		public void DefaultMainAreaTextureFunction()
		{
			this.mainAreaTextureFunction = this.DefaultMainAreaFunction;
		}

		protected virtual void DefaultMainAreaFunction(PhantomSprite targetSprite, float fTime)
		{
			// The default reveal is a 250 ms fade in; SetMainAreaTextureFunction can replace it.
			targetSprite.QueueFade(fTime, _FLOAT0, _FLOAT1, _STANDARD_DURATION);
		}
		
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{				
			// This is truncating long division, so betAmount must be non-zero or a
			// DivideByZeroException is thrown.
			long fCelebrationLevel = totalWinAmount / betAmount;
			
			this.iBangupSampleIndex = 0;
			// The scan runs from the highest threshold down and keeps the first one met. For
			// example, a win of 1250 on a bet of 100 gives 12; with thresholds {1, 5, 10, 25} it
			// stops at index 2, so fCountupDurations[2] is returned.
			for (int i=this.iWinAmounts.Length-1; i >= 0; i--)
			{
				if (fCelebrationLevel >= this.iWinAmounts[i])
				{
					this.iBangupSampleIndex = i;
					break;
				}
			}
			// Keeps the index within 0 to Length-1 before it indexes fCountupDurations.
			if (this.iBangupSampleIndex <= 0)
			{
				this.iBangupSampleIndex = 0;
			}			
			else if (this.iBangupSampleIndex > this.iWinAmounts.Length-1)
			{
				this.iBangupSampleIndex = this.iWinAmounts.Length-1;
			}	
			
			return this.fCountupDurations[this.iBangupSampleIndex];		
		}
		
		protected override void StopMainAreaCelebrations()
		{
			// Dropping the reference stops Update from restarting the looping particles.
			this.pSprite_LoopingParticles = null;

			if (this.GetShowCelebrations() == true)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				bool mainAreaTextureFunctionCalled = false;
				
				if (this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel] != null)
				{
				    this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].ClearActionsQueue();
				    // The fade starts from the level the sprite has reached, so an interrupted
				    // fade in does not jump to full before fading out.
				    this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueFade(fTime, this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].GetFadeLevel(), _FLOAT0, _STANDARD_DURATION);
					mainAreaTextureFunctionCalled = true;
				}

				// The count-up sprite fades only alongside a main-area sprite; levels without one
				// leave it as it is.
				if (mainAreaTextureFunctionCalled && this.pSprite_CelebrationCountup != null)
				{
					this.pSprite_CelebrationCountup.QueueFade(fTime, this.pSprite_CelebrationCountup.GetFadeLevel(), _FLOAT0, _STANDARD_DURATION);
				}
			}
		}

		protected override void HandleMainAreaTextures()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			bool mainAreaTextureFunctionCalled = false;
			if (this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel] != null)
			{
				// Pending actions are cleared and the sprite is re-centred, so each level's reveal
				// starts from a known state.
				this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].ClearActionsQueue();
				this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].SetMidPosition(this.pRect_MainAreaTexture[this.iCurrentCelebrationLevel].Center());
				this.mainAreaTextureFunction(this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel], fTime);
				mainAreaTextureFunctionCalled = true;
			}
			if (mainAreaTextureFunctionCalled && this.pSprite_CelebrationCountup != null) 
			{
				this.pSprite_CelebrationCountup.ClearActionsQueue();
				// The count-up is centred on celebration rect 2 and fades in with the main-area
				// sprite.
				this.pSprite_CelebrationCountup.SetMidPosition(this.pList_CelebrationRects[2].Center());
				this.pSprite_CelebrationCountup.QueueFade(fTime, _FLOAT0, _FLOAT1, _STANDARD_DURATION);
			}

			if (this.pSamples_CelebrationAnnoucements[this.iCurrentCelebrationLevel] != null)
			{
				this.pSamples_CelebrationAnnoucements[this.iCurrentCelebrationLevel].Play();
			}
		}

		protected override void HandleMainAreaParticles()
		{
			base.HandleMainAreaParticles();

			if (this.forceLoopingParticleSystems == true
			&& this.pMainAreaAward_Sprite[this.iCurrentCelebrationLevel] != null)
			{
				this.pSprite_LoopingParticles = this.pMainAreaAward_Sprite[this.iCurrentCelebrationLevel];
				// The dummy action's length sets the loop period; Update restarts the animation
				// each time the action completes.
				this.pSprite_LoopingParticles.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.particleDummyTimerDuration);
			}
		}	

		//------------------------------------------------------------------------------------------------------------------
		public override void InitFreeSpinSamples(PhantomSample pSample_FSMusic, PhantomSample pSample_Bangup, PhantomSample pSample_Stinger)
		{
			base.InitFreeSpinSamples(pSample_FSMusic, pSample_Bangup, pSample_Stinger);
			// Kept so that Update can switch the counter back to the standard bang-up after the
			// intro.
			this.pSample_StandardBangup = pSample_Bangup;
		}
		
		public override void Update()
        {		        
			base.Update();

			this.pSprite_InternalDummySprite.Update();

			// The intro switch runs only when intro music was configured through SetupIntroMusic.
			if (this.pSample_IntroMusic != null)
			{
				this.introTimmer.Update();
				if (this.introTimmer.IsDone())
				{
					// The volume stays at 1.0 unless there is an intro bang-up. In that case its
					// current volume carries over to the standard bang-up, so the switch keeps the
					// same loudness.
					float introBangupVolume = 1.0f;

					this.pSample_IntroMusic.Stop();
					this.pSample_FreeSpinsMusic.SetSampleType(1);
					this.pSample_FreeSpinsMusic.Loop();
					this.pSample_FreeSpinsMusic.SetVolume(_VOLUME_FULL);

					if (this.pSample_IntroBangup != null)
					{
						introBangupVolume = this.pSample_IntroBangup.GetVolume();
						this.pSample_IntroBangup.Stop();
						this.pSample_FreeSpinsCounter = this.pSample_StandardBangup;
					}

					if (this.pSample_FreeSpinsCounter != null)
					{
						this.pSample_FreeSpinsCounter.Loop(0);
						this.pSample_FreeSpinsCounter.SetVolume(introBangupVolume);
					}
				}
			}

			// Each time the queued dummy action finishes, the animation restarts and a new wait is
			// queued. This makes a loop with period particleDummyTimerDuration, plus an optional
			// sound each cycle.
			if (this.pSprite_LoopingParticles != null 
			&& this.pSprite_LoopingParticles.ActionsComplete())
			{
				this.pSprite_LoopingParticles.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
				this.pSprite_LoopingParticles.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.particleDummyTimerDuration);
				if (this.pSample_LoopingParticleSound != null)
				{
					this.pSample_LoopingParticleSound.Play();
				}
			}
		}

		public float[] GetThresholds()
		{
			// Returns the array itself, so changes made by callers alter the thresholds used here.
			return this.fThresholds;
		}
		
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			if (this.pSamples_BaseCounters != null && this.pSamples_BaseCounters.Length > 0 && this.iBangupSampleIndex > -1)
			{
				int index = this.iBangupSampleIndex;
				// When there are fewer samples than thresholds, indices are grouped into buckets.
				// For example, 10 thresholds and 3 samples give a bucket size of 10 / 3 + 1 = 4,
				// so index 9 maps to sample 2.
				if (this.pSamples_BaseCounters.Length < iWinAmounts.Length -1)
				{
					index = index / (iWinAmounts.Length / this.pSamples_BaseCounters.Length + 1);
				}
				//catch if adjusting the thresholds changes the sample index to much?
				if (index >= this.pSamples_BaseCounters.Length)
				{
					index = this.pSamples_BaseCounters.Length - 1;
				}
				if (this.pSamples_BaseCounters[index] != null)
				{
					return this.pSamples_BaseCounters[index];
				}
			}
			//don't play annoying error sounds.
			return null;
		}
		
		// Stinger helper (because the value under iCelebrationLevel = -1)
		protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
		{
			if (this.pSamples_BaseStingers != null && this.pSamples_BaseStingers.Length > 0 && this.iBangupSampleIndex > -1)
			{
				// Uses the same bucketing and clamping as GetCelebrationSample, applied to the
				// stingers.
				int index = this.iBangupSampleIndex;
				if (this.pSamples_BaseStingers.Length < iWinAmounts.Length -1)
				{
					index = index / (iWinAmounts.Length / this.pSamples_BaseStingers.Length + 1);
				}
				if (index >= this.pSamples_BaseStingers.Length)
				{
					index = this.pSamples_BaseStingers.Length - 1;
				}
				if (this.pSamples_BaseStingers[index] != null)
				{
					return this.pSamples_BaseStingers[index];
				}
			}
			//don't play annoying error sounds.
			return null;
		}	
		
		// Overrides
		public override void StopCreditCounterLoop()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (this.m_pSlotCounterLoop != null)
				this.m_pSlotCounterLoop.Stop();
			
			// In free spins, the music and counter fade over 500 ms, and the stinger is queued 250
			// ms later. The stinger is queued only if its controller has no pending actions, so
			// stingers do not stack.
			if (this.m_bDoingFreeSpins == true)
			{
				if (this.pSprite_FreeSpinMusicController != null && this.pSprite_FreeSpinCounterController != null)
				{
					FadeOutFreeSpinMusicCounter(500.0f);
							
					if (this.pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null)
					{
						if (this.pSprite_FreeSpinStingerController.ActionsComplete())
						{
						    this.pSprite_FreeSpinStingerController.QueuePlaySound(fTime + _STANDARD_DURATION, this.pSample_FreeSpinsStinger, false);
						}
					}
				}
			}
			// Sound when the final result of coin out is shown
			else if (pSprite_BaseCountersController != null)
			{
				PhantomSample currentCelebrationSample = (PhantomSample) this.GetCelebrationSample(this.iCurrentCelebrationLevel);
				PhantomSample currentCelebrationStinger = (PhantomSample) this.GetCelebrationStinger(this.iCurrentCelebrationLevel);
				//sometimes the counters don't get setup, like all symbols being blank during feature
				if (currentCelebrationSample != null)
				{
					// The bang-up fades out in 150 ms unless full-duration bang-ups are on and the
					// win accumulator has stopped adjusting.
					if (!(this.playFullDurationBangups == true && this.m_Accumulator_winAmount.IsAdjusting() == false))
					{
				    	this.pSprite_CelebrationSounds.QueueFadeOutSound(fTime, 150.0f, currentCelebrationSample, false);
					}
				}
				// A stinger plays only while the base counter controller is still busy and no
				// stinger is pending. The dummy action of the stinger's length blocks a replay
				// until it ends.
				if (this.pSprite_BaseStingersController != null && !this.pSprite_BaseCountersController.ActionsComplete())
				{
					if (this.pSprite_BaseStingersController.ActionsComplete())
					{
						if (currentCelebrationStinger != null)
						{				
							this.pSprite_CelebrationSounds.QueuePlaySound(fTime, currentCelebrationStinger);
							this.pSprite_BaseStingersController.QueueDummyAction(fTime, currentCelebrationStinger.GetSampleLength());
						}
					}					
				}
			}
		}

		public override void StartFreeSpinMusic()
		{
			//in case our game doesn't have the intro stinger
			if (this.pSample_IntroMusic == null)
			{
				base.StartFreeSpinMusic();
				return;
			}

			if (this.pSample_FreeSpinsMusic != null)
			{
				// The intro starts only if the free-spins music is not already playing, so a
				// repeated call mid-feature does not restart it.
				if (!this.pSample_FreeSpinsMusic.IsPlaying(0))
				{
					// A new timer of the intro length drives the switch in Update. Meanwhile the
					// counter sample points at the intro bang-up until Update swaps in the
					// standard one.
					this.introTimmer = new PhantomSimpleTimer();
					introTimmer.StartTimer(this.fIntroMusicLength);

					this.pSample_IntroMusic.Play();
					this.pSample_IntroMusic.SetSampleType(1);
					this.pSample_FreeSpinsCounter = this.pSample_IntroBangup;
				    if (this.pSample_IntroBangup != null)
				    {
				        this.pSample_IntroBangup.Play();
				        this.pSample_IntroBangup.SetVolume(_FLOAT1);
				    }
				}
			}
		}
	}
}
