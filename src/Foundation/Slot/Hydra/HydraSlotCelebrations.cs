namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The win celebrations of a game: the win meter counting each payout up (over the duration of
	/// the win's bang-up tier), the celebration level of a win (its multiple of the bet against the
	/// thresholds), the bang-up sounds and the free-spin music.
	/// </summary>
	public class HydraSlotCelebrations
	{
		public const int CELEBRATION_LEVEL_NONE = 0;

		protected bool  bShowAsCash;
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
		protected float[] fWinAmountsInCredits = new float[] { 0f };
		/// <summary>
		/// Bang-up durations (ms) of the tiers of fWinAmountsInCredits.
		/// </summary>
		protected float[] fCountupDurations = new float[] { 0f };
		protected int   iBangupSampleIndex;
		protected bool  playTrailingAudioForBangups;
		protected float fBangupFadeOutDuration = 250f;
		protected CreditAccumulator m_Accumulator_winAmount = new CreditAccumulator(new PhantomSprite());
		protected HydraSlotCounterLoop m_pSlotCounterLoop;
		protected PhantomSample[] pSample_BangupStarts = new PhantomSample[0];
		protected PhantomSample[] pSample_BangupEnds = new PhantomSample[0];
		protected PhantomSample pSample_FreeSpinMusic;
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
		protected PhantomSprite ot = new PhantomSprite();

		public HydraSlotCelebrations(bool bShowingCash)
		{
			bShowAsCash = bShowingCash;
			InitThresholdLevels();
		}

		protected virtual void InitThresholdLevels()
		{
			fThresholds = new float[] { 0f, 5f, 15f, 50f };
		}

		public void SetWinAmountsAndCountupDurations(int[] winCountupDurations, float[] winAmountsInCredits)
		{
			fWinAmountsInCredits = winAmountsInCredits;
			fCountupDurations    = new float[winCountupDurations.Length];
			for (int i = 0; i < winCountupDurations.Length; i++)
			{
				fCountupDurations[i] = winCountupDurations[i] * 1000f;
			}
		}

		public void InitBaseSamples(PhantomSample[] startCycleSamples, PhantomSample[] endCycleSamples)
		{
			pSample_BangupStarts = startCycleSamples ?? new PhantomSample[0];
			pSample_BangupEnds   = endCycleSamples ?? new PhantomSample[0];
		}

		public void InitFreeSpinSamples(PhantomSample music, PhantomSample counter, PhantomSample stinger)
		{
			pSample_FreeSpinMusic    = music;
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
			if (GetShowCelebrations())
			{
				HandleMainAreaCelebrations();
				HandleWinMeterCelebrations();
			}
			PlayPayingOutSound(bDoingFreeSpins);
		}

		/// <summary>
		/// The highest level whose threshold (times the bet) the credits reach.
		/// </summary>
		protected int GetPayoutThreshold(long betAmount, long credits)
		{
			int level = CELEBRATION_LEVEL_NONE;
			for (int i = 1; i < fThresholds.Length; i++)
			{
				if (credits > 0 && credits >= fThresholds[i] * betAmount) { level = i; }
			}
			return level;
		}

		/// <summary>
		/// The bang-up duration (ms) of the highest tier the credits reach; also picks its sample.
		/// </summary>
		protected float GetCountupDuration(long betAmount, long credits)
		{
			iBangupSampleIndex = 0;
			for (int i = 0; i < fWinAmountsInCredits.Length && i < fCountupDurations.Length; i++)
			{
				if (credits >= fWinAmountsInCredits[i]) { iBangupSampleIndex = i; }
			}
			return fCountupDurations[iBangupSampleIndex];
		}

		protected void AddToAccumulator(long credits, float fDuration, float fStartTime)
		{
			m_Accumulator_winAmount.Add(credits, fDuration, fStartTime);
		}

		protected bool GetShowCelebrations()
		{
			return iCurrentCelebrationLevel > CELEBRATION_LEVEL_NONE;
		}

		protected void HandleMainAreaCelebrations()
		{
		}

		protected void HandleWinMeterCelebrations()
		{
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

		protected PhantomSample GetCelebrationSample(int celebrationLevel)
		{
			return iBangupSampleIndex < pSample_BangupStarts.Length ? pSample_BangupStarts[iBangupSampleIndex] : null;
		}

		protected PhantomSample GetCelebrationStinger(int celebrationLevel)
		{
			return iBangupSampleIndex < pSample_BangupEnds.Length ? pSample_BangupEnds[iBangupSampleIndex] : null;
		}

		protected virtual void PlayPayingOutSound(bool bDoingFreeSpins)
		{
			PhantomSample sample = GetCelebrationSample(iCurrentCelebrationLevel);
			if (sample != null)
			{
				pSprite_BaseCountersController.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), sample);
			}
		}

		protected float GetFreeSpinMusicVolumeDuringCountup()
		{
			return 50f;
		}

		protected void FadeInFreeSpinMusicCounter(float fDuration)
		{
			pSprite_FreeSpinCounterController.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pSample_FreeSpinsCounter);
		}

		protected void FadeOutFreeSpinMusicCounter(float fDuration)
		{
			pSprite_FreeSpinCounterController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fDuration, pSample_FreeSpinsCounter);
		}

		protected void FadeOutFreeSpinMusic(float fDuration, int iVolume)
		{
		}

		public void StartFreeSpinMusic()
		{
			pSprite_FreeSpinMusicController.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pSample_FreeSpinMusic, true);
		}

		public void StopFreeSpinMusic(float fDuration)
		{
			pSprite_FreeSpinMusicController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fDuration, pSample_FreeSpinMusic);
		}

		/// <summary>
		/// True while the win meter is still counting up.
		/// </summary>
		public bool IsCountingUp()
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
			iCurrentCelebrationLevel = CELEBRATION_LEVEL_NONE;
		}

		public void Update()
		{
			m_Accumulator_winAmount.Update();
			ot.Update();
			pSprite_BaseCountersController.Update();
			pSprite_BaseStingersController.Update();
			pSprite_FreeSpinMusicController.Update();
			pSprite_FreeSpinCounterController.Update();
			pSprite_FreeSpinStingerController.Update();
		}

		public virtual void DrawMainAreaCelebrations()
		{
		}
	}
}
