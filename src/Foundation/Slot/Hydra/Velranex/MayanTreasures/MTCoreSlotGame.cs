/*
 * Abstract reel slot game that builds its reel sets, payline renderers and bonus chain from hooks
 * a concrete game supplies. InitReelSet creates one reel set per set ID and asks the subclass for
 * each reel's rows, rect and extra setup. It then attaches an MTCorePaylineRenderManager filled by
 * InitPaylineRendererComponents, and only set 0 starts active and visible. Reels stop in a chain,
 * each landing stopping the next. Bonuses form a singly linked list built by AddBonus and are
 * stepped through their states with stage codes 0 to 4. The MTCoreIGameSupport members expose game
 * state to helpers such as the storyboard music and anticipator classes.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public abstract class MTCoreSlotGame : HydraReelSlotGame, MTCoreIGameSupport
	{
		/// <summary>
		/// When true, RenderDashboard hides the dashboard while paycharts are shown.
		/// </summary>
		public static bool CONFIG_disableDashboardDuringPaycharts = true;

		#region Member Variables
		public MTCoreStoryboardMusic storyboardMusic;

		/// <summary>
		/// Sprite kept for its action queue. UpdateGame updates it, UpdateBonus waits until its
		/// actions are complete, and GetDummyTimer hands it out so other code can queue on it.
		/// </summary>
		protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();		
		protected RenderTransform rt_ControlSprite = new RenderTransform();
		/// <summary>
		/// Delay passed to StopReel for the next reel whenever one lands; the anticipator passes
		/// its own delays to the same StopReel.
		/// </summary>
		protected float fBaseReelStopTime = 150;
		
		protected bool waitForUserInput;
		protected bool bHasRetriggered;

		/// <summary>
		/// Head and tail of the bonus chain. AddBonus appends at the tail, and every bonus loop
		/// walks from the head through nextBonus.
		/// </summary>
		private MTCoreBonus firstBonus;
		private MTCoreBonus lastBonus;
		#endregion

		protected MTCoreSlotGame () { }
		
    	public override void Init ()
    	{
    		base.Init();

			Init_FinalizeComponents();
    	}
		
		#region Abstract Methods
			public abstract PhantomRect InitReel_GetRect (int iSetID, int iReelID);
			
			public abstract int InitReel_GetRows (int iSetID, int iReelID);

			public abstract void InitReel_AdditionalSetup (HydraSlotReel pReel, int iSetID, int iReelID);

			public abstract void SetInfoTextToBonusID (int BonusID);
		#endregion
		
		#region Base Class Overrides
			protected override void InitReelSet (int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
			{
				HydraReelSet newReelSet;
				int iReelID = 0;
				int iReelsCount = reelProbs.Length;
				// Set 0 is active and visible at start. Every other set begins hidden and inactive
				// and does not broadcast line info.
				bool isReelSetOn = (iSetID == 0);
				
				// Create The Reel Set
				newReelSet = new HydraReelSet();
					newReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
					newReelSet.AttachGetMultiplierForPayoutDelegate(InitReelSet_GetMultiplierFunction(iSetID));
					newReelSet.SetReelSetID(iSetID);
					newReelSet.AttachPaylineShapes(paylines);
					newReelSet.AttachPaylineColors(paylineColors);
					newReelSet.SetBetPerLine(betPerLine);
					newReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
				
				// Create And Add Reels
				for (iReelID = 0; iReelID < iReelsCount; iReelID++)
				{
					// Each reel gets its own row count and rect from the subclass, and
					// reelProbs[iReelID] is that reel's probability array.
					HydraSlotReel scratchReel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], InitReel_GetRows(iSetID, iReelID), InitReel_GetRect(iSetID, iReelID));
						// GetRectForAllReels spans the reels of the currently appropriate set,
						// which is not necessarily iSetID. The centre of that rect becomes each
						// reel's minimum-scale position.
						scratchReel.SetMinimumScalePosition(GetRectForAllReels(iReelsCount).Center());
						
						InitReel_AdditionalSetup(scratchReel, iSetID, iReelID);
						
					newReelSet.Add(scratchReel);
				}
		
				// Finalize Reelset
				newReelSet.SetRenderTransformForSymbols(rt_ControlSprite);
				// Each set gets its own renderer manager, so the components can differ per set.
				newReelSet.AttachPaylineRenderer(InitReelSet_GetPaylineRenderer(iSetID));
				newReelSet.SetIsActive(isReelSetOn);
				newReelSet.SetIsVisible(isReelSetOn);
				newReelSet.SetDoBroadcastLineInfo(isReelSetOn);
				newReelSet.Init();
				
				pListReelSets.Add(newReelSet);
			}
			
			protected HydraPaylineRenderer InitReelSet_GetPaylineRenderer (int iSetID)
			{
				MTCorePaylineRenderManager rtnPaylineRenderer = new MTCorePaylineRenderManager();
				//Handle Each Reelset seperatly;
				InitPaylineRendererComponents(iSetID, rtnPaylineRenderer);
				// This runs after the subclass adds components, so each component's Initalize runs
				// once here. A component added later is not initialized by this call.
				rtnPaylineRenderer.InitPostAssetVariables();
				return rtnPaylineRenderer;
			}
			
			protected abstract void InitPaylineRendererComponents (int iSetID, MTCorePaylineRenderManager payLineManager);
			
			public override float GetPaylineCycleInterval ()
			{
				return 3000; //3 seconds
			}
			
			/// <summary>
			/// Indexes 0 and 1 pick fixed heights; any other index, including a negative one, gets
			/// the smallest.
			/// </summary>
			protected virtual float GetBounceHeight(int bounceIndex)
			{
			
				if (bounceIndex == 0)
					return .083333333f; // .5f/6f
				else if (bounceIndex == 1)
					return .034722222f;
				else
					return .013888889f;
			}

			/// <summary>
			/// Default multiplier of 1 for every set; an override can return a different delegate
			/// per set.
			/// </summary>
			protected virtual HydraReelSet.DelegateGetMultiplierForPayout InitReelSet_GetMultiplierFunction(int iSetID)
			{
				return delegate () {return 1;};
			}
			
			private void Init_FinalizeComponents()
			{
				
			}
			
			public override void UpdateGame()
			{
				base.UpdateGame();
				pSprite_DummyTimer.Update();
			}
			
			/// <summary>
			/// Each reel landing stops the next reel after fBaseReelStopTime, and the last reel
			/// stops nothing. For a 5-reel set, landing reel 2 stops reel 3, and landing reel 4
			/// ends the chain.
			/// </summary>
			public override void HandleReelLandedEvent (int iSetID, int iReelID)
			{
				HydraReelSet pSet = GetReelSet(iSetID);
				
				if (iReelID < pSet.GetNumberOfReels() - 1)
					pSet.StopReel(iReelID + 1, fBaseReelStopTime);
			}
			
			protected override void ResetSpinBasedVariables ()
			{
				base.ResetSpinBasedVariables();
				// The retrigger flag is cleared with the other per-spin state.
				bHasRetriggered = false;
			}
			
			//
			// Storyboard Music
			public override void StartStoryboardMusic(float fFadeInTime)
			{
				// Without a storyboardMusic object the base class handles the music. Otherwise the
				// custom track plays and the intro fades out over the given time.
				if (storyboardMusic == null)
					base.StartStoryboardMusic(fFadeInTime);
				else
				{
					storyboardMusic.Play();
					FadeOutIntro(fFadeInTime);
				}
			}
			
			public override void StopStoryboardMusic(float fFadeOutTime)
			{
				if (storyboardMusic == null)
					base.StopStoryboardMusic(fFadeOutTime);
				else
					storyboardMusic.Stop();
			}
			
			public override void RenderBonusRound()
			{
				RenderGameLayers();
			}
			
			protected override void RenderGameLayers ()
			{
				base.RenderGameLayers();
			}
			
			protected override void RenderDashboard()
			{
				if (pDashboard != null)
				{
					// The dashboard is skipped only while paycharts show and the config flag is
					// set.
					if (!CONFIG_disableDashboardDuringPaycharts || m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
						pDashboard.Draw();
				}
				
				if (pSlotCelebrationManager != null)
				{
					// Win meter celebrations draw outside paycharts, or also during them when the
					// base config renders the game behind paycharts.
					if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS || HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts)
						pSlotCelebrationManager.DrawWinMeterCelebrations();
				}
			}

			//
			// Bonus Rounds
			protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
			{
				// Each bonus adds its rounds in chain order, so the queue order follows the order
				// of AddBonus calls.
				for (MTCoreBonus bonus = firstBonus; bonus != null; bonus = bonus.nextBonus)
					bonus.AddPrePayBonusRoundsToQueue(theQueue);
			}

			protected override void AddPostPayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
			{
				for (MTCoreBonus bonus = firstBonus; bonus != null; bonus = bonus.nextBonus)
					bonus.AddPostPayBonusRoundsToQueue(theQueue);
			}

			public override void InitBonusTriggered ()
			{
				// Insta-spins skip the trigger stage; UpdateBonus handles them with stage 4.
				if (bInstaSpinsEnabled)
					return;

				for (MTCoreBonus bonus = firstBonus; bonus != null; bonus = bonus.nextBonus)
					bonus.UpdateBonusState(GetCurrentBonusID(), 0);

				SetInfoTextToBonusID(GetCurrentBonusID());
			}

			public override void InitBonus ()
			{
				if (bInstaSpinsEnabled)
					return;

				for (MTCoreBonus bonus = firstBonus; bonus != null; bonus = bonus.nextBonus)
					bonus.UpdateBonusState(GetCurrentBonusID(), 1);
			}

			/// <summary>
			/// Stage codes passed to each bonus: 4 under insta-spins, followed at once by the
			/// payout check. Otherwise 3 once the dummy timer's actions are complete and no input
			/// is awaited, then the payout check. Otherwise 2 on each call while waiting. Stage 0
			/// comes from the trigger methods and stage 1 from InitBonus.
			/// </summary>
			public override void UpdateBonus ()
			{
				MTCoreBonus bonus = firstBonus;

				if (bInstaSpinsEnabled)
				{
					for (; bonus != null; bonus = bonus.nextBonus)
						bonus.UpdateBonusState(GetCurrentBonusID(), 4);

					CheckPayoutStatus();
					return;
				}

				if (pSprite_DummyTimer.ActionsComplete() && !waitForUserInput)
				{
					for (; bonus != null; bonus = bonus.nextBonus)
						bonus.UpdateBonusState(GetCurrentBonusID(), 3);

					CheckPayoutStatus();
				}
				else
				{
					for (; bonus != null; bonus = bonus.nextBonus)
						bonus.UpdateBonusState(GetCurrentBonusID(), 2);
				}
			}

			public override void InitFreeSpinsTriggered ()
			{
				if (bInstaSpinsEnabled)
					return;

				for (MTCoreBonus bonus = firstBonus; bonus != null; bonus = bonus.nextBonus)
					bonus.UpdateBonusState(GetCurrentBonusID(), 0);

				SetInfoTextToBonusID(GetCurrentBonusID());
				// The base free-spin trigger runs after the bonuses and the info text are updated.
				base.InitFreeSpinsTriggered();
			}

			protected override float GetTransitionOutOfFreeSpinModeDuration ()
			{
				return 5;
			}

			public override void OnDestroy ()
			{
				base.OnDestroy();
			}
		#endregion

		#region Reel Helpers
			/// <summary>
			/// Builds [set][reel] arrays with one int each. For example, (2, 5) gives 2 sets of 5
			/// single-element arrays, all zero.
			/// </summary>
			public int[][][] CreateActiveReelStops (int iReelSetCount, int iReelCount)
			{
				int iSetID, iReelID;
				int[][][] reelStops = new int[iReelSetCount][][];

				for (iSetID = 0; iSetID < iReelSetCount; iSetID++)
				{
					reelStops[iSetID] = new int[iReelCount][];

					for (iReelID = 0; iReelID < iReelCount; iReelID++)
						reelStops[iSetID][iReelID] = new int[1];
				}

				return reelStops;
			}

			public int[][] CreateReelStops (int iReelCount)
			{
				int iReelID;
				int[][] reelStops = new int[iReelCount][];

				for (iReelID = 0; iReelID < iReelCount; iReelID++)
					reelStops[iReelID] = new int[1];

				return reelStops;
			}

			/// <summary>
			/// Builds the rect from the first reel's top-left to the last reel's bottom-right, both
			/// taken from the appropriate set. Example: a first reel at (100,50,80,240) and a last
			/// reel at (420,60,80,240) give (100,50,400,250).
			/// </summary>
			protected virtual PhantomRect GetRectForAllReels (int iNumberOfReels)
			{
				PhantomRect firstReelRect = InitReel_GetRect(GetAppropriateReelSetID(), 0);
				PhantomRect lastReelRect = InitReel_GetRect(GetAppropriateReelSetID(), iNumberOfReels - 1);

				PhantomPoint topLeft = new PhantomPoint(firstReelRect.x, firstReelRect.y);
				PhantomPoint bottomRight = new PhantomPoint(lastReelRect.x + lastReelRect.w, lastReelRect.y + lastReelRect.h);

				return new PhantomRect(topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y);
			}

			/// <summary>
			/// Appends at the tail; the first bonus added sets both the head and the tail.
			/// </summary>
			public void AddBonus (MTCoreBonus theBonus)
			{
				if (lastBonus == null)
				{
					firstBonus = theBonus;
					lastBonus = theBonus;
				}
				else
				{
					lastBonus.nextBonus = theBonus;
					lastBonus = theBonus;
				}
			}
		#endregion
		
		#region IGameSupport Implementations
			public bool IsDoingInstaSpins() { return bInstaSpinsEnabled; }
			
			public bool IsDoingSkillStop() { return m_bDoingSkillStop; }
			
			public bool IsDoingFreeSpins() { return m_bDoingFreeSpins; }
			
			public bool IsRetriggered() { return bHasRetriggered; }
			
			public bool IsShowingAsCash() { return m_bShowAsCash;  }
			
			public void SetRetriggered(bool retriggered) { bHasRetriggered = retriggered; }
			
			public RenderStates GetRenderState()
			{
				return m_eRenderState;
			}
			
			public int GetRemainingFreeSpins()
			{
				return m_iNumberOfFreeSpins;
			}
			
			public long GetFreeSpinWinAmount()
			{
				return m_i64FreeSpinWinAmount;
			}

			public long GetFreeSpinOffset()
			{
				return iFreeSpinWinOffset;
			}

			public PhantomSprite GetDummyTimer()
			{
				return pSprite_DummyTimer;
			}
			
			public PhantomSprite GetMainReelPlateSprite()
			{
				return spriteReelPlate;
			}

			public PhantomSprite GetFreeReelPlateSprite()
			{
				return spriteFreeSpinReelPlate;
			}

			public HydraSlotCelebrations GetCelebrationManager()
			{
				return pSlotCelebrationManager;
			}

			public HydraReelSet GetAppropriateReelSet()
			{
				return pListReelSets.At(GetAppropriateReelSetID());
			}
			
            /// <summary>
            /// Returns set 1 during free spins and set 0 otherwise. GetAppropriateReelSet and
            /// GetRectForAllReels both depend on this choice.
            /// </summary>
            public virtual int GetAppropriateReelSetID()
    		{
				if (m_bDoingFreeSpins)
					return 1;
				else
					return 0;
    		}
			
			public void SetWaitForUserInput(bool waitForInput)
			{
				waitForUserInput = waitForInput;
			}
			
			public bool IsWaitingForUserInput()
			{
				return waitForUserInput;
			}

			public long GetBetPerLine()
			{
				return m_iBetPerLine;
			}
			
			public PhantomArrayList<WinningLineInfo> GetDummyPaylines(HydraReelSet pSet)
			{
				return pSet.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, m_bDoingFreeSpins);
			}

			/// <summary>
			/// These explicit interface members forward to the game methods of the same name.
			/// </summary>
			HydraReelSet MTCoreIGameSupport.GetReelSet(int iSetID)
			{
				return GetReelSet(iSetID);
			}

			void MTCoreIGameSupport.SetFreeSpinWinOffset()
			{
				SetFreeSpinWinOffset();
			}

			void MTCoreIGameSupport.CheckPayoutStatus()
			{
				CheckPayoutStatus();
			}
		#endregion
	}

}
