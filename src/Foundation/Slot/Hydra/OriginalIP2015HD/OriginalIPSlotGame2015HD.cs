namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD
{
	using System.Collections;
	using System.Linq;

	/// <summary>
	/// The base of the original-IP reel games: their shared asset map (reel stop, click-to-start and
	/// celebration sounds), the intro that starts once the game has loaded, the ambient music played
	/// with the storyboard music, a tap that ends the win's count-up, the celebrations overlay layer
	/// and the winning lines shown highest first.
	/// </summary>
	public class OriginalIPSlotGame2015HD : HydraReelSlotGame
	{
		protected OIPBaseAssetMap assetMap_OIPBase;
		protected PhantomSample m_pSampleIntro;
		/// <summary>
		/// How many bonus symbol landing sounds the spin has played.
		/// </summary>
		protected int  m_nBonusTriggerSoundsPlayed;
		/// <summary>
		/// Set while a reel is held back in anticipation of a bonus.
		/// </summary>
		protected bool m_bDoingAnticipation;
		/// <summary>
		/// The cheats' switch: spins start no free spins.
		/// </summary>
		protected bool bTestBaseGameOnly;

		public override IEnumerator Load()
		{
			IEnumerator load = base.Load();
			while (load.MoveNext())
			{
				yield return load.Current;
			}
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.FINISHED_LOADING));
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_OIPBase = new OIPBaseAssetMap(atlas);
			assetMapManager.Add(assetMap_OIPBase);
		}

		/// <summary>
		/// Per celebration level, the multiple of the total bet a win must reach (level 0: none).
		/// </summary>
		protected virtual float[] GetCelebrationThresholds()
		{
			return new float[] { 0f, 0f, 1f, 2f, 5f, 10f, 15f, 25f, 50f, 100f };
		}

		public override PhantomSample GetIntroMusic()
		{
			return m_pSampleIntro;
		}

		#region Events

		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_LOADING, HandleFinishedLoading);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_LOADING, HandleFinishedLoading);
		}

		/// <summary>
		/// The game has loaded: its intro starts.
		/// </summary>
		protected virtual void HandleFinishedLoading(SlotEvent e)
		{
			StartGameIntro();
		}

		/// <summary>
		/// Plays the intro music.
		/// </summary>
		protected virtual void StartGameIntro()
		{
			if (m_pSampleIntro != null && !bInstaSpinsEnabled) { m_pSampleIntro.Play(); }
		}

		#endregion

		#region Music

		/// <summary>
		/// The music played under the storyboard music, from one spin to the next.
		/// </summary>
		public virtual PhantomSample GetAmbientStoryboardMusicSample()
		{
			return null;
		}

		/// <summary>
		/// The spin's music, the intro giving way to it; outside free spins the ambient music goes on under it.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			base.StartStoryboardMusic(fFadeInTime);
			FadeOutIntro(fFadeInTime);
			PhantomSample ambient = GetAmbientStoryboardMusicSample();
			if (ambient != null && !m_bDoingFreeSpins && !ambient.IsPlaying()) { ambient.Loop(); }
		}

		protected void StopAmbientAndStoryboardMusic(float fFadeOutTime)
		{
			StopStoryboardMusic(fFadeOutTime);
			PhantomSample ambient = GetAmbientStoryboardMusicSample();
			if (ambient != null) { ambient.Stop(); }
		}

		protected override void StopAllAmbientSounds()
		{
			base.StopAllAmbientSounds();
			StopAmbientAndStoryboardMusic(0f);
		}

		#endregion

		#region Frame

		public override void UpdateGame()
		{
			HandleInput();
			base.UpdateGame();
		}

		/// <summary>
		/// A tap while the win counts up pays the rest of it at once.
		/// </summary>
		public virtual void HandleInput()
		{
			if (PhantomUtil.IsMouseButtonUp() && NeedToAwardRemainingCredits())
			{
				AwardRemainingCredits();
			}
		}

		protected override void UpdateGameLayers()
		{
			UpdateReelPlateLayer();
			base.UpdateGameLayers();
			UpdateCelebrationsOverlayLayer();
		}

		protected override void RenderGameLayers()
		{
			base.RenderGameLayers();
			RenderCelebrationsOverlayLayer();
		}

		/// <summary>
		/// The layer over the celebrations (transitions between the modes).
		/// </summary>
		public virtual void UpdateCelebrationsOverlayLayer()
		{
		}

		public virtual void RenderCelebrationsOverlayLayer()
		{
		}

		#endregion

		#region Spin

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			m_nBonusTriggerSoundsPlayed = 0;
		}

		/// <summary>
		/// The winning lines are shown from the highest win down.
		/// </summary>
		protected virtual void ResortWinningLines(PhantomArrayList<WinningLineInfo> lines)
		{
			var sorted = lines.OrderByDescending(line => line.creditsWon).ToList();
			lines.Clear();
			lines.AddRange(sorted);
		}

		#endregion
	}
}
