/*
 * Runs the on-screen presentation of the free-spins bonus: the touch-to-start screen, retrigger
 * "+1" awards, the win tally and the return to base play. Initalize builds every sprite, positions
 * it from the coordinate loader and hides it at fade level 0, so it must run before DrawOverlays
 * or any state hook. The UpdateState_* overrides each receive a sub-state value and queue fades,
 * moves, animations and sounds on sprite action queues at absolute millisecond times. DrawOverlays
 * advances those queues every frame and draws the visible sprites. pSprite_DummyTimer and the
 * undrawn pSprite_TallyScreenDummyCounter act as timing gates, and the counter's fade level also
 * serves as tally progress.
 */
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures {
	/// <summary>
	/// Mayan Treasures Free Spins Bonus class.
	/// </summary>
	public class MayanTreasuresFreeSpinsBonus : MTCoreFreeSpinsBonus {

		/// <summary>
		/// Final scale of the "+1 free game" graphic as it lands on the meter; it shrinks from 1 to
		/// this value over _PLUS_FREE_GAME_MOVE_DURATION.
		/// </summary>
		private const float _PLUS_FREE_GAME_END_SCALE = 0.5f;
		/// <summary>
		/// Durations are in milliseconds and are added to PhantomGetTimeMS times when actions are
		/// queued.
		/// </summary>
		private const float _TRANS_IN_DURATION = 750;
		private const float _EMBLEM_FADE_DURATION = 500f;
		private const float _TOUCH_TO_START_CYCLE_DURATION = 1000;
		private const float _SEC2MS = 1000f;
		private const float _TALLY_BANGUPS_START = 2000;
		private const float _TALLY_BANGUPS_DURATION = 6000;
		private const float _TALLY_ENDTRO_DURATION = 4000;
		private const float _PLUS_FREE_GAME_MOVE_DURATION = 1000;
		private const float _EMBLEM_WAIT_DURATION = 2750;

		/// <summary>
		/// Placeholder only; Initalize replaces it with the estimated duration of the
		/// touch-to-start outro particle system.
		/// </summary>
		private float _DURATION_TouchToStartOutro = 3500f;
		
		/// <summary>
		/// Placeholder only; Initalize replaces it with the estimated duration of the award outro
		/// particle system, which paces the whole trans-out.
		/// </summary>
		private float _DURATION_AwardScreenOutro = 3500f;
		
		/// <summary>
		/// Length of one reel highlight in the retrigger sequence; it is also the first of three
		/// steps that advance the schedule for each symbol.
		/// </summary>
		private float _DURATION_ReelHighlight = 2000f;
		
		public PhantomSprite pSprite_RemainingFreeSpinsFont = null;

		public PhantomSprite pSprite_TallyScreenFont = null;
		public PhantomRect pRect_TallyScreenFont;
		
		public PhantomSprite pSprite_TallyScreenDummyCounter = null;
		
		public PhantomSprite pSprite_ReelHighlight = null;
		public PhantomRect pRect_ReelHightlight4;
		public PhantomRect pRect_ReelHightlight5;
		
		public PhantomSprite pSprite_FreeGameParticle = null;

		public PhantomSprite pSprite_FreeGamePlus = null;
		public PhantomRect pRect_FreeGamePlus_End;
		
		/// <summary>
		/// Never drawn; it is updated each frame only so that the sound actions queued on it play
		/// and stop at their scheduled times.
		/// </summary>
		public PhantomSprite pSprite_AnimatedEmblemSoundController = new PhantomSprite();

		/// <summary>
		/// Indexed by retrigger symbol position, so it needs at least as many entries as the bonus
		/// symbols that can land in one spin.
		/// </summary>
		public PhantomSample[] pSamples_FullFreeGamePlusSound = null;
		
		public PhantomSample pSample_TallyScreen = null;
		public PhantomSample pSample_TransInLoop = null;
		public PhantomSample pSample_FreeSpinMusicIntro = null;
		public PhantomSample pSample_EmblemStinger = null;
		public PhantomSample pSample_UWinBell = null;

		/// <summary>
		/// Polled in the retrigger mid-state: WaitToAdd1 adds the spin for the first symbol,
		/// WaitToAdd2 the spin for each later symbol, and StartAnimation delays the second symbol's
		/// animation.
		/// </summary>
		public PhantomSimpleTimer pTimer_WaitToAdd1 = new PhantomSimpleTimer();
		public PhantomSimpleTimer pTimer_WaitToAdd2 = new PhantomSimpleTimer();
		public PhantomSimpleTimer pTimer_StartAnimation = new PhantomSimpleTimer();
		
		
		/// <summary>
		/// Holds the free-spin bonus symbols found on the current spin; its count and positions
		/// drive the retrigger sequence and the spins awarded.
		/// </summary>
		public MTCoreSymbolCounter bonusCounter_Free = null;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="theGameSupport">A handle to the CoreSlot game support.</param>
		public MayanTreasuresFreeSpinsBonus(MTCoreIGameSupport theGameSupport, MTCoreSymbolCounter freeSpinsSymbolCounter) : base(theGameSupport) {
			this.bonusCounter_Free = freeSpinsSymbolCounter;
		}
		
		public PhantomSprite pSprite_TouchToStartIntro = null;
		
		public PhantomSprite pSprite_TouchToStartOutro = null;
		
		public PhantomSprite pSprite_AwardScreenIntro = null;
		
		public PhantomSprite pSprite_AwardScreenOutro = null;
		
		/// <summary>
		/// Initializes the bonus class.
		/// </summary>
		public void Initalize(MayanTreasuresAssetMap assetMap) {
			// Every screen-wide particle sprite is centred on the reel plate and starts at fade 0,
			// so nothing shows until a state hook queues a fade-in.
			CoordLoader coords = assetMap.coordloader_MayanTreasures;
			this.pSprite_TouchToStartIntro = new PhantomSprite();
			this.pSprite_TouchToStartIntro.CreateFromParticleSystem(assetMap.pSystem_TouchToStartIntro);
			this.pSprite_TouchToStartIntro.SetMidPosition(coords.GetMidPoint((int)MayanTreasuresSlotEnums.COORDS_ReelPlate));
			this.pSprite_TouchToStartIntro.SetFadeLevel(0f);
			
			this.pSprite_TouchToStartOutro = new PhantomSprite();
			this.pSprite_TouchToStartOutro.CreateFromParticleSystem(assetMap.pSystem_TouchToStartOutro);
			this.pSprite_TouchToStartOutro.SetMidPosition(coords.GetMidPoint((int)MayanTreasuresSlotEnums.COORDS_ReelPlate));
			this.pSprite_TouchToStartOutro.SetFadeLevel(0f);
			// Used to time the click-to-continue gate, at 0.75 of this length.
			this._DURATION_TouchToStartOutro = assetMap.pSystem_TouchToStartOutro.GetEstimatedDuration();
			
			this.pSprite_AwardScreenIntro = new PhantomSprite();
			this.pSprite_AwardScreenIntro.CreateFromParticleSystem(assetMap.pSystem_AwardScreenIntro);
			this.pSprite_AwardScreenIntro.SetMidPosition(coords.GetMidPoint((int)MayanTreasuresSlotEnums.COORDS_ReelPlate));
			this.pSprite_AwardScreenIntro.SetFadeLevel(0f);
			
			
			this.pSprite_AwardScreenOutro = new PhantomSprite();
			this.pSprite_AwardScreenOutro.CreateFromParticleSystem(assetMap.pSystem_AwardScreenOutro);
			this.pSprite_AwardScreenOutro.SetMidPosition(coords.GetMidPoint((int)MayanTreasuresSlotEnums.COORDS_ReelPlate));
			this.pSprite_AwardScreenIntro.SetFadeLevel(0f);
			this._DURATION_AwardScreenOutro = assetMap.pSystem_AwardScreenOutro.GetEstimatedDuration();
			
			
			this.pRect_TallyScreenFont = coords.GetRect((int)MayanTreasuresSlotEnums.COORDS_TallyFontRect);
			this.pSprite_TallyScreenFont = new PhantomSprite();
			// "0" is only placeholder text; the tally state replaces it with money strings.
			this.pSprite_TallyScreenFont.CreateFromText("0", assetMap.pFont_TallyFont);
			this.pSprite_TallyScreenFont.SetMidPosition(this.pRect_TallyScreenFont.Center());
			this.pSprite_TallyScreenFont.SetDrawWithinWidth(this.pRect_TallyScreenFont.w);
			this.pSprite_TallyScreenFont.SetFadeLevel(0f);
			
			// Has no texture or text and is never drawn; only its action queue and fade level are
			// used, as a timer and as the tally's 0-to-1 progress.
			this.pSprite_TallyScreenDummyCounter = new PhantomSprite();
			
			
			this.pRect_ReelHightlight4 = coords.GetRect((int)MayanTreasuresSlotEnums.COORDS_Reel4);
			this.pRect_ReelHightlight5 = coords.GetRect((int)MayanTreasuresSlotEnums.COORDS_Reel5);
			this.pSprite_ReelHighlight = new PhantomSprite();
			this.pSprite_ReelHighlight.CreateFromParticleSystem(assetMap.pSystem_ReelPaylineAnim);
			// Starts over reel 5; each retrigger step moves it to the reel of the current symbol.
			this.pSprite_ReelHighlight.SetMidPosition(this.pRect_ReelHightlight5.Center());
			this.pSprite_ReelHighlight.SetFadeLevel(0f);
			
			this.pSprite_FreeGameParticle = new PhantomSprite();
			this.pSprite_FreeGameParticle.CreateFromParticleSystem(assetMap.pSystem_FreeGamesBurst);
			this.pSprite_FreeGameParticle.SetFadeLevel(0f);
			
			this.pRect_FreeGamePlus_End = coords.GetRect((int)MayanTreasuresSlotEnums.COORDS_FreeGamesRemainingFontRect);
			this.pSprite_FreeGamePlus = new PhantomSprite();
			this.pSprite_FreeGamePlus.SetPhantomTexture(assetMap.pTexture_Plus1FreeGame);
			// Rests over the free-games meter, which is also where the retrigger move ends.
			this.pSprite_FreeGamePlus.SetMidPosition(this.pRect_FreeGamePlus_End.Center());
			this.pSprite_FreeGamePlus.SetFadeLevel(0f);
			this.pSprite_FreeGamePlus.SetVisible(true);
				
			this.pSprite_RemainingFreeSpinsFont = new PhantomSprite();
			// "5" is placeholder text; the real remaining count is set on the click to start and
			// by ResetSpinBasedVariables.
			this.pSprite_RemainingFreeSpinsFont.CreateFromText("5", assetMap.pFont_FSMeterFont);
			this.pSprite_RemainingFreeSpinsFont.SetMidPosition(coords.GetMidPoint((int)MayanTreasuresSlotEnums.COORDS_FreeGamesRemainingFontRect));
			this.pSprite_RemainingFreeSpinsFont.SetDrawWithinWidth(coords.GetRect((int)MayanTreasuresSlotEnums.COORDS_FreeGamesRemainingFontRect).w);
			this.pSprite_RemainingFreeSpinsFont.SetVisible(true);
			this.pSprite_RemainingFreeSpinsFont.SetFadeLevel(0f);
			
			
			this.pSamples_FullFreeGamePlusSound = assetMap.pSamples_MT_Plus1FG;
			this.pSample_EmblemStinger = assetMap.pSample_TOE_Pyramid_2;
			this.pSample_TallyScreen = (PhantomSample)assetMap.pSample_MT_FG_Outro_03;
			this.pSample_TransInLoop = (PhantomSample)assetMap.pSample_MT_FG_Intro_Loop;
			this.pSample_FreeSpinMusicIntro = (PhantomSample)assetMap.pSample_MT_FG_Intro;
			this.pSample_UWinBell = (PhantomSample)assetMap.pSample_UWinBell;
			
			// Sets the inherited timeToShowTriggered to the length of the bell that
			// UpdateState_TransIn plays at BS_TransIn_Start.
			timeToShowTriggered = pSample_UWinBell.GetSampleLength();
			
		}

		private void QueueReelMovement(PhantomSprite targetSprite, PhantomRect targetRect, float totalDuration, bool topLeft) {
			PhantomPoint[] linePoints = new PhantomPoint[4];
			linePoints[0] = new PhantomPoint(targetRect.x, targetRect.y);
			linePoints[1] = new PhantomPoint(targetRect.x + targetRect.w, targetRect.y);
			linePoints[2] = new PhantomPoint(targetRect.x + targetRect.w, targetRect.y + targetRect.h);
			linePoints[3] = new PhantomPoint(targetRect.x, targetRect.y + targetRect.h);
			for (int i = 0; i < 4; i++) {

			}		
		}

		
		/// <summary>
		/// Renders the additional bonus graphics.
		/// </summary>
		public void DrawOverlays() {
			// The timing-only sprites and timers are updated here but never drawn below.
			this.pSprite_TallyScreenDummyCounter.Update();

			this.pTimer_WaitToAdd1.Update();
			this.pTimer_WaitToAdd2.Update();
			this.pTimer_StartAnimation.Update();

			pSprite_AnimatedEmblemSoundController.Update();
			
			// All queues advance before any drawing, so actions that fall due this frame show in
			// this frame's draw.
			this.pSprite_TouchToStartIntro.Update();
			this.pSprite_TouchToStartOutro.Update();
			this.pSprite_AwardScreenIntro.Update();
			this.pSprite_AwardScreenOutro.Update();
			
			this.pSprite_TallyScreenFont.Update();
			this.pSprite_FreeGameParticle.Update();
			this.pSprite_FreeGamePlus.Update();
			this.pSprite_ReelHighlight.Update();
			this.pSprite_RemainingFreeSpinsFont.Update();
			
			// Draw order is fixed: meter, tally and retrigger sprites come between the
			// touch-to-start intro and the two outro sprites, which are drawn last.
			this.pSprite_TouchToStartIntro.Draw();
			this.pSprite_AwardScreenIntro.Draw();
			this.pSprite_RemainingFreeSpinsFont.Draw();
			this.pSprite_TallyScreenFont.Draw();
			this.pSprite_FreeGameParticle.Draw();
			this.pSprite_FreeGamePlus.Draw();
			this.pSprite_ReelHighlight.Draw();
			this.pSprite_TouchToStartOutro.Draw();
			this.pSprite_AwardScreenOutro.Draw();
			
		}
		


		protected override void UpdateState_TransIn(int BonusState) {
			float time = PhantomUtil.PhantomGetTimeMS();
			
			if (BonusState == (int)BonusState_TransIn.BS_TransIn_End) { 
				CalibrateFreeSpins();
				FadeToFreeSpinReelPlate(250);
			} else if (BonusState == (int)BonusState_TransIn.BS_TransIn_Start) {
				// Clearing each queue before stopping drops any pending actions, and stopping and
				// killing the particles leaves the four screens empty before the intro is shown.
				pSample_UWinBell.Play();
				this.pSprite_TouchToStartIntro.ClearActionsQueue();
				this.pSprite_TouchToStartIntro.QueueStopAnimation(time);
				this.pSprite_TouchToStartIntro.QueueKillParticles(time);
				
				this.pSprite_TouchToStartOutro.ClearActionsQueue();
				this.pSprite_TouchToStartOutro.QueueStopAnimation(time);
				this.pSprite_TouchToStartOutro.QueueKillParticles(time);

				this.pSprite_AwardScreenIntro.ClearActionsQueue();
				this.pSprite_AwardScreenIntro.QueueStopAnimation(time);
				this.pSprite_AwardScreenIntro.QueueKillParticles(time);

				this.pSprite_AwardScreenOutro.ClearActionsQueue();
				this.pSprite_AwardScreenOutro.QueueStopAnimation(time);
				this.pSprite_AwardScreenOutro.QueueKillParticles(time);
				
			} else if (BonusState == (int)BonusState_TransIn.BS_TransInPy1) { 
				gameSupport.GetCelebrationManager().SetShowCelebrations(false);
				// A zero-length fade shows the intro at once; the dummy timer then blocks the
				// click-to-continue input check for _TRANS_IN_DURATION, 750 ms.
				pSprite_TouchToStartIntro.QueueFade(time, 0f, 1f, 0f);
				pSprite_TouchToStartIntro.QueueStartAnimation(time);
				pSample_TransInLoop.Loop();
				pSprite_DummyTimer.QueueDummyAction(time, _TRANS_IN_DURATION);
			}
		}
		
		protected override void UpdateState_ClickToContinue(int BonusState) {

			float gameStartDummyTime = PhantomUtil.PhantomGetTimeMS();
			
			if (BonusState == (int)BonusState_ClickContinue.BS_ClickContinue_End) {

			} else if (BonusState == (int)BonusState_ClickContinue.BS_ClickContinue_Start) {
				// This flag keeps the first MainLoop block idle until the player has clicked.
				gameSupport.SetWaitForUserInput(true);
			} else if (BonusState == (int)BonusState_ClickContinue.BS_ClickContinue_MainLoop) {
				// Runs on frames after the click, once the counter's action queued at click time
				// plus _EMBLEM_WAIT_DURATION has completed. It then swaps in the free-spin reel
				// plate and fades in the meter. It re-arms the counter for 0.75 of the outro
				// length; with the 3500 ms default that is 2625 ms, so this block does not run
				// again on the next frame.
				if (pSprite_TallyScreenDummyCounter.ActionsComplete() && !gameSupport.IsWaitingForUserInput()) {
					CalibrateFreeSpins();
					FadeToFreeSpinReelPlate(250);
					pSprite_RemainingFreeSpinsFont.QueueFade(gameStartDummyTime, 0f, 1f, 250);
					pSprite_TallyScreenDummyCounter.QueueDummyAction(gameStartDummyTime + (this._DURATION_TouchToStartOutro * 0.75f), 1);
				}
				
				// Accepts the click only after the trans-in dummy timer has finished.
				if (gameSupport.IsWaitingForUserInput() 
				&& PhantomUtil.IsMouseButtonUp()
				&& this.pSprite_DummyTimer.ActionsComplete()) {
					gameSupport.SetWaitForUserInput(false);
					// Trace for a click at t: the outro shows at t and fades out from t+2750 over
					// 1000 ms, the intro vanishes at t+2750, and the dummy timer ends at t+3250.
					this.pSprite_TouchToStartOutro.QueueFade(gameStartDummyTime, 0f, 1f, 0f);
					this.pSprite_TouchToStartOutro.QueueStartAnimation(gameStartDummyTime);
					this.pSprite_TouchToStartOutro.QueueFade(gameStartDummyTime + _EMBLEM_WAIT_DURATION, 1f, 0f, 1000f);
					pSprite_AnimatedEmblemSoundController.QueuePlaySound(gameStartDummyTime, 
						pSample_EmblemStinger);
					pSprite_AnimatedEmblemSoundController.QueueStopSound(gameStartDummyTime, 
						pSample_TransInLoop);
					this.pSprite_TouchToStartIntro.QueueFade(gameStartDummyTime + _EMBLEM_WAIT_DURATION, 1f, 0f, 0f);	
					gameSupport.GetCelebrationManager().StartFreeSpinMusic();
					this.pSprite_TallyScreenDummyCounter.QueueDummyAction(gameStartDummyTime + _EMBLEM_WAIT_DURATION, 0);
					this.pSprite_DummyTimer.QueueDummyAction(gameStartDummyTime + _EMBLEM_WAIT_DURATION + _EMBLEM_FADE_DURATION, 1);
					this.pSprite_RemainingFreeSpinsFont.SetText(gameSupport.GetRemainingFreeSpins().ToString("0"));
				}
			}

		}
		
		
		protected override void UpdateState_Retrigger(int BonusState) {
			float time = PhantomUtil.PhantomGetTimeMS();
			
			if (BonusState == (int)BonusState_Retrigger.BS_Retrigger_End) { 
				
				// Sent only with insta-spins (MTCoreSlotGame.UpdateBonus), where no animation added
				// the spins one at a time, so the full retrigger count is added here.
				gameSupport.AdjustNumberOfFreeSpins(this.bonusCounter_Free.GetBonusSymbolCount(), true);
			} else if (BonusState == (int)BonusState_Retrigger.BS_Retrigger_Start) {
				// Resets the timers so that no completion from an earlier retrigger is seen by the
				// mid-state before this schedule starts them.
				this.pSprite_DummyTimer.SetFadeLevel(0);
				this.pTimer_StartAnimation.ResetTimer();
				this.pTimer_WaitToAdd1.ResetTimer();
				this.pTimer_WaitToAdd2.ResetTimer();
				
				// Each symbol takes 3500 ms: 2000 ms of reel highlight, 1000 ms of "+1" flight and
				// 500 ms of burst. For a symbol starting at t, the "+1" fades in at t+1750 and
				// flies from t+2000 to t+3000, when its add timer fires; the next symbol starts at
				// t+3500.
				for (int symbolIndex = 0; symbolIndex < this.bonusCounter_Free.GetBonusSymbolCount(); symbolIndex++) {
					HydraSymbol hs = this.bonusCounter_Free.GetBonusHydraSymbolAt(symbolIndex);
					SlotSymbolPosition ssp = this.bonusCounter_Free.GetBonusHydraSymbolPositionAt(symbolIndex);
	
					PhantomRect target;
					
					// Reel index 3 uses the Reel4 highlight rect; a symbol on any other reel uses
					// the Reel5 rect.
					if (ssp.reel == 3) {
						target = this.pRect_ReelHightlight4;
					} else {
						target = this.pRect_ReelHightlight5;
					}
					// The first symbol animates at once; a later symbol waits for
					// pTimer_StartAnimation, which starts when that symbol's own step begins.
					if (symbolIndex == 0) {
						hs.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
					} else {
						this.pTimer_StartAnimation.StartTimer(time, 1f);
					}
					
					this.pSprite_ReelHighlight.QueueFade(time, 0f, 1f, 0f);
					this.pSprite_ReelHighlight.QueueMove(time, target.Center(), target.Center(), 0f);
					this.pSprite_ReelHighlight.QueueStartAnimation(time);
					this.pSprite_ReelHighlight.QueueFade(time + _DURATION_ReelHighlight - 250, 1f, 0f, 250);
					this.pSprite_ReelHighlight.QueuePlaySound(time, this.pSamples_FullFreeGamePlusSound[symbolIndex]);
					this.pSprite_ReelHighlight.QueueStopAnimation(time + _DURATION_ReelHighlight);
					this.pSprite_FreeGamePlus.QueueMove(time, hs.GetMidPosition(), hs.GetMidPosition(), 0f);
					
					time += _DURATION_ReelHighlight;
					
					this.pSprite_FreeGamePlus.QueueScale(time - 250, 1, 1, 0f);
					this.pSprite_FreeGamePlus.QueueFade(time - 250, 0f, 1f, 250);
					this.pSprite_FreeGamePlus.QueueMove(time, hs.GetMidPosition(), pRect_FreeGamePlus_End.Center(), _PLUS_FREE_GAME_MOVE_DURATION);
					this.pSprite_FreeGamePlus.QueueScale(time, 1f, _PLUS_FREE_GAME_END_SCALE, _PLUS_FREE_GAME_MOVE_DURATION);

					// The burst at the symbol starts 500 ms before the "+1" leaves it, and the
					// burst at the meter starts 250 ms before the "+1" arrives.
					this.pSprite_FreeGameParticle.QueueKillParticles(time - _EMBLEM_FADE_DURATION);
					this.pSprite_FreeGameParticle.QueueFade(time - _EMBLEM_FADE_DURATION, 0f, 1f, 0f);
					this.pSprite_FreeGameParticle.QueueMove(time - _EMBLEM_FADE_DURATION, hs.GetMidPosition(), hs.GetMidPosition(), 0f);
					this.pSprite_FreeGameParticle.QueueStartAnimation(time - _EMBLEM_FADE_DURATION);
					this.pSprite_FreeGameParticle.QueueFade(time + _EMBLEM_FADE_DURATION, 1f, 0f, 250);
					
					time += _PLUS_FREE_GAME_MOVE_DURATION;



					if (symbolIndex == 0) {
						this.pTimer_WaitToAdd1.StartTimer(time, 1);
					} else {
						this.pTimer_WaitToAdd2.StartTimer(time, 1);
					}
					
					this.pSprite_FreeGamePlus.QueueFade(time, 1, 0, 250);
					this.pSprite_FreeGameParticle.QueueKillParticles(time - 250);
					this.pSprite_FreeGameParticle.QueueFade(time - 250, 0f, 1f, 0f);

					this.pSprite_FreeGameParticle.QueueMove(time - 250, pRect_FreeGamePlus_End.Center(), 
					pRect_FreeGamePlus_End.Center(), 0f);
					this.pSprite_FreeGameParticle.QueueStartAnimation(time - 250);
					this.pSprite_FreeGameParticle.QueueFade(time + _EMBLEM_FADE_DURATION, 1f, 0f, 250);
					time += _EMBLEM_FADE_DURATION;
					
					
				}
				// The dummy timer ends after the last symbol's step, at the start time plus 3500
				// ms for each symbol.
				this.pSprite_DummyTimer.QueueDummyAction(time, 1);
			} else if (BonusState == (int)BonusState_Retrigger.BS_Retrig_MidSingleUpdate) {
				// Each time either add timer reports done, one spin is added and the meter text is
				// refreshed, so the count rises as each "+1" lands.
				if (this.pTimer_WaitToAdd1.IsDone() || this.pTimer_WaitToAdd2.IsDone()) {
					gameSupport.AdjustNumberOfFreeSpins(1, true);
					this.pSprite_RemainingFreeSpinsFont.SetText(gameSupport.GetRemainingFreeSpins().ToString());
				}
				if (this.pTimer_StartAnimation.IsDone()) {
					// Only the symbol at index 1 uses the delayed start.
					this.bonusCounter_Free.GetBonusHydraSymbolAt(1).StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
				}
			}
		}
		
		protected override void UpdateState_TallyBonus(int BonusState) {
			float time = PhantomUtil.PhantomGetTimeMS();
			
			// The tally sub-states use BonusState_Retrigger values.
			if (BonusState == (int)BonusState_Retrigger.BS_Retrigger_End) { 
				

			} else if (BonusState == (int)BonusState_Retrigger.BS_Retrigger_Start) {
				// Tally trace from t: the award intro shows at t, the amount appears at t+2000 and
				// counts up until t+8000, when the dummy timer ends.
				this.pSprite_DummyTimer.QueueDummyAction(time,
					_TALLY_BANGUPS_DURATION + _TALLY_BANGUPS_START);
				gameSupport.GetCelebrationManager().StopFreeSpinMusic(250);
				pSample_TallyScreen.SetVolume(1);
				pSample_TallyScreen.Play();
				this.pSprite_AnimatedEmblemSoundController.QueueFadeInSound(time, 250, 
					pSample_TallyScreen, false, 100);


				
				pSprite_AwardScreenIntro.QueueStartAnimation(time);
				pSprite_AwardScreenIntro.QueueFade(time, 0f, 1f, 0f);
				
				this.pSprite_TallyScreenFont.QueueFade(
					time + _TALLY_BANGUPS_START, 0f, 1f, 0f);
				this.pSprite_TallyScreenFont.SetText(HydraUtil.GetMoneyStringFromPennies(0, true, gameSupport.GetBetPerLine() >= 100, true, 1));				
				
				this.pSprite_TallyScreenDummyCounter.SetFadeLevel(0);
				// The counter's fade level rises from 0 to 1 over _TALLY_BANGUPS_DURATION and is
				// read as the fraction of the win to show.
				this.pSprite_TallyScreenDummyCounter.QueueFade(
					time + _TALLY_BANGUPS_START, 0f, 1f, _TALLY_BANGUPS_DURATION);

				gameSupport.GetReelSet((int)ReelSetTypes.REEL_SET_BASE).EndPaylineCycle();
			} else if (BonusState == (int)BonusState_Retrigger.BS_Retrig_MidSingleUpdate) {
			
				// Shows the win scaled by progress, using decimal so that float error does not
				// reach the money value, and truncates to whole pennies. Example: a 12,500 penny
				// total at fade level 0.4 shows 5,000.
				long winAmount = (long)((decimal)(gameSupport.GetFreeSpinWinAmount() + gameSupport.GetFreeSpinOffset()) * (decimal)this.pSprite_TallyScreenDummyCounter.GetFadeLevel());	
				this.pSprite_TallyScreenFont.SetText(HydraUtil.GetMoneyStringFromPennies(winAmount, true, gameSupport.GetBetPerLine() >= 100, true, 1));
			} else if (BonusState == (int)BonusState_Retrigger.BS_Retrig_MidSingleUpdate+1) {
								
				// Sets the exact total, so truncation of the scaled value cannot leave the final
				// figure short.
				long winAmount = gameSupport.GetFreeSpinWinAmount() + gameSupport.GetFreeSpinOffset();
				this.pSprite_TallyScreenFont.SetText(HydraUtil.GetMoneyStringFromPennies(winAmount, true, gameSupport.GetBetPerLine() >= 100, true, 1));
				
				
			}
		}
		
		protected override void UpdateState_TransOut(int BonusState) {
			float time = PhantomUtil.PhantomGetTimeMS();
			
			if (BonusState == (int)BonusState_TransOut.BS_TransOut_End) { 
				FadeBackToBaseReelPlate(0f);
				CalibrateNormalSpins();
			} else if (BonusState == (int)BonusState_TransOut.BS_TransOut_Start) {
				// Trace with the 3500 ms default outro length: the outro shows at t+500 and fades
				// out from t+2500 to t+3500, the intro and tally disappear at t+1375, and the
				// dummy timer ends at t+3500.
				time += _EMBLEM_FADE_DURATION;

				this.pSprite_AwardScreenOutro.QueueStartAnimation(time);
				this.pSprite_AwardScreenOutro.QueueFade(time, 0f, 1f, 0f);
				this.pSprite_AwardScreenOutro.QueueFade(time + this._DURATION_AwardScreenOutro - 1500, 1f, 0f, 1000);
				
				
				this.pSprite_AwardScreenIntro.QueueFade(
					time + (this._DURATION_AwardScreenOutro * 0.25f), 1f, 0f, 0);
				this.pSprite_TallyScreenFont.QueueFade(time  + (this._DURATION_AwardScreenOutro * 0.25f), 1f, 0f, 250);
				this.pSprite_DummyTimer.QueueDummyAction(time, this._DURATION_AwardScreenOutro - _EMBLEM_FADE_DURATION);
				this.pSprite_RemainingFreeSpinsFont.QueueFade(time, 1f, 0f, 250);
				
				
				// Clearing drops any action left from the tally; the new 1000 ms action gates the
				// BS_TransOutPy2 branch.
				this.pSprite_TallyScreenDummyCounter.ClearActionsQueue();
				this.pSprite_TallyScreenDummyCounter.QueueDummyAction(time, 1000);
				gameSupport.GetCelebrationManager().SetShowCelebrations(true);
			} else if (BonusState == (int)BonusState_TransOut.BS_TransOutPy2 && this.pSprite_TallyScreenDummyCounter.ActionsComplete()) {
				// Re-arming the counter for the full outro length keeps this branch from running
				// again on the following frames.
				this.pSprite_TallyScreenDummyCounter.QueueDummyAction(time,
					this._DURATION_AwardScreenOutro);
				FadeBackToBaseReelPlate(250f);
				CalibrateNormalSpins();
			}
		}
		
		/// <summary>
		/// Refreshes the remaining-spins meter, but only while free spins are running.
		/// </summary>
		public void ResetSpinBasedVariables() {
			if (gameSupport.IsDoingFreeSpins()) {	
				this.pSprite_RemainingFreeSpinsFont.SetText(gameSupport.GetRemainingFreeSpins().ToString("0"));
			}
		}
	}
}
