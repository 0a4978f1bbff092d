/*
 * Plays one pre-pay modifier celebration chosen by an integer: 1 is big win, 2 is huge win, 3 is
 * retrigger, and any other value adds nothing. The constructor registers two timers. Init stores
 * the modifier and a start delay, resets the finished flag and dispatches through AddModifier.
 * Each modifier queues its animation and sound, then starts a timer that later sets the flag
 * IsFinished reports. The caller drives Update and Draw each frame and polls IsFinished. For a
 * retrigger, the game's shifters are also reversed shortly before the flag is set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild
{
	public class RebelWildPrePayModifierBonus
	{
		private RebelWildAssetMap pAssetMap_RebelWild;
		private RebelWildSlotGame pSlot_Game;
		
		private PhantomSprite pSprite_Sounds;
		private PhantomSprite pSprite_BigWin;
		private PhantomSprite pSprite_HugeWin;
		private PhantomSprite pSprite_ReTrigger;

		private List<PhantomSprite> pList_Modifier;
		private List<PhantomSprite> pList_TallyCountUp;

		private bool bFinished;
		private bool bInstaSpinsEnabled;

		/// <summary>
		/// Stays -1 until Init stores the chosen modifier.
		/// </summary>
		private int iModifier = -1;

		/// <summary>
		/// Delay in milliseconds added to HydraTime.Time before the big- and huge-win animations
		/// and sounds start.
		/// </summary>
		private float iPossibleTimer;

		private int iTimerID_ActionsComplete = -1;
		private int iTimerID_ReverseShifters = -1;

		public RebelWildPrePayModifierBonus(RebelWildCelebrations pCeleb, RebelWildAssetMap assetMap, RebelWildSlotGame pGame, bool bInstaSpinning)
		{
			pAssetMap_RebelWild = assetMap;
			
			pList_Modifier = new List<PhantomSprite>();
			pList_TallyCountUp = new List<PhantomSprite>();
			
			pSprite_Sounds = new PhantomSprite();
			
			iTimerID_ActionsComplete = HydraTime.InitializeTimer(iTimerID_ActionsComplete, ActionsComplete);

            iTimerID_ReverseShifters = HydraTime.InitializeTimer(iTimerID_ReverseShifters, ReverseShifters);
            
            pSlot_Game = pGame;
            bInstaSpinsEnabled = bInstaSpinning;
		}

		public void Init(int iMod, float iPosTimer)
		{
			iModifier = iMod;

			iPossibleTimer = iPosTimer;
			
			// Fresh placeholder sprites on each Init; only the chosen modifier's sprite is then
			// replaced by a factory-built one.
			pSprite_BigWin = new PhantomSprite();
			pSprite_HugeWin = new PhantomSprite();
			pSprite_ReTrigger = new PhantomSprite();
			
			pList_Modifier.Clear();
			
			bFinished = false;
			
			AddModifier();
		}

		public void AddModifier()
		{
			switch(iModifier)
			{
			// With -1 or any value outside 1 to 3, no modifier timer starts, so IsFinished stays
			// false for this run.
			case -1:
				Debug.Log("Well you fucked that up");
				break;
			case 1:
				BigWin();
				break;
			case 2:
				HugeWin();
				break;
			case 3:
				ReTrigger();
				break;
			default:
				break;
			}
		}

		public void BigWin()
		{
			pSprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_RebelWild.pAEComp_WinCelebrate_BigWin_AECompData,	new PhantomPoint(0.5f, 0.5f), 1.0f );
			// For example, with iPossibleTimer 500 the animation and sound begin 500 ms from now,
			// while the completion timer still counts its 3000 ms from now, or 0 ms when
			// insta-spins are enabled.
			pSprite_BigWin.QueueStartAnimation(HydraTime.Time + iPossibleTimer);
			
			pList_Modifier.Add(pSprite_BigWin);
			
			pSprite_Sounds.QueuePlaySound(HydraTime.Time + iPossibleTimer, pAssetMap_RebelWild.pSample_RW_BG_HugeWin);
			
			HydraTime.StartTimer( bInstaSpinsEnabled ? 0 : 3000, false, iTimerID_ActionsComplete, ActionsComplete);
		}
		
		public void HugeWin()
		{
			pSprite_HugeWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_RebelWild.pAEComp_WinCelebrate_HugeWin_AECompData, new PhantomPoint(0.5f, 0.5f), 1.0f );
			pSprite_HugeWin.QueueStartAnimation(HydraTime.Time + iPossibleTimer);
			
			// The huge win adds two particle effects on the same delayed start as its animation.
			pAssetMap_RebelWild.pSprite_HugeWinParticleOne.QueueStartAnimation( HydraTime.Time + iPossibleTimer );
			pAssetMap_RebelWild.pSprite_HugeWinParticleTwo.QueueStartAnimation( HydraTime.Time + iPossibleTimer );
			
			pList_Modifier.Add(pSprite_HugeWin);
			
			pSprite_Sounds.QueuePlaySound(HydraTime.Time + iPossibleTimer, pAssetMap_RebelWild.pSample_RW_BG_HugeWin);
			
			HydraTime.StartTimer(bInstaSpinsEnabled ? 0 : 3000, false, iTimerID_ActionsComplete, ActionsComplete);
		}

		public void ReTrigger()
		{
			pSprite_ReTrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_RebelWild.pAEComp_MoreFreeGames_MoreFreeGames_AECompData, new PhantomPoint( 0.5f, 0.5f ), 1.0f );
			// Unlike the win modifiers, the retrigger starts immediately and ignores
			// iPossibleTimer.
			pSprite_ReTrigger.StartAnimation();
			
			pSprite_Sounds.QueuePlaySound( PhantomUtil.PhantomGetTimeMS(), pAssetMap_RebelWild.pSample_RW_FG_ReTrigger );
			
			pList_Modifier.Add(pSprite_ReTrigger);
			
			// No callbacks are passed here, so the ones registered in the constructor fire.
			// Normally the shifters reverse at 3000 ms and the round finishes at 3250 ms; with
			// insta-spins both timers are 0.
			HydraTime.StartTimer(bInstaSpinsEnabled ? 0 : 3000, false, iTimerID_ReverseShifters);
			HydraTime.StartTimer(bInstaSpinsEnabled ? 0 : 3250, false, iTimerID_ActionsComplete);
		}
		
		public void Update()
		{
			pSprite_Sounds.Update();
			foreach(PhantomSprite pSprite in pList_Modifier)
				pSprite.Update();
		}
		
		public void Draw()
		{
			foreach(PhantomSprite pSprite in pList_Modifier)
				pSprite.Draw();
			
			// The tally list is drawn but is not updated in Update.
			foreach(PhantomSprite pSprite in pList_TallyCountUp)
				pSprite.Draw();
		}
		
		public void ActionsComplete()
		{
			bFinished = true;
		}

		public bool IsFinished()
		{
			return bFinished;
		}

		private void ReverseShifters()
		{
			pSlot_Game.ReverseShifters();
		}
	}
}
