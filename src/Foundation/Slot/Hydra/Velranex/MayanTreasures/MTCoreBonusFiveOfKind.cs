/*
 * Celebration overlay with bonus type 98, shown when a spin pays five or more of a non-scatter
 * symbol on one payline. The trigger predicate reads dummy paylines from the active reel set. When
 * the queued round reports state 0, the sprite fades in, an optional vertical clip reveal opens
 * it, and the main sound starts. Draw must be called every frame: it advances the timers and ends
 * the show in one of two ways. The show ends once the win count-up has settled and the sprite's
 * queued actions are done, or once the internal timer runs out; sprite and sound then fade out.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MTCoreBonusFiveOfKind : MTCoreBonusSingle
	{
		// Floats
		private const float _FLOAT0				= 0.0f;
		private const float _FLOAT1				= 1.0f;

		
		/// <summary>
		/// These durations are in milliseconds, matching the PhantomGetTimeMS timestamps they are
		/// queued against.
		/// </summary>
		protected float totalShowDuration = 3000.0f;
		protected float fadeInDuration = 750.0f;
		protected float fadeOutDuration = 500.0f;
		/// <summary>
		/// Zero by default, which leaves the clip reveal off; SetScalingClipRect sets it together
		/// with the rect.
		/// </summary>
		protected float verticleClipRectScaleDuration;
		protected PhantomRect verticelClipRect;
		protected bool bShowDuringFreeSpins;
	
		public PhantomSprite mainSprite;
		
		protected PhantomSprite verticleClipRectTimer = new PhantomSprite();
		protected PhantomSprite pSprite_InternalDummyTimer = new PhantomSprite();		
		
		protected PhantomSample mainSound;
		protected float waitDuration;
		protected bool isShowing;	
		protected HydraSlotCelebrations celebrationManager;
		
		//--------------------------------------------------------------------------------------------------------------
		public MTCoreBonusFiveOfKind(MTCoreIGameSupport theGameSupport) : base(theGameSupport, 98, true)
		{
			this.mainSprite = new PhantomSprite();
			// Starts fully transparent, so nothing shows until BeginMainSpriteAction fades it in.
			this.mainSprite.SetFadeLevel(_FLOAT0);
			this.celebrationManager = this.gameSupport.GetCelebrationManager();
		}

		//--------------------------------------------------------------------------------------------------------------
		public virtual void Draw()
		{
			if (this.ShouldWeStopShowing() == true)
			{
				// StopShowing does nothing when not showing, so calling this every frame triggers
				// only one fade out per show.
				this.StopShowing();
			}
			
			this.verticleClipRectTimer.Update();
			this.pSprite_InternalDummyTimer.Update();
			
			this.mainSprite.Update();

			// Once the reveal timer has no pending actions, the sprite draws unclipped.
			if (verticleClipRectTimer.ActionsComplete())
			{
				this.mainSprite.Draw();
			}
			else
			{
				PhantomPoint pCenter = this.verticelClipRect.Center();
				// The timer's fade level runs from 0 to 1 and scales the clip height around the
				// rect's centre, revealing the sprite from its middle outward. For example, a rect
				// 200 units tall at level 0.25 shows a 50-unit band.
				float textureHeight = verticelClipRect.h * this.verticleClipRectTimer.GetFadeLevel();
					
				PhantomRect clipTimerRect = this.verticelClipRect.CreateRectFromCenterCoord(pCenter.x, pCenter.y, this.verticelClipRect.w, textureHeight);
				// The clip must be unset after drawing, or it would constrain whatever draws next.
				DrawUtils.SetClipRect(clipTimerRect);	
				this.mainSprite.Draw();
				DrawUtils.UnSetClipRect();
			}
		}
		
		//--------------------------------------------------------------------------------------------------------------
		public bool IsCurrentlyShowing()
		{
			return this.isShowing;
		}

		//--------------------------------------------------------------------------------------------------------------
		protected virtual bool ShouldWeStopShowing()
		{
			// The show ends when the win counter has stopped adjusting and the main sprite's queue
			// is done. It also ends unconditionally when the internal timer expires, which caps
			// the display even while the win is still counting.
			return this.isShowing && ((this.celebrationManager.IsWinAmountAdjusting() == false && this.mainSprite.ActionsComplete()) || this.pSprite_InternalDummyTimer.ActionsComplete());
		}

		public void SetScalingClipRect(float duration, PhantomRect textureRect)
		{
			this.verticleClipRectScaleDuration = duration;		
			this.verticelClipRect = textureRect.Clone();
		}

		//--------------------------------------------------------------------------------------------------------------
		public void StopShowing()
		{
			// This guard makes repeated calls harmless: the fade out is queued only once per show.
			if (this.isShowing)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				this.StopMainSpriteAction(fTime);
				// The sound fades only if it is still playing; a finished sample is left alone.
				if (this.mainSound != null && this.mainSound.IsPlaying())
				{
					this.mainSprite.QueueFadeOutSound(fTime, this.fadeOutDuration, this.mainSound, false);				
				}

				this.isShowing = false;
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		protected virtual void StopMainSpriteAction(float fTime)
		{ 
			this.mainSprite.QueueFade(fTime, _FLOAT1, _FLOAT0, this.fadeOutDuration);			
		}

		//--------------------------------------------------------------------------------------------------------------
		protected virtual void BeginMainSpriteAction(float fTime)
		{
			this.mainSprite.QueueFade(fTime, _FLOAT0, _FLOAT1, this.fadeInDuration);
			this.mainSprite.QueueDummyAction(fTime, this.waitDuration + this.fadeInDuration);
			// With the defaults, the internal timer runs 3000 - 500 = 2500 ms, so the 500 ms fade
			// out ends at about the 3000 ms total show time.
			this.pSprite_InternalDummyTimer.QueueDummyAction(fTime, this.totalShowDuration - this.fadeOutDuration);
			
			if (this.verticleClipRectScaleDuration > 0.0f)
			{
				// The timer is reset to 0 first, so the reveal starts closed even if a previous
				// show left it open.
				this.verticleClipRectTimer.SetFadeLevel(0.0f);
				verticleClipRectTimer.QueueFade(fTime, 0.0f, 1.0f, this.verticleClipRectScaleDuration);
			}
			
			// Only sprites with an animating tile map get an animation start.
			if (this.mainSprite.GetAnimatingTileMap() != null)
			{
				this.mainSprite.QueueStartAnimation(fTime);	
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		protected override void SetupAdditionalBonusInfo(BonusInformation singleBonusInfo)
		{
			// The round's triggered time equals the wait duration, which stays 0 until
			// SetWaitDuration is called.
			singleBonusInfo.fTimeToShowTriggered = this.waitDuration;
		}

		//--------------------------------------------------------------------------------------------------------------
		public void SetShowDuringFreeSpins(bool showDuringFreeSpins)
		{
			this.bShowDuringFreeSpins = showDuringFreeSpins;
		}

		//--------------------------------------------------------------------------------------------------------------
		public void SetMainSound(PhantomSample theMainSound)
		{
			this.mainSound = theMainSound;
		}

		//--------------------------------------------------------------------------------------------------------------
		public void SetTotalShowDuration(float theTotalShowDuration)
		{
			this.totalShowDuration = theTotalShowDuration;
		}
		
		//--------------------------------------------------------------------------------------------------------------
		public void SetFadeInDuration(float theFadeInDuration)
		{
			this.fadeInDuration = theFadeInDuration;
		}
		
		//--------------------------------------------------------------------------------------------------------------
		public void SetFadeOutDuration(float theFadeOutDuration)
		{
			this.fadeOutDuration = theFadeOutDuration;
		}	
		
		//--------------------------------------------------------------------------------------------------------------
		public void SetWaitDuration(float theWaitDuration)
		{
			this.waitDuration = theWaitDuration;
		}	

		//--------------------------------------------------------------------------------------------------------------
		protected sealed override void UpdateBonusState_Internal(int BonusState)
		{
			// Only state 0 starts the show; other states are ignored, and Draw drives the stop.
			if (BonusState == 0)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				this.BeginMainSpriteAction(fTime);
				if (this.mainSound != null)
				{					
				    this.mainSprite.QueuePlaySound(fTime, this.mainSound);
				}
			 	this.isShowing = true;
			}
		}

		//--------------------------------------------------------------------------------------------------------------
		protected override bool DefaultTriggerConditions()
		{			
			// During free spins the overlay is suppressed unless SetShowDuringFreeSpins(true) was
			// called.
			if (this.bShowDuringFreeSpins == false && this.gameSupport.IsDoingFreeSpins()) {
				return false;
			}
			
			// Check the appropriate reel set
			PhantomArrayList<WinningLineInfo> paylines = this.gameSupport.GetDummyPaylines(this.gameSupport.GetAppropriateReelSet());
			
			int i;
			// Go through each payline and check for at least 5 symbols.			
			for (i=0; i < paylines.Size(); i++)
			{
				// A count above 4 means five or more matching symbols. Scatter wins are skipped
				// and the scan continues, so a scatter line never hides a later qualifying line.
				if (paylines.At(i).winningSymbolCount > 4)
				{
					if (paylines.At(i).GetWinningHydraSymbol().IsScatterSymbol()) {
						continue;
					}
					
					return true;
				}
			}

			// The result is false when there are no paylines, or only scatter lines or lines
			// shorter than five.
			return false;
		}
	};
}
