using System;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil
{
	// =====================================================================
	/// <summary>
	/// Handles the creation of the devil/angel overlay animations for Hand Of The Devil
	/// This party trick also needs to work in concert with the HotD math model
	/// NOTE: ACTUAL STATE MACHINE WORK DOES NOT BEGIN UNTIL "TransitionIn"
	///		  it exists prior to that as passthrough just so that we can start it listening after the first several states (which undergo a bunch of nonsense)
	/// </summary>
	public class HandOfTheDevilDevilPicks
	{
		// Delegates & Reference variables -----------------------------------
		public delegate void CheckPayStatusDelegate();
		/// <summary>
		/// Called once, when the player leaves the waiting screen. Calling it earlier goes against
		/// the comment on that call.
		/// </summary>
		private CheckPayStatusDelegate checkPayoutStatusFunction;

		// Const state variables ---------------------------------------------
		private const int _STATE_IDLE                  = 0;
		private const int _STATE_INIT                  = 1;

		private const int _STATE_TRANS_IN              = 2;

		private const int _STATE_SELECTING_START       = 3;
		private const int _STATE_SELECTING_CYCLING     = 4;
		private const int _STATE_SELECTING_END         = 5;

		private const int _STATE_TRANS_OUT_START       = 6;
		private const int _STATE_TRANS_OUT_WAITING     = 7;
		private const int _STATE_TRANS_OUT_END         = 8;

		/// <summary>
		/// MoveToNextState wraps back to idle when it reaches this count, so any new state must sit
		/// before it.
		/// </summary>
		private const int _STATE_COUNT                 = 9;

		// Const float & int variables ---------------------------------------
		private const float _FLOAT0                    = 0f;
		private const float _FLOAT1                    = 1f;
		
		private const float _SMALL_DURATION            = 125f;
		private const float _STANDARD_FPS              = 16f;

		// Determines how long H.O.T.D. stays the the TransIn loop            
		private const float _TRANSIN_BEGINING_DURATION = 312.5f;
		private const float _TRANSIN_MIDDLE_DURATION   = 4000.0f;
		private const float _TRANSIN_ENDING_DURATION   = 625f;
		/// <summary>
		/// Equals the sum of the three TransIn durations: 312.5 + 4000 + 625 = 4937.5.
		/// </summary>
		private const float _TRANSIN_TOTAL_DURATION    = 4937.5f;
		// For number cycling durations, we multiply the duration times the value of CYCLE_COUNT, determines overall length of number cycling
		private const float _SELECTING_BOUNCING_CARDS_DURATION = 2312.5f;
		private const float _SELECTING_OUTRO_CARDS_DURATION    = 4262.5f;
		// Determines how long H.O.T.D. is on the SELECT the Wild screen
		private const float _SELECTING_DURATION        = 4000.0f;
		// Determines how many times H.O.T.D. cycles through the numbers associated silhouette
		private const int _SELECTING_CYCLE_COUNT       = 7;

		// Determines how long H.O.T.D. stays the the TransOut loop
		private const float _TRANSOUT_BEGINING_DURATION= 500f;
		private const float _TRANSOUT_MIDDLE_DURATION  = 5000.0f;
		private const float _TRANSOUT_ENDING_DURATION  = 437.5f;
		/// <summary>
		/// Equals the sum of the three TransOut durations: 500 + 5000 + 437.5 = 5937.5.
		/// </summary>
		private const float _TRANSOUT_TOTAL_DURATION   = 5937.5f;

		// Local state variables ---------------------------------------------
		private int currentState;
		
		private int targetMultiplier;
		/// <summary>
		/// Holds a zero-based card index, which is the multiplier minus 1. Starting at -1 makes the
		/// first cycled number always count as a change. It is never reset here, so later bonuses
		/// start from the last index shown.
		/// </summary>
		private int currentMultiplier = -1; // -1 because as far as the cycling is concerned we want the baseline as negative to keep consistency in logic, see SelectingCycling

		// Top-Level Sprites -------------------------------------------------
		private PhantomSprite TransIn_Begining;
		private PhantomSprite TransIn_Ending;
		private PhantomSprite TransIn_DevilPicks;
		private PhantomSprite Trans_Fire; // This appears in middle of overlay transition CYCLING IN and OUT
		private PhantomSprite TransOut_Background;
		private PhantomSprite TransOut_Begining;
		private PhantomSprite TransOut_Ending;
		private PhantomSprite TransOut_PressSpin;
		private PhantomSprite Selecting_ReelPlate; // Because reels slot symbols are also in the scene, we needed to provide our decorative reel slot cover

		/// <summary>
		/// Has no image of its own and is never drawn. It only carries the timed sound queue.
		/// </summary>
		private PhantomSprite pSprite_Timer = new PhantomSprite();
		
		// Card Arrays -------------------------------------------------------
		private PhantomSprite[] Selecting_BouncingCards   = new PhantomSprite[5];
		private PhantomSprite[] Selecting_BouncingShadows = new PhantomSprite[5];
		private PhantomSprite[] Selecting_OutroCards      = new PhantomSprite[5];

		// Number cycler -----------------------------------------------------
		private RandomNumberCycler Selecting_CardCycler;
		
		// Hydra Reel variables ----------------------------------------------
		private HydraReelSet   pSet_Main;
		private HydraReelSetIterator iterator;

		// Other -------------------------------------------------------------
		private PhantomSimpleTimer timer = new PhantomSimpleTimer();

		private HandOfTheDevilAssetMap   assetMap;
		private HandOfTheDevilMathModel  mathModel;
		
		// Delegate for the STATE_MACHINE ------------------------------------
		private delegate void UpdateStateDelegate(float fTime);
		/// <summary>
		/// Indexed by currentState and called once per Update. Every state index from 0 to 8 must
		/// have a handler.
		/// </summary>
		private UpdateStateDelegate[] StateHandlers;


		// Debug variable specific to Insta-Spins ----------------------------
		private bool bInstaSpinsEnabled;
			
		// =================================================================
		public HandOfTheDevilDevilPicks(HandOfTheDevilAssetMap theAssetMap, HandOfTheDevilMathModel theMathModel, HydraReelSet mainReelSet,
		                                CheckPayStatusDelegate slotGameCheckPayoutStatusFunction, bool bInstaSpinsEnabled)
		{
			//Initialize the top-level asset map as reference
			assetMap = theAssetMap;
			
			// Initialize the checkPayout function that calls "DetermineFreeSpins" in the normal slot model
			checkPayoutStatusFunction = slotGameCheckPayoutStatusFunction;

			// Similar to the asset map, we need this guy around
			mathModel = theMathModel;

			// This to reference reel slots
			pSet_Main = mainReelSet;
			
			this.bInstaSpinsEnabled = bInstaSpinsEnabled;

			// This will create the sprites etc. 
			Initalize();
		}
		
		// -----------------------------------------------------------------
		public void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, new SlotEventDispatcher.EventHandler(HandleBonusStarted));
		}
		
		// -----------------------------------------------------------------
		public void Update()
		{
			// Trigger update for all info/sprites
			pSprite_Timer.Update();
			TransIn_Begining.Update();
			TransIn_Ending.Update();
			Trans_Fire.Update();
			TransIn_DevilPicks.Update();
			Selecting_ReelPlate.Update();
			TransOut_Background.Update();
			TransOut_Begining.Update();
			TransOut_PressSpin.Update();
			TransOut_Ending.Update();

			// All five card slots must be filled by Initalize, because Update and Draw do not
			// check for null.
			for (int i = 0; i < 5; ++i)
			{
				Selecting_BouncingCards[i].Update();
				Selecting_BouncingShadows[i].Update();
				Selecting_OutroCards[i].Update();
			}
			Selecting_CardCycler.Update();
			// The state handler runs after the sprites have updated, and receives the time at that
			// moment.
			StateHandlers[currentState].Invoke(PhantomUtil.PhantomGetTimeMS());
		}
		
		// -----------------------------------------------------------------
		public void DrawOverlays()
		{
			// The draw order sets the layering: the reel plate and cards go first, and the
			// transition overlays last so they cover everything else.
			Selecting_ReelPlate.Draw();
			for (int i = 0; i < 5; ++i)
			{
				//Loop through for the bouncing wild cards that happen before the player "chooses" a wild
				Selecting_BouncingCards[i].Draw();
				Selecting_BouncingShadows[i].Draw(); // for this animation we want a level above reelPlate		
			}
			
			TransOut_Background.Draw();
			for (int i = 0; i < 5; ++i)
			{
				Selecting_OutroCards[i].Draw();   // background, and present  after the player has "chosen" their wild
			}
			
			Trans_Fire.Draw(); // Middle will need to cycle in AND out

			TransIn_Begining.Draw(); // 2 Top-Level transition overlays we need to just draw
			TransIn_Ending.Draw();
			TransIn_DevilPicks.Draw();
			
			TransOut_Begining.Draw();
			TransOut_PressSpin.Draw();
			TransOut_Ending.Draw();
		}
		
		// -----------------------------------------------------------------
		public void AddBonus(PhantomArrayList<BonusInformation> theQueue, int iMultiplier)
		{
			// we need this stuff to be unique each time
			int iBonusCount = 0;
			int i,j;
			PhantomArrayList<HydraSymbol> aWinningSymbol = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSymbol;

			#region Count the total number of bonus symbols on the reels
			// Symbols are only counted while the main reel set is active, so a trigger on any
			// other set does not start this bonus.
			if(pSet_Main.GetIsActive()) // count them from the main set. (like WFDS does)
			{
				iterator.Reset();
				while(iterator.GetNext())
				{
					if(iterator.pSymbol.IsBonusSymbol())
						iBonusCount++;
				}
			}
			#endregion
			
			// Needs at least three bonus symbols. With fewer, nothing is queued and
			// targetMultiplier keeps its old value.
			if (iBonusCount > 2) // if we got some bonus symbols, then prepare the information for the bonus round.
			{
				BonusInformation pBonusInfo = new BonusInformation();
				pBonusInfo.bHideHUDItems = false;
				pBonusInfo.bNeedsToShowPaylineInfo = false;
				pBonusInfo.bNeedToShowTriggeredText = true;
				// With insta-spins the triggered text stays only 5 instead of 2000, so the
				// sequence is skipped almost at once.
				pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 5.0f : 2000; // this is how long it stays before disappearring. (should be more than the intro time)
                pBonusInfo.fTimeToTransitionOutOf = 5;
				pBonusInfo.m_bUsePayoutTaskQueue = false;
				pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
				// Must match the bonusID that HandleBonusStarted checks for, or the state machine
				// never starts.
				pBonusInfo.iUniqueID = 4;
				pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				pBonusInfo.line.AddWinningSymbol(11);

				// find the symbols that made the win and store them for the bonus.
				for (i = 0; i < 5; ++i)
				{
					// Rows 1 to 3 are the visible rows. This pass matches symbol index 11, while
					// the count above uses IsBonusSymbol.
					for (j = 1; j < 4; ++j) // only the visible ones.
					{
						pSymbol = pSet_Main.GetHydraSymbolImage(i, j);
						if (pSymbol.GetIndex() == 11) // if it was a bonus symbol
						{
							aWinningSymbol.Add(pSymbol);
							pBonusInfo.line.AddSymbolOfInterest(i, j); //although this has an interesting name, it is completely necessary.
							pBonusInfo.line.SetWinningHydraSymbol(pSymbol); // its odd this even requires it, but happens also in the Wheel bonus.
						}
					}
				}
				
				// add the bonus to the queue
				pBonusInfo.line.winningSymbolCount = aWinningSymbol.Size();
				pBonusInfo.line.SetSymbolsInPayline(aWinningSymbol);
				pBonusInfo.line.payboxColor = new PhantomColor(0, 0, 1, 1); // I'm pretty sure this has do the with the border effect. (non transparent).
				theQueue.PushBack(pBonusInfo);


				// A value of -1 means a weighted random draw. The trigger-table index is the count
				// minus 3, so 3 symbols pick table 0 and 5 pick table 2. More than 5 symbols would
				// be out of range. Any other value is taken as the forced multiplier.
				targetMultiplier = iMultiplier == -1 ? mathModel.ChangeClumpSymbols(1, iBonusCount - 3) : mathModel.CheatClumpSymbols(iMultiplier);
				// Must run after the multiplier is set, because the rebuilt free-spin reels take
				// the multiplier wild from it.
				mathModel.ResetReelProbs(true);//This is just so we can visually double check or make the player expierece something of value
			}
			
		}
		
		// -----------------------------------------------------------------
		public int GetSelectedMultiplier()
		{
			return targetMultiplier;
		}
		
		// -----------------------------------------------------------------
		#region Private functions
		// -----------------------------------------------------------------
		private void Initalize()
		{
			// Need to hook this up to the base game to initialize DEVIL_PICKs
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, new SlotEventDispatcher.EventHandler(HandleBonusStarted));
			
			// Create unique sprites using the asset map
			Selecting_CardCycler = new RandomNumberCycler();
			for(int i = 0; i < 5; ++i)
			{
				// Coord points 22 to 26 give one position per card. The shadows reuse the same
				// points so each sits under its card.
				Selecting_BouncingCards[i] = CreateAnimatingTileMapSprite(assetMap.pAnims_WildBounce[i], 22 + i); // 22 is the 2nd index of the coord loader we need for HAND_OF_THE_DEVIL
				Selecting_OutroCards[i] = CreateTextureSprite(assetMap.pTextures_WildOutro[i], 30);
				Selecting_BouncingShadows[i] = CreateTextureSprite(assetMap.pTextures_WildShadow[i], 22 + i);
				Selecting_BouncingShadows[i].SetScale(2); // 22 is the 2nd index of the coord loader we need for HAND_OF_THE_DEVIL
			}
			Selecting_ReelPlate = CreateTextureSprite(assetMap.pTexture_DevilsPickReelPlate, 0);

			TransIn_Begining = CreateAnimatingTileMapSprite(assetMap.pAnim_DevilsPickIntro, 11);
			TransIn_Ending = CreateAnimatingTileMapSprite(assetMap.pAnim_DevilsPickOutro, 11);
			Trans_Fire = CreateAnimatingTileMapSprite(assetMap.pAnim_FireLoop, 11);
			TransIn_DevilPicks = CreateTextureSprite(assetMap.pTexture_DevilPick, 29);

			TransOut_Background = CreateTextureSprite(assetMap.pTexture_PickWildBackGround, 0);
			TransOut_Begining = CreateAnimatingTileMapSprite(assetMap.pAnim_PressSpinIntro, 11);
			TransOut_Ending = CreateAnimatingTileMapSprite(assetMap.pAnim_PressSpinOutro, 11);
			TransOut_PressSpin = CreateTextureSprite(assetMap.pTexture_PressSpin, 31);

			TransOut_Background.SetScale(2); // 11 is the same position as all the other overlay assets
			TransOut_Begining.SetScale(2); // 11 is the same position as all the other overlay assets
			TransOut_Ending.SetScale(2); // 11 is the same position as all the other overlay assets
			TransIn_DevilPicks.SetScale(2); // 11 is the same position as all the other overlay assets
			TransIn_Begining.SetScale(2); // 11 is the same position as all the other overlay assets
			TransIn_Ending.SetScale(2); // 11 is the same position as all the other overlay assets
			Trans_Fire.SetScale(2);

			// Create the state machine, having idle be "initalized" later and avoid the issue of the card cycler not initializing properly at the designated start point
			StateHandlers = new UpdateStateDelegate[10];
			StateHandlers[_STATE_IDLE]              = State_Idle;
			StateHandlers[_STATE_INIT]              = State_Init;
			StateHandlers[_STATE_TRANS_IN]          = State_TransIn;
			StateHandlers[_STATE_SELECTING_START]   = State_SelectingStart;
			StateHandlers[_STATE_SELECTING_CYCLING] = State_SelectingCycling;
			StateHandlers[_STATE_SELECTING_END]     = State_SelectingEnd;
			StateHandlers[_STATE_TRANS_OUT_START]   = State_TransOutStart;
			StateHandlers[_STATE_TRANS_OUT_WAITING] = State_TransOutWaiting;
			StateHandlers[_STATE_TRANS_OUT_END]     = State_TransOutEnd;

			// Create iterator used to count the bonus symbols on the main reels
			iterator = new HydraReelSetIterator(pSet_Main, false);
		}
		
		// -----------------------------------------------------------------
		private void HandleBonusStarted(SlotEvent e) 
		{
			SlotEventBonusStarted myEvent = e as SlotEventBonusStarted;
			if(myEvent.bonusID == 4)
			{
				// Any other bonus ID is ignored. Setting INIT here means the sequence starts on
				// the next Update.
				currentState = _STATE_INIT; // startup the state machine as late as possible.
			}
		}
		
		// -----------------------------------------------------------------
		private void MoveToNextState()
		{
			currentState++;
			// After TRANS_OUT_END the state wraps back to idle, ready for the next trigger.
			if(currentState == _STATE_COUNT)
			currentState = _STATE_IDLE;
		}
		
		// -----------------------------------------------------------------
		// Naturally, the following 9 are state functions... 
		// They might be possible to condense by animation a bit... animation arrays might really help.
		// -----------------------------------------------------------------
		
		// -----------------------------------------------------------------
		private void State_Idle(float fTime)
		{
			//We dont want him to do anything until HandleBonusStarted switches the state to init and sets qeues
		}
		
		// -----------------------------------------------------------------
		private void State_Init(float fTime)
		{
			MoveToNextState();
		}
		
		// -----------------------------------------------------------------
		private void State_TransIn(float fTime)
		{
			// Place insta-spins check right after asserting state functionality
			if(bInstaSpinsEnabled)
			{
				MoveToNextState();
				return;
			}

			if (!timer.IsStarted()) // basically if the devils pick sequence has just stared.
			{
				// devilsPickIntroBegin
	            pSprite_Timer.QueuePlaySound(fTime, assetMap.pSample_FGDappleIntro);
				TransIn_Begining.QueueFade(fTime, 0.0f, 1.0f, 0);
				TransIn_Begining.QueueStartAnimation(fTime);
	            pSprite_Timer.QueuePlaySound(fTime, assetMap.pSample_FlameTransition);
				TransIn_DevilPicks.QueueFade(fTime + 150, 0.0f, 1.0f, 0);// it isnt necessary to start after the beginning has gone away. u can cross fade it.
				// From here on, fTime marks the start of each later phase: 312.5 ms, then 4312.5
				// ms, then 4937.5 ms.
				fTime += _TRANSIN_BEGINING_DURATION;
				//end
				
				// devilsPickIntroMid
	            pSprite_Timer.QueuePlaySound(fTime, assetMap.pSample_ChooseLockingWild);
				TransIn_Begining.QueueFade(fTime, 1.0f, 0.0f, 0);
				Trans_Fire.QueueFade(fTime, 0.0f, 1.0f, 0);
				Trans_Fire.QueueStartAnimation(fTime);
				fTime +=_TRANSIN_MIDDLE_DURATION;
				//end
				
				//devilsPickIntroEnd
				Trans_Fire.QueueFade(fTime, 1.0f, 0.0f, 0);
				TransIn_DevilPicks.QueueFade(fTime, 1.0f, 0.0f, 0);
				pSprite_Timer.QueuePlaySound(fTime, assetMap.pSample_FlameTransition);
				TransIn_Ending.QueueFade(fTime, 0.0f, 1.0f, 0);
				TransIn_Ending.QueueStartAnimation(fTime);
				fTime +=_TRANSIN_ENDING_DURATION;
				TransIn_Ending.QueueFade(fTime, 1.0f, 0.0f, 0);
				//end
				
				// Set total duration by summing durations above before edge the timer as done
				timer.StartTimer(_TRANSIN_TOTAL_DURATION - 125f); // remove small duration so we acuallly transition triggering the music stop was not being hit.

			}
			else if (timer.IsDone()) 
			{
				MoveToNextState();
			}
		}
		
		// -----------------------------------------------------------------
		private void State_SelectingStart(float fTime)
		{
			// Queued even under insta-spins. The final number is targetMultiplier - 1, which is a
			// zero-based card index from 0 to 4, so the multiplier must be between 1 and 5.
			Selecting_CardCycler.QueueStart(0, 5, fTime, _SELECTING_DURATION, _SELECTING_CYCLE_COUNT, targetMultiplier-1); // hardcoding with pkr-hands

			if(bInstaSpinsEnabled)	
			{
				MoveToNextState();
				return;
			}
			
			// wildSelectStart
			pSprite_Timer.QueuePlaySound(fTime, assetMap.pSample_fgstartpress_1);
			Selecting_ReelPlate.SetFadeLevel(1.0f);
			Selecting_BouncingShadows[0].SetFadeLevel(1.0f);
			Selecting_BouncingShadows[1].SetFadeLevel(1.0f);
			Selecting_BouncingShadows[2].SetFadeLevel(1.0f);
			Selecting_BouncingShadows[3].SetFadeLevel(1.0f);
			Selecting_BouncingShadows[4].SetFadeLevel(1.0f);
			// end
	
			MoveToNextState();
		}
		
		// -----------------------------------------------------------------
		private void State_SelectingCycling(float fTime)
		{
			if(bInstaSpinsEnabled)
			{
				// to workaround catching the initialization as an event, we set back to -1 so there will always be a change
				currentMultiplier = targetMultiplier - 1; // instantly resolved
				MoveToNextState();
				return;
			}

			if (Selecting_CardCycler.GetIsCurrentlyInterpolating())
			{
				// check to see if we've interpolated to a new number, and if so, update the sprite that we're showing (well fade via 0 - 1 values instead of show/hide command; smoother)
				if (Selecting_CardCycler.GetCurrentNumber() != currentMultiplier)
				{
					// At -1 no card has been shown yet, so there is nothing to restore.
					if (currentMultiplier > -1)
						Selecting_BouncingShadows[currentMultiplier].SetFadeLevel(1.0f);

					currentMultiplier = Selecting_CardCycler.GetCurrentNumber();

					Selecting_BouncingShadows[currentMultiplier].SetFadeLevel(0.0f);
				}
			}
			else
			{
				if (!timer.IsStarted())
				{
					// if we are here, the cycler has stopped, check to see if we're at the correct number (multiplier) or not, and if not, do a similar interpolate action to what the cycler had been doing
					if (currentMultiplier != targetMultiplier - 1)
					{
						fTime += _TRANSOUT_BEGINING_DURATION;
						Selecting_BouncingShadows[currentMultiplier].QueueFade(fTime, 0.0f, 1.0f, 1);

						currentMultiplier = targetMultiplier - 1;

						Selecting_BouncingShadows[currentMultiplier].QueueFade(fTime, 1.0f, 0.0f, 1);
					}
					
					// The target card's bounce and its poker-hand sound start 500 ms after the
					// last change.
					fTime += _TRANSOUT_BEGINING_DURATION;
					Selecting_BouncingCards[currentMultiplier].QueueStartAnimation(fTime);
					pSprite_Timer.QueuePlaySound(fTime, assetMap.pSamples_PokerHands[currentMultiplier]);
					// end
					
					timer.StartTimer(_SELECTING_BOUNCING_CARDS_DURATION);
				}
				
				// This check also runs right after the timer starts. IsDone stops the timer, so
				// the next state finds it stopped and queues its own steps.
				if (timer.IsDone())
					MoveToNextState();
			}
		}
		
		// -----------------------------------------------------------------
		private void State_SelectingEnd(float fTime)
		{
			if(bInstaSpinsEnabled)
			{
				MoveToNextState();
				return;
			}

			if (!timer.IsStarted()) // this state is done for animating a wild resting on a reel, aka the player has found a wild
			{
				// wildSelectEnd
				pSprite_Timer.QueuePlaySound(fTime, assetMap.pSamples_LockingMult[targetMultiplier - 1]);
				pSprite_Timer.QueueFadeInSound(fTime, 250f, assetMap.pSample_fgstartpressloop_2, true, 100);

				TransOut_Background.QueueFade(fTime, _FLOAT0, _FLOAT1, _SMALL_DURATION);
				Selecting_OutroCards[currentMultiplier].QueueFade(fTime, _FLOAT0, _FLOAT1, _SMALL_DURATION);
				// 4262.5 - 125 = 4137.5 ms. This keeps the total time close to the outro card
				// duration, counting the 125 ms fade.
				timer.StartTimer(_SELECTING_OUTRO_CARDS_DURATION - _SMALL_DURATION);
			}

			if (timer.IsDone())
				MoveToNextState();
		}
		
		// -----------------------------------------------------------------
		private void State_TransOutStart(float fTime) // playing animations when the player finds a wild on a reel
		{
			// transition back into the state machine, in order not to cause a lengthy idle when waiting for the next spin after devils pick
			if(bInstaSpinsEnabled)
			{
				MoveToNextState();
				return;
			}

			//wildSelectOutro
			if (!timer.IsStarted())
			{			
				//wildSelectOutroBegining
				pSprite_Timer.QueuePlaySound(fTime, assetMap.pSample_FlameTransition);
				TransOut_Begining.QueueFade(fTime, 0.0f, 1.0f, _SMALL_DURATION);
				TransOut_Begining.QueueStartAnimation(fTime);
				TransOut_Begining.QueueFade(fTime + _TRANSOUT_BEGINING_DURATION, 1.0f, 0.0f, 0);
				// The fire and the press-spin prompt start 375 ms in, which overlaps the 500 ms
				// intro fade-out.
				fTime += 375;
				//end
				
				
				for (int i = 0; i < 5; ++i)
				{
					Selecting_BouncingCards[i].SetFadeLevel(0.0f);
					Selecting_OutroCards[i].SetFadeLevel(0.0f);
					Selecting_BouncingShadows[i].SetFadeLevel(0.0f);
				}
				Selecting_ReelPlate.SetFadeLevel(0.0f);
				
				//wildSelectOutroMid
				Trans_Fire.SetFadeLevel(1.0f);
				Trans_Fire.QueueStartAnimation(fTime);
				TransOut_PressSpin.SetFadeLevel(1.0f);
				pSprite_Timer.QueuePlaySound(fTime, assetMap.pSample_PressSpinToStartFG);
				//end
				timer.StartTimer(4000f);
			}

			if (timer.IsDone())
				MoveToNextState();
		}
		
		// -----------------------------------------------------------------
		private void State_TransOutWaiting(float fTime) // waiting for player to press spin button
		{
			// Any mouse-button release moves on. Insta-spins move on at once.
			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) // detect a IsMouseButtonUp which may not be set to the input correctly, hence hydra button test
			{
				Trans_Fire.QueueFade(fTime + _SMALL_DURATION, 1.0f, 0.0f, 0); // waits for small duraction after the previous state every thing else is done.
				TransOut_PressSpin.QueueFade(fTime + _SMALL_DURATION, 1.0f, 0.0f, 0);
				TransOut_Background.QueueFade(fTime + _SMALL_DURATION, 1.0f, 0.0f, 0);
				pSprite_Timer.QueuePlaySound(fTime, assetMap.pSample_fgstartpress_1);
				// Must come after the press and before the final transition, per the note that an
				// earlier call causes animation task errors.
				checkPayoutStatusFunction(); // base game function that can now be called freely due to preempting the determine free spins (will result in weird animation task error if called prior to now)
				MoveToNextState();
			}
		}
		
		// -----------------------------------------------------------------
		private void State_TransOutEnd(float fTime)
		{
			if(bInstaSpinsEnabled)
			{
				MoveToNextState();
				return;
			}

			if (!timer.IsStarted())
			{			
				//wildSelectOutroEnd
				pSprite_Timer.QueuePlaySound(fTime, assetMap.pSample_FlameTransition);
				TransOut_Ending.SetFadeLevel(1.0f);
				TransOut_Ending.QueueStartAnimation(fTime);
				TransOut_Ending.QueueFade(fTime + _TRANSOUT_ENDING_DURATION, 1.0f, 0.0f, 0);

				timer.StartTimer(_TRANSOUT_ENDING_DURATION);
			}
			
			if (timer.IsDone()) // goes back to state 0 after this
			{
				// The looping start-press sound started in SelectingEnd is stopped here, once the
				// final transition has finished.
				pSprite_Timer.QueueStopSound(fTime, assetMap.pSample_fgstartpressloop_2);
				MoveToNextState();
			}
		}

		// -----------------------------------------------------------------
		private PhantomSprite CreateAnimatingTileMapSprite(AnimatingTileMap anim, int coordIndex)
		{
			PhantomSprite sprite = new PhantomSprite();

			sprite.CreateFromAnimatingTileMap(anim);
            sprite.SetMidPosition(assetMap.cl_HotD.GetMidPoint(coordIndex));
            sprite.SetFadeLevel(0.0f);

			return sprite;
		}
		
		// -----------------------------------------------------------------
		private PhantomSprite CreateTextureSprite(PhantomTexture texture, int coordIndex)
		{
			PhantomSprite sprite = new PhantomSprite();
			
			sprite.CreateFromPhantomTexture(texture);
			sprite.SetMidPosition(assetMap.cl_HotD.GetMidPoint(coordIndex));
			sprite.SetFadeLevel(0.0f);
			
			return sprite;
		}
		
		#endregion
	}

}
