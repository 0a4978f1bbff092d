namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD
{
	/// <summary>
	/// The celebrations of the original-IP games: each celebration level has its own bang-up sounds
	/// (a counter loop ended by a stinger from the levels that have one), its win sound and its voice;
	/// the big levels throw the shared celebration coins over the reels.
	/// </summary>
	public class OriginalIPSlotCelebrations2015HD : HydraSlotCelebrations
	{
		/// <summary>
		/// The first level whose wins throw the celebration coins.
		/// </summary>
		const int FIRST_EFFECTS_LEVEL = 3;

		protected OIPBaseAssetMap pAssetMap_OIPBase;
		protected OriginalIPSlotCelebrationsSample[] pCelebrationSamples = new OriginalIPSlotCelebrationsSample[OIPBaseAssetMap.CELEBRATION_LEVELS];
		protected PhantomSample[] pSamples_CelebrationWins = new PhantomSample[0];
		protected PhantomSample[] pSamples_CelebrationVoice = new PhantomSample[0];

		public OriginalIPSlotCelebrations2015HD(bool bShowingCash, int graphicsMode) : base(bShowingCash)
		{
		}

		/// <summary>
		/// Per level, the multiple of the bet a win must reach (level 0: none).
		/// </summary>
		public void SetThresholds(float[] thresholds)
		{
			fThresholds = thresholds;
		}

		public void AddAssetMap(OIPBaseAssetMap assetMap)
		{
			pAssetMap_OIPBase = assetMap;
		}

		/// <summary>
		/// The celebration coins over the reels for the big levels, at the art's resolution.
		/// </summary>
		public void AddEffects(int graphicsMode)
		{
			for (int i = FIRST_EFFECTS_LEVEL; i < fThresholds.Length && i < OIPBaseAssetMap.CELEBRATION_LEVELS; i++)
			{
				AddMainParticleSystem(pAssetMap_OIPBase.pPart_CelebrationCoins, i);
			}
		}

		/// <summary>
		/// Per level, the sound of the win.
		/// </summary>
		public void AddCelebrationWinSamples(PhantomSample[] samples)
		{
			pSamples_CelebrationWins = samples;
		}

		/// <summary>
		/// Per level, the voice calling the win.
		/// </summary>
		public void AddCelebrationVoiceSamples(PhantomSample[] samples)
		{
			pSamples_CelebrationVoice = samples;
		}

		public void AddCelebrationSample(int iLevel, OriginalIPSlotCelebrationsSample sample)
		{
			pCelebrationSamples[iLevel] = sample;
		}

		/// <summary>
		/// Whether the win meter celebrates the big levels too.
		/// </summary>
		public void SetWinMeterCelebrationsActive(bool bActive)
		{
		}

		protected override bool IsCounterLoop(int celebrationLevel)
		{
			return pCelebrationSamples[celebrationLevel] != null && pCelebrationSamples[celebrationLevel].IsCounterLoop();
		}

		protected override PhantomSample GetCelebrationSample(int celebrationLevel)
		{
			return pCelebrationSamples[celebrationLevel] != null ? pCelebrationSamples[celebrationLevel].GetSample() : null;
		}

		protected override PhantomSample GetCelebrationStinger(int celebrationLevel)
		{
			return pCelebrationSamples[celebrationLevel] != null ? pCelebrationSamples[celebrationLevel].GetStinger() : null;
		}

		/// <summary>
		/// The level's bang-up sound (during free spins the free-spin counter loop), then its win
		/// sound and voice. A counter loop plays until the count-up ends, then its stinger.
		/// </summary>
		protected override void PlayPayingOutSound(bool bDoingFreeSpins)
		{
			int level = iCurrentCelebrationLevel;
			StopCreditCounterLoop();
			if (bDoingFreeSpins && pSample_FreeSpinsCounter != null)
			{
				StartCounterLoop(pSample_FreeSpinsCounter, pSample_FreeSpinsStinger);
			}
			else if (IsCounterLoop(level))
			{
				StartCounterLoop(GetCelebrationSample(level), GetCelebrationStinger(level));
			}
			else
			{
				base.PlayPayingOutSound(bDoingFreeSpins);
			}
			float now = PhantomUtil.PhantomGetTimeMS();
			if (level < pSamples_CelebrationWins.Length && pSamples_CelebrationWins[level] != null) { pSprite_CelebrationSounds.QueuePlaySound(now, pSamples_CelebrationWins[level]); }
			if (level < pSamples_CelebrationVoice.Length && pSamples_CelebrationVoice[level] != null) { pSprite_CelebrationSounds.QueuePlaySound(now, pSamples_CelebrationVoice[level]); }
		}

		void StartCounterLoop(PhantomSample loop, PhantomSample stinger)
		{
			if (loop == null) { return; }
			if (m_pSlotCounterLoop == null) { m_pSlotCounterLoop = new HydraSlotCounterLoop(); }
			m_pSlotCounterLoop.Start(loop, stinger, 0f);
		}

		/// <summary>
		/// The counter loop ends with the count-up.
		/// </summary>
		public override void Update()
		{
			bool wasCounting = IsWinAmountAdjusting();
			base.Update();
			if (wasCounting && !IsWinAmountAdjusting()) { StopCreditCounterLoop(); }
		}
	}
}
