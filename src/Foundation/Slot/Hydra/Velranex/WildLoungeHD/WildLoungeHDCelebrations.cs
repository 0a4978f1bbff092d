using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLoungeHD
{
	public class WildLoungeHDCelebrations : HydraSlotCelebrations
	{
		protected PhantomSprite pSprite_BigWin_Graphic;

		public WildLoungeHDCelebrations(bool showingCash)
			: base(showingCash)
		{
		}

		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();

			if (iCurrentCelebrationLevel >= (int)HDCelebrations.BigAward)
			{
				StartBigWinAnimation();
			}
		}

		public override void StopCelebrations()
		{
#if (UNITY_IPHONE && !UNITY_EDITOR)
            Phantom._Phantom.PushGame();
#endif
			
            base.StopCelebrations();

			if (iCurrentCelebrationLevel >= (int)HDCelebrations.BigAward)
			{
				StopBigWinAnimation();
			}

#if (UNITY_IPHONE && !UNITY_EDITOR)
            Phantom._Phantom.PopGame();
#endif
        }

		protected virtual void StartBigWinAnimation()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_BigWin_Graphic != null)
			{
				pSprite_BigWin_Graphic.QueueFade(fTime, 0, 1.0f, 0);
				pSprite_BigWin_Graphic.QueueStartAnimation(fTime);
			}
		}
		
		protected virtual void StopBigWinAnimation()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_BigWin_Graphic != null)
			{
				pSprite_BigWin_Graphic.QueueFade(fTime, 1.0f, 0, 0);
			}
		}

		public virtual void AddBigWinGraphic(AnimatingTileMap pTilemap)
		{
			pSprite_BigWin_Graphic = new PhantomSprite();
			pSprite_BigWin_Graphic.CreateFromAnimatingTileMap(pTilemap);
			pSprite_BigWin_Graphic.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
			pSprite_BigWin_Graphic.SetFadeLevel(0.0f);
		}
		
		protected override void HandleMainAreaParticles()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
			{
				pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
				if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null)
				{
					pSprite_ParticleLoopController[iCurrentCelebrationLevel].QueueDummyAction(fTime, fParticleSystemDelayDuration[iCurrentCelebrationLevel]);
					if (pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
					{
						if(!m_bDoingFreeSpins)
						{
							pSample_ParticleLoopSamples[iCurrentCelebrationLevel].Play();
						}
					}
				}
				bIsParticleSystemAnimating[iCurrentCelebrationLevel] = true;
			}

			if (pWinTypeExclamation_Sprite[iCurrentCelebrationLevel] != null)
			{
				pWinTypeExclamation_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
			}
		}
		
		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();

			if (pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
			{
				pSample_ParticleLoopSamples[iCurrentCelebrationLevel].SetFadeOut(250);
			}
		}
		
		public override void DrawMainAreaCelebrations()
		{
			if (pSprite_BigWin_Graphic != null)
			{
				pSprite_BigWin_Graphic.Update();
				pSprite_BigWin_Graphic.Draw();
			}

			base.DrawMainAreaCelebrations();
		}
	}
}
