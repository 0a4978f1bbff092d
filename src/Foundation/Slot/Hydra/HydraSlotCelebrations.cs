namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The win celebrations of a game: the win meter counting each payout up (over the duration of
	/// the win's bang-up tier), the celebration level of a win (its multiple of the bet against the
	/// thresholds), the bang-up sounds and the free-spin music.
	/// </summary>
	public class HydraSlotCelebrations : SlotCelebrationManager
	{
		public const int CELEBRATION_LEVEL_NONE = 0;

		/// <summary>
		/// Per level, the delay (ms) after which its particles play again; -1 when they do not.
		/// </summary>
		System.Collections.Generic.Dictionary<int, float> m_particleLoops = new System.Collections.Generic.Dictionary<int, float>();
		protected bool  m_bDoingFreeSpins;
		/// <summary>
		/// Celebration levels: a win of fThresholds[i] times the bet or more is level i.
		/// </summary>
		protected float[] fThresholds;
		protected int   iCurrentCelebrationLevel;
		/// <summary>
		/// Credits of the coming payout already shown before it (they are not counted up again).
		/// </summary>
		protected long  lPrePayOffset;
		/// <summary>
		/// The bang-up tiers: a win of iWinAmounts[i] times the bet or more counts up over
		/// fCountupDurations[i] ms.
		/// </summary>
		protected int[]   iWinAmounts = new int[] { 0 };
		protected float[] fCountupDurations = new float[] { 0f };
		protected int   iBangupSampleIndex;
		protected bool  playTrailingAudioForBangups;
		protected float fBangupFadeOutDuration = 250f;
		protected CreditAccumulator m_Accumulator_winAmount = new CreditAccumulator(new PhantomSprite());
		protected HydraSlotCounterLoop m_pSlotCounterLoop;
		protected PhantomSample[] pSamples_BaseCounters = new PhantomSample[0];
		protected PhantomSample[] pSamples_BaseStingers = new PhantomSample[0];
		protected PhantomSample pSample_FreeSpinsMusic;
		protected PhantomSample pSample_FreeSpinsCounter;
		protected PhantomSample pSample_FreeSpinsStinger;
		protected PhantomSprite pSprite_BaseCountersController  = new PhantomSprite();
		protected PhantomSprite pSprite_BaseStingersController  = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinMusicController = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinCounterController = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinStingerController = new PhantomSprite();
		/// <summary>
		/// The sprite whose queue plays the one-off sounds of the celebrations.
		/// </summary>
		protected PhantomSprite pSprite_CelebrationSounds = new PhantomSprite();
		/// <summary>
		/// Per celebration level: the award animation over the reels, its exclamation, the particle
		/// loop (its controller, delay and sound) and whether it runs.
		/// </summary>
		protected PhantomSprite[] pMainAreaAward_Sprite         = new PhantomSprite[MAX_CELEBRATION_LEVELS];
		protected PhantomSprite[] pWinTypeExclamation_Sprite    = new PhantomSprite[MAX_CELEBRATION_LEVELS];
		protected PhantomSprite[] pSprite_ParticleLoopController = new PhantomSprite[MAX_CELEBRATION_LEVELS];
		protected float[]         fParticleSystemDelayDuration  = new float[MAX_CELEBRATION_LEVELS];
		protected PhantomSample[] pSample_ParticleLoopSamples   = new PhantomSample[MAX_CELEBRATION_LEVELS];
		protected bool[]          bIsParticleSystemAnimating    = new bool[MAX_CELEBRATION_LEVELS];
		/// <summary>
		/// Per celebration level: the picture shown over the reels and its rect; the count-up shown
		/// with it and the rects of the celebrations.
		/// </summary>
		protected PhantomSprite[] pSprite_MainAreaTexture = new PhantomSprite[MAX_CELEBRATION_LEVELS];
		protected PhantomRect[]   pRect_MainAreaTexture   = new PhantomRect[MAX_CELEBRATION_LEVELS];
		protected PhantomSprite   pSprite_CelebrationCountup;
		protected PhantomArrayList<PhantomRect> pList_CelebrationRects = new PhantomArrayList<PhantomRect>();
		protected bool  bShowCelebrations = true;
		protected float fFreeSpinVolumeDuringCountup = 50f;
		/// <summary>
		/// The game's bet per line (wins are shown with cents from 100 on).
		/// </summary>
		protected long  m_iBetPerLine = 1;

		const int MAX_CELEBRATION_LEVELS = 10;

		public HydraSlotCelebrations(bool bShowingCash)
		{
			InitThresholdLevels();
		}

		/// <summary>
		/// Levels 1 to 3 by default; level 4 is there for a game to set (no win reaches it until then).
		/// </summary>
		protected virtual void InitThresholdLevels()
		{
			fThresholds = new float[] { 0f, 5f, 15f, 50f, float.MaxValue };
		}

		/// <summary>
		/// A win of at least fMultiple times the bet is of the level.
		/// </summary>
		public void SetThreshold(int iLevel, float fMultiple)
		{
			if (iLevel >= fThresholds.Length) { System.Array.Resize(ref fThresholds, iLevel + 1); }
			fThresholds[iLevel] = fMultiple;
		}

		/// <summary>
		/// The celebration pictures pulse between the two scales over the period (ms).
		/// </summary>
		public void SetSinScaleModifier(float fPeriod, float fMinScale, float fMaxScale)
		{
		}

		public void SetUsesCounterloop(bool bUses)
		{
		}

		public void SetFreeSpinMusicFadeInDuration(float fDuration)
		{
		}

		/// <summary>
		/// The particles of the level play again after the delay (ms), with the sample if given.
		/// </summary>
		public void SetMainAreaParticleSystemToLoopWithDelay(int iLevel, bool bLoop, float fDelay, PhantomSample pSample = null)
		{
			m_particleLoops[iLevel] = bLoop ? fDelay : -1f;
		}

		/// <summary>
		/// The particles shown over the reels for a win of the level.
		/// </summary>
		public void AddMainParticleSystem(NewPhantomParticleSystem pSystem, int iLevel)
		{
			pSprite_ParticleLoopController[iLevel] = new PhantomSprite();
			pSprite_ParticleLoopController[iLevel].CreateFromParticleSystem(pSystem);
		}

		/// <summary>
		/// The tiers of the bang-ups (without amounts, every win counts up over the first duration).
		/// </summary>
		public void SetWinAmountsAndCountupDurations(int[] winAmounts, float[] countupDurations)
		{
			if (winAmounts != null) { iWinAmounts = winAmounts; }
			fCountupDurations = countupDurations;
		}

		public void InitBaseSamples(PhantomSample[] startCycleSamples)
		{
			InitBaseSamples(startCycleSamples, null);
		}

		public void InitBaseSamples(PhantomSample[] startCycleSamples, PhantomSample[] endCycleSamples)
		{
			pSamples_BaseCounters = startCycleSamples ?? new PhantomSample[0];
			pSamples_BaseStingers = endCycleSamples ?? new PhantomSample[0];
		}

		public virtual void InitFreeSpinSamples(PhantomSample music, PhantomSample counter, PhantomSample stinger)
		{
			pSample_FreeSpinsMusic   = music;
			pSample_FreeSpinsCounter = counter;
			pSample_FreeSpinsStinger = stinger;
		}

		public void SetPlayTrailingAudioForBangups(bool play)
		{
			playTrailingAudioForBangups = play;
		}

		/// <summary>
		/// Celebrates a payout of the game.
		/// </summary>
		public void SlotPaidOut(long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			m_bDoingFreeSpins = bDoingFreeSpins;
			HandleSlotPaidOut(0, credits, betAmount, denom, bDreamWorld, bDoingFreeSpins, bPaidForSpin);
		}

		protected virtual void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
			AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, credits - lPrePayOffset), PhantomUtil.PhantomGetTimeMS());
			lPrePayOffset = 0;
			if (GetShowCelebrations() && iCurrentCelebrationLevel > CELEBRATION_LEVEL_NONE)
			{
				HandleMainAreaParticles();
				HandleMainAreaCelebrations();
				HandleWinMeterCelebrations();
			}
			PlayPayingOutSound(bDoingFreeSpins);
		}

		/// <summary>
		/// The highest level whose threshold (times the bet) the credits reach.
		/// </summary>
		protected virtual int GetPayoutThreshold(long betAmount, long credits)
		{
			int level = CELEBRATION_LEVEL_NONE;
			for (int i = 1; i < fThresholds.Length; i++)
			{
				if (credits > 0 && credits >= fThresholds[i] * betAmount) { level = i; }
			}
			return level;
		}

		/// <summary>
		/// The bang-up duration (ms) of the highest tier the win reaches (in bets); also picks its sample.
		/// </summary>
		protected virtual float GetCountupDuration(long betAmount, long credits)
		{
			iBangupSampleIndex = 0;
			for (int i = 0; i < iWinAmounts.Length && i < fCountupDurations.Length; i++)
			{
				if (credits >= (long)iWinAmounts[i] * betAmount) { iBangupSampleIndex = i; }
			}
			return fCountupDurations[iBangupSampleIndex];
		}

		protected void AddToAccumulator(long credits, float fDuration, float fStartTime)
		{
			m_Accumulator_winAmount.Add(credits, fDuration, fStartTime);
		}

		/// <summary>
		/// Whether wins are celebrated (the cheats may turn it off).
		/// </summary>
		public bool GetShowCelebrations()
		{
			return bShowCelebrations;
		}

		public void SetShowCelebrations(bool bShow)
		{
			bShowCelebrations = bShow;
		}

		protected virtual void HandleMainAreaCelebrations()
		{
			HandleMainAreaTextures();
		}

		/// <summary>
		/// The level's picture over the reels fades in.
		/// </summary>
		protected virtual void HandleMainAreaTextures()
		{
			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
			{
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
			}
		}

		/// <summary>
		/// The level's picture over the reels fades out.
		/// </summary>
		protected virtual void StopMainAreaCelebrations()
		{
			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
			{
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(PhantomUtil.PhantomGetTimeMS(), pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel(), 0f, 250f);
			}
		}

		/// <summary>
		/// The picture shown over the reels for a win of the level, centred in the rect.
		/// </summary>
		public void AddMainTexture(PhantomTexture pTexture, int iLevel, PhantomRect pRect)
		{
			pRect_MainAreaTexture[iLevel]   = pRect;
			pSprite_MainAreaTexture[iLevel] = new PhantomSprite();
			pSprite_MainAreaTexture[iLevel].CreateFromPhantomTexture(pTexture);
			pSprite_MainAreaTexture[iLevel].SetMidPosition(pRect.Center());
			pSprite_MainAreaTexture[iLevel].SetFadeLevel(0f);
		}

		protected void HandleWinMeterCelebrations()
		{
		}

		/// <summary>
		/// Starts the level's award animation and particle loop.
		/// </summary>
		protected virtual void HandleMainAreaParticles()
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null) { pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(now); }
			if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null)
			{
				pSprite_ParticleLoopController[iCurrentCelebrationLevel].QueueStartAnimation(now);
				bIsParticleSystemAnimating[iCurrentCelebrationLevel] = true;
			}
		}

		/// <summary>
		/// Ends the particle loops.
		/// </summary>
		protected virtual void StopWinMeterCelebrations()
		{
			for (int i = 0; i < MAX_CELEBRATION_LEVELS; i++)
			{
				if (pSprite_ParticleLoopController[i] != null) { pSprite_ParticleLoopController[i].ClearActionsQueue(); }
				bIsParticleSystemAnimating[i] = false;
			}
		}

		protected virtual bool IsCounterLoop(int celebrationLevel)
		{
			return false;
		}

		protected PhantomSample GetCounterLoop(int celebrationLevel)
		{
			return null;
		}

		protected PhantomSample GetStinger(int celebrationLevel)
		{
			return null;
		}

		protected float GetCounterLoopBeatTime(int celebrationLevel)
		{
			return 0f;
		}

		protected virtual PhantomSample GetCelebrationSample(int celebrationLevel)
		{
			return iBangupSampleIndex < pSamples_BaseCounters.Length ? pSamples_BaseCounters[iBangupSampleIndex] : null;
		}

		protected virtual PhantomSample GetCelebrationStinger(int celebrationLevel)
		{
			return iBangupSampleIndex < pSamples_BaseStingers.Length ? pSamples_BaseStingers[iBangupSampleIndex] : null;
		}

		protected virtual void PlayPayingOutSound(bool bDoingFreeSpins)
		{
			PhantomSample sample = GetCelebrationSample(iCurrentCelebrationLevel);
			if (sample != null)
			{
				pSprite_BaseCountersController.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), sample);
			}
		}

		public virtual float GetFreeSpinMusicVolumeDuringCountup()
		{
			return fFreeSpinVolumeDuringCountup;
		}

		/// <summary>
		/// The free-spin music's volume while a win counts up.
		/// </summary>
		public float FreeSpinVolumeDuringCountup
		{
			get { return fFreeSpinVolumeDuringCountup; }
			set { fFreeSpinVolumeDuringCountup = value; }
		}

		public void SetFreeSpinsMusic(PhantomSample music)
		{
			pSample_FreeSpinsMusic = music;
		}

		public void SetBetPerLine(long iBetPerLine)
		{
			m_iBetPerLine = iBetPerLine;
		}

		protected void FadeInFreeSpinMusicCounter(float fDuration)
		{
			pSprite_FreeSpinCounterController.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pSample_FreeSpinsCounter);
		}

		protected void FadeOutFreeSpinMusicCounter(float fDuration)
		{
			pSprite_FreeSpinCounterController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fDuration, pSample_FreeSpinsCounter);
		}

		public void FadeOutFreeSpinMusic(float fDuration, int iVolume)
		{
		}

		public void FadeInFreeSpinMusic(float fDuration)
		{
		}

		public virtual void StartFreeSpinMusic()
		{
			pSprite_FreeSpinMusicController.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pSample_FreeSpinsMusic, true);
		}

		public void StopFreeSpinMusic(float fDuration)
		{
			pSprite_FreeSpinMusicController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fDuration, pSample_FreeSpinsMusic);
		}

		/// <summary>
		/// True while the win meter is still counting up.
		/// </summary>
		public bool IsWinAmountAdjusting()
		{
			return m_Accumulator_winAmount.IsAdjusting();
		}

		/// <summary>
		/// The meter's total: every payout since it was last reset.
		/// </summary>
		public long GetCurrentValue()
		{
			return m_Accumulator_winAmount.GetTargetValue();
		}

		public void ResetWinAmount()
		{
			m_Accumulator_winAmount.Reset();
		}

		/// <summary>
		/// Ends the count-up at once (the player skipped it).
		/// </summary>
		public virtual void StopCreditCounterLoop()
		{
			if (m_pSlotCounterLoop != null) { m_pSlotCounterLoop.Stop(); }
		}

		public void FinishCountup()
		{
			StopCreditCounterLoop();
			m_Accumulator_winAmount.Finish();
		}

		public virtual void StopCelebrations()
		{
			StopWinMeterCelebrations();
			StopMainAreaCelebrations();
			iCurrentCelebrationLevel = CELEBRATION_LEVEL_NONE;
		}

		public virtual void Update()
		{
			m_Accumulator_winAmount.Update();
			pSprite_CelebrationSounds.Update();
			pSprite_BaseCountersController.Update();
			pSprite_BaseStingersController.Update();
			pSprite_FreeSpinMusicController.Update();
			pSprite_FreeSpinCounterController.Update();
			pSprite_FreeSpinStingerController.Update();
		}

		public virtual void DrawMainAreaCelebrations()
		{
			DrawMainAreaParticleSystems();
		}

		/// <summary>
		/// Draws the particle loops of the levels over the reels.
		/// </summary>
		protected virtual void DrawMainAreaParticleSystems()
		{
			for (int i = 0; i < MAX_CELEBRATION_LEVELS; i++)
			{
				if (pSprite_ParticleLoopController[i] != null) { pSprite_ParticleLoopController[i].Draw(); }
			}
		}

		/// <summary>
		/// The celebrations hear the slot events they handle (HandleSlotEvent) until removed.
		/// </summary>
		public void AddSlotEventListeners()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleSlotEvent);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleSlotEvent);
		}

		public void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleSlotEvent);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleSlotEvent);
		}

		/// <summary>
		/// A slot event for the celebrations: a finished payout ends the count-up's counter loop.
		/// </summary>
		protected virtual void HandleSlotEvent(SlotEvent e)
		{
			if (e.eventType == SlotEventTypes.FINISHED_PAYOUT) { StopCreditCounterLoop(); }
			if (e.eventType == SlotEventTypes.FREE_SPINS_ENDED) { HandleFreeSpinsEnded(e); }
		}

		/// <summary>
		/// The free spins ended: the coming payouts are celebrated as base-game wins.
		/// </summary>
		protected virtual void HandleFreeSpinsEnded(SlotEvent e)
		{
			m_bDoingFreeSpins = false;
		}

		/// <summary>
		/// Draws the win meter's count-up.
		/// </summary>
		public virtual void DrawWinMeterCelebrations()
		{
			if (pSprite_CelebrationCountup != null) { pSprite_CelebrationCountup.Draw(); }
		}
	}
}
