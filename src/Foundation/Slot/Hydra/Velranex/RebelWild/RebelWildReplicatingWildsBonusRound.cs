/*
 * Plays the second and third stages of the replicating-wilds feature, then reports completion.
 * Init stores the reel set and the wild flags and runs stage two at once. Stage two clears the
 * pre-cog, plays the second car animation with particle bursts and a sound, clears the game's
 * first-car list, schedules the pre-cog 3650 ms ahead and starts a 4400 ms timer for stage three.
 * Stage three clears the game's shifter lists, sets every flagged cell to symbol type 0 and
 * removes the car. After a further 2200 ms, ActionsComplete clears the first-car list again and
 * sets the flag that IsFinished reports.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild
{
	public class RebelWildReplicatingWildsBonusRound
	{
		protected RebelWildSlotGame pSlot_Game;
		protected RebelWildAssetMap pAssetMap_RebelWild;
		
		protected PhantomSprite pSprite_CarTwo;
		protected PhantomSprite pSprite_CarThree;
		protected PhantomSprite pSprite_Sounds;

		protected List<PhantomSprite> pList_CarTwo;
		
		protected HydraReelSet pSet;

		protected bool bActionsComplete;
		/// <summary>
		/// Holds the caller's array itself, not a copy. Its first and second indices are passed as
		/// they are to SetSymbolType, and only cells that are true are changed.
		/// </summary>
		protected bool[][] bArray_Wilds;

		protected int iTimerID_ReplicatingWildsStageThree = -1;
		protected int iTimerID_ActionsComplete = -1;
		
		protected float fAnimationTime;

		public RebelWildReplicatingWildsBonusRound( RebelWildSlotGame slotGame, RebelWildAssetMap pAssetMap )
		{
			pAssetMap_RebelWild = pAssetMap;
			pSlot_Game = slotGame;
			
			pList_CarTwo = new List<PhantomSprite>();
			
			pSprite_Sounds = new PhantomSprite();
			
			iTimerID_ReplicatingWildsStageThree = HydraTime.InitializeTimer(iTimerID_ReplicatingWildsStageThree, ReplicatingWildsStageThree);
			iTimerID_ActionsComplete = HydraTime.InitializeTimer(iTimerID_ActionsComplete, ActionsComplete);
		}
		
		public void Init( HydraReelSet ReelSet, bool[][] bArray )
		{
			pSet = ReelSet;
			
			bActionsComplete = false;
			
			bArray_Wilds = bArray;
			
			ReplicatingWildsStageTwo();
		}

		public void ReplicatingWildsStageTwo()
		{
			float fCurrentTime = HydraTime.Time;
			// The side particles start fading at 3500 ms and take 500 ms to reach 0.
			float fDuration = 3500f;
			pSlot_Game.ClearPreCog();
			pSprite_CarTwo = PhantomSpriteFactory.CreateAnimatingAECompSprite( (AnimatingAEComposition)pAssetMap_RebelWild.pAEComp_OverSizedSymbolOne_OverSizedSymbolTwo_AECompData.Clone(), new PhantomPoint(), 1.0f );
			pSprite_CarTwo.SetMidPosition(0.5f, 0.5f);
			
			// Queued actions and live particles from any earlier run are dropped, and the fade is
			// reset to full, because the previous run left them faded out.
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleLeft.ClearActionsQueue();
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleRight.ClearActionsQueue();
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleLeft.QueueKillParticles(fCurrentTime);
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleRight.QueueKillParticles(fCurrentTime);
			
			
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleLeft.SetFadeLevel(1);
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleRight.SetFadeLevel(1);
			pSprite_CarTwo.QueueStartAnimation( fCurrentTime );
			
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleLeft.QueueStartAnimation(fCurrentTime);
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleRight.QueueStartAnimation(fCurrentTime);
			
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleRight.QueueFade(fCurrentTime + fDuration, 0, 500);
			pAssetMap_RebelWild.pSprite_MiddleReelWildParticleLeft.QueueFade(fCurrentTime + fDuration, 0, 500);
			
			pSprite_Sounds.QueuePlaySound( fCurrentTime, pAssetMap_RebelWild.pSample_RW_BG_WildCar2);
			
			pList_CarTwo.Add(pSprite_CarTwo);
			
			pSlot_Game.pList_CarOne.Clear();

			// The pre-cog launches at 3650 ms, just after the particles begin their fade.
			fCurrentTime += 3650;
			
			pSlot_Game.LaunchPreCog(fCurrentTime);
			
			// Timeline from stage two: car and particles at 0, particle fade from 3500 to 4000,
			// pre-cog at 3650, wild placement at 4400, finished at 6600.
			HydraTime.StartTimer(4400, false, iTimerID_ReplicatingWildsStageThree, ReplicatingWildsStageThree );	
		}
		
		public void ReplicatingWildsStageThree()
		{
			//at this point the shifters are irrelevant
			pSlot_Game.pList_Shifters.Clear();
			pSlot_Game.pList_ReverseShifters.Clear();
			
			for(int i = 0; i < bArray_Wilds.Length; i++)
			{
				for( int j = 0; j < bArray_Wilds[i].Length; j++)
				{
					Debug.Log(bArray_Wilds[i][j]);
					if(bArray_Wilds[i][j])
					{
						// Symbol type 0 is written into each flagged cell; cells that are false
						// keep their current symbol.
						pSet.SetSymbolType(i,j,0);
					}
				}
			}
			
			pList_CarTwo.Clear();
			// Removes the car sprite, then waits 2200 ms before the round is marked finished.
			HydraTime.StartTimer(2200, false, iTimerID_ActionsComplete, ActionsComplete);
		}
		
		public void Update()
		{
			pSprite_Sounds.Update();
			foreach(PhantomSprite pSprite in pList_CarTwo)
				pSprite.Update();
		}
		
		public void Draw()
		{
			foreach(PhantomSprite pSprite in pList_CarTwo)
				pSprite.Draw();
		}
		
		public void ActionsComplete()
		{
			// The cleanup runs before the flag is set, so IsFinished turns true only after the
			// game's first-car list is empty.
			ClearAll();
			bActionsComplete = true;
		}

		public bool IsFinished()
		{
			return bActionsComplete;
		}
		
		public void ClearAll()
		{
			pSlot_Game.pList_CarOne.Clear();
		}
	}
}
