/*
 * Runs the free-spins entry sequence: an intro animation with sounds, an idle loop that waits for
 * the red button, and then an outro. Init resets the flags and lists, registers two timers and
 * starts the intro. The intro arms a 3000 ms timer into the idle state, and RedButtonPressed arms
 * a 2800 ms timer into the outro. The caller polls IsIdle and OutroPlayed, calls Update and Draw
 * each frame, and calls FreeSpinsCleanUp at the end. FreeSpinsIntroOutro and FreeSpinsCleanUp use
 * pSprite_Idle, so FreeSpinsIntroIdle must have run before either.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild
{
	public class RebelWildFreeSpinsRound
	{
		protected RebelWildSlotGame pSlot_Game;
		protected RebelWildAssetMap pAssetMap_RebelWild;
		
		protected HydraReelSet pSet;
		
		protected PhantomSprite pSprite_Intro;
		protected PhantomSprite pSprite_Idle;
		protected PhantomSprite pSprite_Outro;
		private PhantomSprite pSprite_Sounds;

		/// <summary>
		/// Each list holds the sprites of one phase; Update and Draw walk all three lists, so a
		/// sprite is shown only while it sits in one of them.
		/// </summary>
		private List<PhantomSprite> pList_Intro;
		private List<PhantomSprite> pList_Idle;
		private List<PhantomSprite> pList_Outro;

		/// <summary>
		/// Both IDs stay -1 until the first Init. Each Init passes the stored ID back to
		/// InitializeTimer and keeps the ID it returns.
		/// </summary>
		private int iTimerID_IntroOutro = -1;
		private int iTimerID_StartIdleState = -1;
		
		private bool bOutroPlayed;
		private bool bIsIdle;
		public RebelWildFreeSpinsRound( RebelWildSlotGame slotGame, RebelWildAssetMap pAssetMap  )
		{
			pSlot_Game = slotGame;
			pAssetMap_RebelWild = pAssetMap;
			pList_Intro = new List<PhantomSprite>();
			pList_Outro = new List<PhantomSprite>();
			pList_Idle = new List<PhantomSprite>();
			
			pSprite_Sounds = new PhantomSprite();
		}
		
		public void Init( HydraReelSet reelSet )
		{
			pSet = reelSet;
			bOutroPlayed = false;
			bIsIdle = false;

			// The lists are emptied so that a second Init does not keep drawing sprites from the
			// previous round.
			pList_Intro.Clear();
			pList_Outro.Clear();
			pList_Idle.Clear();
			iTimerID_IntroOutro = HydraTime.InitializeTimer(iTimerID_IntroOutro, FreeSpinsIntroOutro);
			iTimerID_StartIdleState = HydraTime.InitializeTimer(iTimerID_StartIdleState, FreeSpinsIntroIdle);
			FreeSpinsIntro();
		}
		
		public void FreeSpinsIntro()
		{	
			pSprite_Sounds.QueuePlaySound(HydraTime.Time, pAssetMap_RebelWild.pSample_Set3_AlarmBell);
			// The intro is built from a Clone of the asset-map composition, while the idle and
			// outro sprites use the asset-map compositions directly.
			pSprite_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_RebelWild.pAEComp_CongratsFreeGames_CongratsFreeGames_AECompData.Clone() as AnimatingAEComposition, new PhantomPoint(), 1.0f );
			pSprite_Intro.SetMidPosition(0.5f, 0.5f);	
			// The intro animation, its transition sound and the sparkle and dust effects are all
			// queued 50 ms ahead of now, so they start together.
			pSprite_Intro.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() + 50);

			pSprite_Sounds.QueuePlaySound( PhantomUtil.PhantomGetTimeMS()+50, pAssetMap_RebelWild.pSample_RW_FG_TransToWait );
			
			pAssetMap_RebelWild.pSprite_IntroSparkle.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() + 50);
			pAssetMap_RebelWild.pSprite_DustOne.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() + 50);
			pAssetMap_RebelWild.pSprite_DustTwo.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() + 50);
			pList_Intro.Add(pSprite_Intro);

			// The reel plate fades over 1000 ms, well before the 3000 ms timer moves the round
			// into the idle state.
			pSlot_Game.FadeToFreeSpinReelPlate(1000);
			HydraTime.StartTimer(3000,false,iTimerID_StartIdleState);
		}
		
		public void FreeSpinsIntroIdle()
		{
			// The intro is faded out at once so that the idle composition replaces it.
			pSprite_Intro.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 0f, 0f);
			pSprite_Idle = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_RebelWild.pAEComp_CongratsFreeGames_CongratsFreeGamesIdle_AECompData, new PhantomPoint(), 0.0f );
			pSprite_Idle.SetMidPosition(0.5f, 0.5f);	
			pSprite_Idle.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS());
			pSprite_Idle.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0f);

			pAssetMap_RebelWild.pSprite_IdleSparkle.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			// The wait loop is queued with the loop flag set, so it keeps playing until
			// RedButtonPressed stops it.
			pSprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(),pAssetMap_RebelWild.pSample_RW_FG_WaitLoop,true);
			
			pList_Idle.Add(pSprite_Idle);
			// The flag is set last, so IsIdle turns true only once the idle sprite and loop are
			// queued.
			bIsIdle = true;
			
		}
		
		public void RedButtonPressed()
		{
			// IsIdle reports false from this point on, through the outro.
			bIsIdle = false;
			
			pSprite_Sounds.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), pAssetMap_RebelWild.pSample_RW_FG_WaitLoop);
			pSprite_Intro.SetFadeLevel(0f);
			pAssetMap_RebelWild.pSprite_ShifterCelebration.StartAnimation();
			pAssetMap_RebelWild.pSprite_ButtonHit.SetFadeLevel(1);
			pSprite_Sounds.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(),500, pAssetMap_RebelWild.pSample_RW_FG_WaitLoop);
			pSprite_Sounds.QueuePlaySound( PhantomUtil.PhantomGetTimeMS(), pAssetMap_RebelWild.pSample_RW_FG_TouchToStart);
			
			pAssetMap_RebelWild.pSprite_ButtonHit.StartAnimation();
			// The outro starts 2800 ms after the press, which leaves time for the button-hit and
			// shifter animations.
			HydraTime.StartTimer(2800, false, iTimerID_IntroOutro, FreeSpinsIntroOutro);	
		}
		
		public void FreeSpinsIntroOutro()
		{
			pSprite_Outro = new PhantomSprite();
			pSprite_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite(	pAssetMap_RebelWild.pAEComp_CongratsFreeGames_CongratsFreeGamesOutro_AECompData, new PhantomPoint(), 1.0f );
			pSprite_Outro.SetMidPosition(0.5f, 0.5f);	
			pSprite_Outro.StartAnimation();
			
			pAssetMap_RebelWild.pSprite_SmokeTrailOne.StartAnimation();
			pAssetMap_RebelWild.pSprite_SmokeTrailTwo.StartAnimation();
			
			// Both earlier phases are hidden, leaving only the outro visible; bOutroPlayed then
			// tells the caller the sequence has reached its end.
			pSprite_Idle.SetFadeLevel(0f);
			pSprite_Intro.SetFadeLevel(0f);
			
			pList_Outro.Add( pSprite_Outro );
			bOutroPlayed = true;
			
		}
		
		public void FreeSpinsCleanUp()
		{
			// Stops the idle animation, hides the button hit and empties all three lists, so
			// Update and Draw no longer touch this round's sprites.
			pSprite_Idle.StopAnimation();
			pAssetMap_RebelWild.pSprite_ButtonHit.SetFadeLevel(0);
			
			pList_Idle.Clear();
			pList_Intro.Clear();
			pList_Outro.Clear();
		}
		
		public bool IsIdle()
		{
			return bIsIdle;
		}
		
		public bool OutroPlayed()
		{
			return bOutroPlayed;
		}
		
		public void Update()
		{
			pSprite_Sounds.Update();
			
			foreach(PhantomSprite pSpr in pList_Outro)
				pSpr.Update();
			
			foreach(PhantomSprite pSpr in pList_Intro)
				pSpr.Update();
			
			foreach(PhantomSprite pSpr in pList_Idle)
				pSpr.Update();	
		}
		
		public void Draw()
		{
			// The intro list is drawn last, so it sits on top of the idle and outro sprites.
			foreach(PhantomSprite pSpr in  pList_Outro)
				pSpr.Draw();
			
			foreach(PhantomSprite pSpr in pList_Idle)
				pSpr.Draw();
			
			foreach(PhantomSprite pSpr in pList_Intro)
				pSpr.Draw();	
		}
	}
}
