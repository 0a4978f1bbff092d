namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil
{
	/// <summary>
	/// Handles the special celebration of HandOfTheDevilD by overriding the required function in the base celebrations class
	/// </summary>
	public class HandOfTheDevilCelebrations : HydraSlotCelebrations
	{
		/// <summary>
		/// Must be attached through AttachCoordLoader before any celebration turns its animation on
		/// or off, since both read points from it.
		/// </summary>
		protected CoordLoader cl_HotD; // Contains coord point information specific to HandOfTheDevilD. serves as a connection between py coords and real coords
		
		/// <summary>
		/// Indexed by the celebration level, so every level passed to AddMainAreaAnimatingTileMap
		/// must lie between 0 and 9.
		/// </summary>
		protected PhantomSprite[] pSprite_MainAreaAnim = new PhantomSprite[10]; // Stores aimations specific to each celeb level (big win, insane win, jumbo jackpot win)

		/// <summary>
		/// True only while the base class handles a FINISHED_PAYOUT event, so StopCreditCounterLoop
		/// can tell which caller reached it.
		/// </summary>
		private bool bStopCreditWasCalledByFinishedPayout;

		// -----------------------------------------------------------------
		public HandOfTheDevilCelebrations(bool bShowAsCash)
		    :	base(bShowAsCash)
		{}

		// -----------------------------------------------------------------
		public void AttachCoordLoader(CoordLoader cl_HotD)
		{
			this.cl_HotD = cl_HotD;
		}

        // -----------------------------------------------------------------
        public void AddMainAreaAnimatingTileMap(AnimatingTileMap pAnim, PhantomPoint pPoint_MidPos, int iCelebLevel)
        {
			// A second call for the same level replaces the earlier sprite. The new one starts
			// fully faded out, so nothing shows until a celebration fades it in.
			pSprite_MainAreaAnim[iCelebLevel] = new PhantomSprite();
			pSprite_MainAreaAnim[iCelebLevel].CreateFromAnimatingTileMap(pAnim);
	        pSprite_MainAreaAnim[iCelebLevel].SetMidPosition(pPoint_MidPos);
	        pSprite_MainAreaAnim[iCelebLevel].SetFadeLevel(0.0f);
        }

		// -----------------------------------------------------------------
		protected void HandleMainAreaAnims()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
				
			// Levels with no sprite registered just play the base celebration.
			if(pSprite_MainAreaAnim[iCurrentCelebrationLevel] != null)
			{
				TurnOnMainAreaAnims(fTime);
			}
		}

		// -----------------------------------------------------------------
		protected void TurnOnMainAreaAnims(float fTime)
		{
			// The fade starts from the sprite's current fade level, so a celebration that restarts
			// mid-fade carries on without a visible jump.
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(), 1.0f, 0);
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
			// Slides the sprite from coord point 32 to coord point 33 over 1000 ms while it fades
			// in.
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueMove(fTime, cl_HotD.GetMidPoint(32), cl_HotD.GetMidPoint(33), 1000);
		}
        
		// -----------------------------------------------------------------
		protected void StopMainAreaAnims()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if(pSprite_MainAreaAnim[iCurrentCelebrationLevel] != null)
			{
				// Clears the pending turn-on actions first, so a move or fade still waiting in the
				// queue cannot run after the exit has begun.
				pSprite_MainAreaAnim[iCurrentCelebrationLevel].ClearActionsQueue();
				TurnOffMainAreaAnims(fTime);
			}
		}

		// -----------------------------------------------------------------
		protected void TurnOffMainAreaAnims(float fTime)
		{
			// The exit starts from wherever the sprite is now, then moves to coord point 34 over
			// 1000 ms.
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueMove(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetMidPosition(), cl_HotD.GetMidPoint(34), 1000);
			// The fade-out and stop are timed to start only once the 1000 ms exit move has
			// finished.
			fTime += 1000;
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(), 0.0f, 0);
			pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueStopAnimation(fTime);
		}

		// -----------------------------------------------------------------
		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();
			
			StopMainAreaAnims();
		}

		// -----------------------------------------------------------------
		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();
			
			HandleMainAreaAnims();
		}

		// -----------------------------------------------------------------
		public override void Update()
		{
			base.Update();
			
			// Every registered level is updated, not only the current one, so a level that is
			// still fading out keeps animating after the level changes.
			for( int i = 0; i < 10; ++i)
			{
				if(pSprite_MainAreaAnim[i] != null)
				{
					pSprite_MainAreaAnim[i].Update();
				}
            }

		}
        protected void DrawMainAreaAnims()
		{
			for( int i = 0; i < 10; ++i)
			{
				if(pSprite_MainAreaAnim[i] != null)
				{
                    pSprite_MainAreaAnim[i].Draw();
				}
            }
        }
		// -----------------------------------------------------------------
		protected override void DrawMainAreaParticleSystems()
		{
			//In contrast to regular base game, particle effects will be the tex, and the anim will be our custom sprites
			DrawMainAreaAnims();
			
			//Then we'll do the actual base game effects
			base.DrawMainAreaParticleSystems();
		}

        protected override void HandleSlotEvent(SlotEvent e)
        {
            SlotEventTypes eventType = e.eventType;

            switch (eventType)
            {
                case SlotEventTypes.FINISHED_PAYOUT:
                    {
                        // Set before the base handler runs and cleared right after it, so the flag
                        // only covers calls that base.HandleSlotEvent makes for this event.
                        bStopCreditWasCalledByFinishedPayout = true;
                        break;
                    }
            }
            base.HandleSlotEvent(e);
            bStopCreditWasCalledByFinishedPayout = false;
        }

		/// <summary>
		/// Skips stopping the credit counter loop when it is triggered by a finished payout outside of free spins.
		/// </summary>
        public override void StopCreditCounterLoop()
        {
            // Outside free spins, a stop that comes from a finished payout is skipped and the
            // credit counter loop keeps running. Any other caller stops it as usual.
            if(!m_bDoingFreeSpins && bStopCreditWasCalledByFinishedPayout) return;


            base.StopCreditCounterLoop();
        }
    }
}
