namespace RENNOTIA.Foundation.Slot.Hydra
{
	using System.Collections;

	/// <summary>
	/// The base of the reel games. Load runs the game's init chain (asset maps, math model, paylines,
	/// symbols, reel sets, sprites, celebrations, paycharts, cheats). A spin takes the bet, draws the
	/// stops of the active reel sets through the math model and lets the reels land one after the
	/// other; then the pre-pay bonus queue runs (bonus rounds, free-spin rounds), the active sets are
	/// evaluated and paid, the post-pay queue runs and the spin ends. Free spins play one after the
	/// other without a bet, each with its own queue, until none is left; the rest of the triggering
	/// spin's queue and its pay follow them. The game reports through SlotEventDispatcher and takes
	/// the dashboard's requests from it.
	/// </summary>
	public class HydraReelSlotGame : SlotGame
	{
		public static bool CONFIG_UsingInGameDashboard = true;
		public static bool CONFIG_DashboardControlsPaycharts;
		public static bool CONFIG_ShouldRenderGameBehindPaycharts;

		/// <summary>
		/// Milliseconds each winning line is shown before the next.
		/// </summary>
		protected const float PAYLINE_CYCLE_TIME = 1000f;

		protected Atlas atlas = new Atlas();
		protected PhantomArrayList<AssetMap> assetMapManager = new PhantomArrayList<AssetMap>();
		protected HydraBaseAssetMap assetMap_HydraBase;
		protected PhantomMathModel mathModel;
		protected PaylineConfigData pPaylineConfigData;
		protected PhantomArrayList<HydraReelSet> pListReelSets = new PhantomArrayList<HydraReelSet>();
		protected HydraSlotCelebrations pSlotCelebrationManager;
		protected HydraPaychart m_pPaychartObject;
		protected HydraCheatWindow pCheatWindow;
		protected HydraValueTracker valueTracker = new HydraValueTracker();
		protected int freeSpinsTrackerHandle = -1;
		protected PhantomSprite spriteReelPlate = new PhantomSprite();
		protected PhantomSprite spriteFreeSpinReelPlate = new PhantomSprite();

		protected GameStates   m_eGameState   = GameStates.INSERTING_MONEY;
		protected RenderStates m_eRenderState = RenderStates.SHOWING_REELS;
		protected float m_fStateUpdateTimer;
		protected long  m_iCredits;
		protected long  m_iBetPerLine = 1;
		protected long  m_iPaylinesBetCount;
		protected int   m_iNumberOfPaylines;
		protected long  m_iFeatureBet;
		/// <summary>
		/// The win of the current sequence (a paid spin and the free spins it won).
		/// </summary>
		protected long  m_i64WinAmount;
		protected long  m_i64FreeSpinWinAmount;
		protected long  iFreeSpinWinOffset;
		protected int   m_iNumberOfFreeSpins;
		protected int   m_iFreeSpinsPlayed;
		protected int   m_iLastFreeSpinsID;
		protected bool  m_bDoingFreeSpins;
		protected bool  m_bDoingSkillStop;
		protected bool  m_bPaidOutThisSpin;
		protected bool  m_bShowAsCash;
		protected bool  bDreamWorld;
		protected bool  bInstaSpinsEnabled;
		protected bool  bTestFreeSpins;
		protected SlotMachineDenominations m_eCurrentDenomination = SlotMachineDenominations.PENNY;
		/// <summary>
		/// Milliseconds the first reel spins before it lands.
		/// </summary>
		protected float fFirstReelSpinDuration = 500f;

		PhantomArrayList<BonusInformation> m_pBonusQueue = new PhantomArrayList<BonusInformation>();
		PhantomArrayList<BonusInformation> m_pQueueAfterFreeSpins;
		BonusInformation m_pCurrentBonus;
		BonusInformation m_pFreeSpinsBonus;
		bool  m_bFreeSpinsTaskPending;
		bool  m_bPostPayQueued;
		bool  m_bSpinRequested;
		bool  m_bLoaded;
		float m_fLoadProgress;
		PhantomArrayList<WinningLineInfo> m_pShownLines = new PhantomArrayList<WinningLineInfo>();
		int   m_iShownLine;
		float m_fNextLineTime;

		public override float LoadProgress
		{
			get { return m_fLoadProgress; }
		}

		public override bool DashboardControlsPaycharts
		{
			get { return CONFIG_DashboardControlsPaycharts; }
		}

		public virtual string GetSlotName()
		{
			return GetType().Name;
		}

		#region Loading

		public override IEnumerator Load()
		{
			m_bLoaded       = false;
			m_fLoadProgress = 0f;
			InitializeAssetMaps();
			InitPreAssetVariables();
			for (int i = 0; i < assetMapManager.Size(); i++)
			{
				assetMapManager.At(i).Load();
				m_fLoadProgress = 0.8f * (i + 1) / assetMapManager.Size();
				yield return null;
			}
			InitPostAssetVariables();
			InitMathModel();
			InitPaylineConfigData();
			InitSymbolLists();
			InitReelSets();
			InitPhantomSprites();
			InitCelebrations();
			InitPaycharts();
			InitCheatWindow();
			AddSlotEventListeners();
			m_eGameState    = GameStates.PLACING_BETS;
			m_eRenderState  = RenderStates.SHOWING_REELS;
			m_bLoaded       = true;
			m_fLoadProgress = 1f;
		}

		protected virtual void InitializeAssetMaps()
		{
			assetMap_HydraBase = new HydraBaseAssetMap(atlas);
			assetMapManager.Add(assetMap_HydraBase);
		}

		public virtual void InitPreAssetVariables()
		{
		}

		public virtual void InitPostAssetVariables()
		{
		}

		public virtual void InitMathModel()
		{
		}

		protected virtual void InitPaylineConfigData()
		{
		}

		protected virtual void InitSymbolLists()
		{
		}

		protected virtual void InitReelSets()
		{
			pListReelSets.Clear();
		}

		protected virtual void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
		}

		public virtual void InitPhantomSprites()
		{
		}

		public virtual void InitCelebrations()
		{
			pSlotCelebrationManager = new HydraSlotCelebrations(m_bShowAsCash);
		}

		public virtual void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
		}

		protected virtual void InitCheatWindow()
		{
			pCheatWindow = new HydraCheatWindow(this);
		}

		public virtual PhantomSample GetIntroMusic()
		{
			return null;
		}

		#endregion

		#region Dashboard

		public override void SetCredits(long credits)
		{
			m_iCredits = credits;
		}

		public override void SetBetPerLine(long betPerLine)
		{
			m_iBetPerLine = betPerLine;
			foreach (HydraReelSet set in pListReelSets)
			{
				set.SetBetPerLine(betPerLine);
			}
		}

		/// <summary>
		/// The bet on the paylines bet, with the feature bet (bet like that many more lines) if asked.
		/// </summary>
		public long GetTotalBetAmount(bool bIncludeFeatureBet)
		{
			return m_iBetPerLine * (m_iPaylinesBetCount + (bIncludeFeatureBet ? m_iFeatureBet : 0L));
		}

		/// <summary>
		/// Whether scatters pay on the total bet with the feature bet.
		/// </summary>
		public virtual bool DoesScatterIncludeFeatureBet()
		{
			return false;
		}

		public bool IsDoingFreeSpins()
		{
			return m_bDoingFreeSpins;
		}

		public HydraReelSet GetReelSet(int id)
		{
			return pListReelSets.At(id);
		}

		void SetPaylinesBetCount(long count)
		{
			m_iPaylinesBetCount = System.Math.Max(1L, System.Math.Min(count, m_iNumberOfPaylines));
			foreach (HydraReelSet set in pListReelSets)
			{
				set.SetPaylinesBetCount(m_iPaylinesBetCount);
			}
		}

		protected virtual void AddSlotEventListeners()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, HandleRepeatBetRequest);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL, HandleMaxBetRequest);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL, HandleLineIncrementRequest);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL, HandleLineDecrementRequest);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL, HandlePaychartRequest);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandleNextPaychartRequest);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePreviousPaychartRequest);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandleReturnToGamePaychartRequest);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
		}

		protected virtual void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, HandleRepeatBetRequest);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL, HandleMaxBetRequest);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL, HandleLineIncrementRequest);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL, HandleLineDecrementRequest);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL, HandlePaychartRequest);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandleNextPaychartRequest);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePreviousPaychartRequest);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandleReturnToGamePaychartRequest);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
		}

		/// <summary>
		/// Spin while betting; while the reels spin it stops them; while paying it ends the count-up.
		/// </summary>
		void HandleRepeatBetRequest(SlotEvent e)
		{
			switch (m_eGameState)
			{
				case GameStates.PLACING_BETS:
					if (m_eRenderState == RenderStates.SHOWING_REELS && !m_bDoingFreeSpins) { m_bSpinRequested = true; }
					break;
				case GameStates.SPINNING_REELS:
					DoSkillStop();
					break;
				case GameStates.SHOWING_PAYOUTS:
					pSlotCelebrationManager.FinishCountup();
					break;
			}
		}

		void HandleMaxBetRequest(SlotEvent e)
		{
			if (m_eGameState != GameStates.PLACING_BETS || m_bDoingFreeSpins) { return; }
			SetPaylinesBetCount(m_iNumberOfPaylines);
			m_bSpinRequested = true;
		}

		void HandleLineIncrementRequest(SlotEvent e)
		{
			if (m_eGameState == GameStates.PLACING_BETS && !m_bDoingFreeSpins) { SetPaylinesBetCount(m_iPaylinesBetCount + 1); }
		}

		void HandleLineDecrementRequest(SlotEvent e)
		{
			if (m_eGameState == GameStates.PLACING_BETS && !m_bDoingFreeSpins) { SetPaylinesBetCount(m_iPaylinesBetCount - 1); }
		}

		void HandlePaychartRequest(SlotEvent e)
		{
			if (m_eGameState != GameStates.PLACING_BETS || m_eRenderState != RenderStates.SHOWING_REELS) { return; }
			m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
			m_pPaychartObject.Open();
		}

		void HandleNextPaychartRequest(SlotEvent e)
		{
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS) { return; }
			m_pPaychartObject.NextPage();
			HandleNextPaychart(e);
		}

		void HandlePreviousPaychartRequest(SlotEvent e)
		{
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS) { return; }
			m_pPaychartObject.PreviousPage();
			HandlePreviousPaychart(e);
		}

		void HandleReturnToGamePaychartRequest(SlotEvent e)
		{
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS) { return; }
			m_eRenderState = RenderStates.SHOWING_REELS;
			HandleReturnToGamePaychart(e);
		}

		public virtual void HandleNextPaychart(SlotEvent e)
		{
		}

		public virtual void HandlePreviousPaychart(SlotEvent e)
		{
		}

		public virtual void HandleReturnToGamePaychart(SlotEvent e)
		{
		}

		public virtual void HandleSpinStarted(SlotEvent e)
		{
		}

		protected virtual void HandleShowWinningLine(SlotEvent e)
		{
		}

		#endregion

		#region Frame

		void Update()
		{
			if (m_bLoaded) { UpdateGame(); }
		}

		void OnDestroy()
		{
			RemoveSlotEventListeners();
		}

		public virtual void UpdateGame()
		{
			HydraTime.Update();
			UpdateGameState();
			if (m_eRenderState != RenderStates.SHOWING_BONUS) { RenderGameLayers(); }
			pSlotCelebrationManager.Update();
			BroadcastDashInfo();
		}

		void BroadcastDashInfo()
		{
			bool betting = m_eGameState == GameStates.PLACING_BETS && !m_bDoingFreeSpins;
			SlotEventDispatcher.Broadcast(new SlotEventDashInfo((int)m_iPaylinesBetCount, m_iBetPerLine, GetTotalBetAmount(true), m_iCredits,
				m_i64WinAmount, m_iNumberOfFreeSpins, betting, m_eRenderState == RenderStates.SHOWING_REELS, m_bDoingFreeSpins, "",
				!m_bDoingSkillStop, betting, m_eGameState == GameStates.SPINNING_REELS, m_iNumberOfPaylines));
		}

		public virtual void UpdateGameState()
		{
			switch (m_eGameState)
			{
				case GameStates.PLACING_BETS:
					UpdatePlacingBetsState();
					break;
				case GameStates.SPINNING_REELS:
					UpdateSpinningReelsState();
					break;
				case GameStates.SHOWING_PAYOUTS:
					UpdatePayingOutState();
					break;
				case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
					UpdateFreeSpinsTriggeredState();
					break;
				case GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED:
					UpdateFinishFreeSpinsTriggeredState();
					break;
				case GameStates.SHOWING_BONUS_TRIGGERED:
					UpdateBonusTriggeredState();
					break;
				case GameStates.TRANSITION_OUT_OF_BONUS:
					UpdateTransitionOutOfBonusRound();
					break;
			}
			switch (m_eRenderState)
			{
				case RenderStates.SHOWING_REELS:
					UpdateGameLayers();
					break;
				case RenderStates.SHOWING_PAYCHARTS:
					UpdateGameLayers();
					UpdatePaycharts();
					break;
				case RenderStates.SHOWING_BONUS:
					UpdateBonus();
					break;
			}
		}

		protected virtual void UpdateGameLayers()
		{
			UpdatePreSymbolLayer();
			UpdateSymbolOverlayLayer();
			UpdatePaylineOverlayLayer();
			UpdateGameOverlayLayer();
			spriteReelPlate.Update();
			spriteFreeSpinReelPlate.Update();
		}

		protected void RenderGameLayers()
		{
			RenderPreSymbolLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineOverlayLayer();
			RenderGameOverlay();
			pSlotCelebrationManager.DrawMainAreaCelebrations();
		}

		public virtual void UpdatePreSymbolLayer()
		{
		}

		public virtual void RenderPreSymbolLayer()
		{
		}

		public virtual void UpdateSymbolOverlayLayer()
		{
		}

		public virtual void RenderSymbolOverlayLayer()
		{
		}

		public virtual void UpdatePaylineOverlayLayer()
		{
		}

		public virtual void RenderPaylineOverlayLayer()
		{
		}

		public virtual void UpdateGameOverlayLayer()
		{
		}

		public virtual void RenderGameOverlay()
		{
		}

		protected void UpdatePaycharts()
		{
			m_pPaychartObject.Update();
		}

		#endregion

		#region Spin

		protected void UpdatePlacingBetsState()
		{
			if (!m_bSpinRequested) { return; }
			m_bSpinRequested = false;
			StartSpin();
		}

		/// <summary>
		/// A paid spin takes the total bet from the credits; a free spin takes one of the free spins.
		/// </summary>
		protected void StartSpin()
		{
			if (!m_bDoingFreeSpins)
			{
				long bet = GetTotalBetAmount(true);
				if (m_iCredits < bet)
				{
					SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.INSUFFICIENT_FUNDS_BET));
					return;
				}
				m_iCredits -= bet;
			}
			else
			{
				m_iNumberOfFreeSpins--;
			}
			ResetSpinBasedVariables();
			ClearOverlaysAndSetSymbolTypes();
			m_eGameState = GameStates.SPINNING_REELS;
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.SPIN_STARTED));
			SpinActiveReels();
			SetupPostSpinVariables();
		}

		protected virtual void ResetSpinBasedVariables()
		{
			m_bPaidOutThisSpin = false;
			m_bPostPayQueued   = false;
			m_bDoingSkillStop  = false;
			m_pBonusQueue      = new PhantomArrayList<BonusInformation>();
			ClearWinningLines();
			EndPaylineCycling();
			pSlotCelebrationManager.StopCelebrations();
			if (!m_bDoingFreeSpins)
			{
				m_i64WinAmount = 0;
				pSlotCelebrationManager.ResetWinAmount();
			}
		}

		public virtual void ClearOverlaysAndSetSymbolTypes()
		{
		}

		/// <summary>
		/// Rebuilds the strips for this spin and spins each active reel set; its first reel lands
		/// after fFirstReelSpinDuration, the others as the landings chain.
		/// </summary>
		public virtual void SpinActiveReels()
		{
			mathModel.ResetReelProbs(m_bDoingFreeSpins);
			foreach (HydraReelSet set in pListReelSets)
			{
				if (!set.IsActive()) { continue; }
				if (set.GetReelSetID() < mathModel.GetNumberOfReelSets())
				{
					set.SetReelProbs(mathModel.GetReelProbsForSet(set.GetReelSetID()));
				}
				set.SpinReels(mathModel);
				set.StopReel(0, fFirstReelSpinDuration);
			}
		}

		public virtual void SetupPostSpinVariables()
		{
		}

		public virtual void HandleReelLandedEvent(int reelSetID, int reelID)
		{
		}

		public virtual void DoSkillStop()
		{
			m_bDoingSkillStop = true;
			foreach (HydraReelSet set in pListReelSets)
			{
				if (set.IsActive()) { set.DoSkillStop(); }
			}
		}

		protected void UpdateSpinningReelsState()
		{
			bool spinning = false;
			foreach (HydraReelSet set in pListReelSets)
			{
				if (!set.IsActive()) { continue; }
				set.Update();
				spinning |= set.IsSpinning();
			}
			if (spinning) { return; }
			m_pBonusQueue = new PhantomArrayList<BonusInformation>();
			AddPrePayBonusRoundsToQueue(m_pBonusQueue);
			CheckPayoutStatus();
		}

		public virtual int GetMultiplierForPayout()
		{
			return 1;
		}

		/// <summary>
		/// Evaluates the active reel sets and pays their wins: the credits, the payout events and the
		/// celebration; the broadcasting set's lines are shown one after the other.
		/// </summary>
		protected void PayOut()
		{
			m_bPaidOutThisSpin = true;
			m_bPostPayQueued   = false;
			long totalBet = GetTotalBetAmount(true);
			long won = 0;
			m_pShownLines = new PhantomArrayList<WinningLineInfo>();
			foreach (HydraReelSet set in pListReelSets)
			{
				if (!set.IsActive()) { continue; }
				won += set.EvaluateWinningLines(GetTotalBetAmount(DoesScatterIncludeFeatureBet()), m_iBetPerLine, m_bDoingFreeSpins);
				foreach (WinningLineInfo line in set.GetCurrentWinningLines())
				{
					if (line.winningLineType == WinningLineTypes.SCATTER)
					{
						SlotEventDispatcher.Broadcast(new SlotEventScatterPay(line.winningSymbolCount, m_bDoingFreeSpins, line.creditsWon));
					}
					else if (line.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
					{
						SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.LINE_PAY));
					}
					if (set.DoBroadcastLineInfo() && line.creditsWon > 0) { m_pShownLines.Add(line); }
				}
			}
			m_iCredits     += won;
			m_i64WinAmount += won;
			if (m_bDoingFreeSpins) { m_i64FreeSpinWinAmount += won; }
			SlotEventDispatcher.Broadcast(new SlotEventPayout(won, totalBet, m_eCurrentDenomination, bDreamWorld, m_bDoingFreeSpins, !m_bDoingFreeSpins));
			if (won > 0) { pSlotCelebrationManager.SlotPaidOut(won, totalBet, m_eCurrentDenomination, bDreamWorld, m_bDoingFreeSpins, !m_bDoingFreeSpins); }
			m_iShownLine = -1;
			ShowNextWinningLine();
			m_eGameState = GameStates.SHOWING_PAYOUTS;
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS() + (m_pShownLines.Size() > 0 ? PAYLINE_CYCLE_TIME : 0f);
		}

		void ShowNextWinningLine()
		{
			if (m_pShownLines.Size() == 0) { return; }
			m_iShownLine    = (m_iShownLine + 1) % m_pShownLines.Size();
			m_fNextLineTime = PhantomUtil.PhantomGetTimeMS() + PAYLINE_CYCLE_TIME;
			SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(m_pShownLines, m_iShownLine));
		}

		protected void EndPaylineCycling()
		{
			m_pShownLines = new PhantomArrayList<WinningLineInfo>();
		}

		protected void ClearWinningLines()
		{
			foreach (HydraReelSet set in pListReelSets)
			{
				set.ClearWinningLines();
			}
		}

		/// <summary>
		/// Cycles the winning lines until the count-up is over (at least one line's time), then runs the
		/// post-pay queue and ends the spin.
		/// </summary>
		protected void UpdatePayingOutState()
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			if (m_pShownLines.Size() > 1 && now >= m_fNextLineTime) { ShowNextWinningLine(); }
			if (pSlotCelebrationManager.IsCountingUp() || now < m_fStateUpdateTimer) { return; }
			if (!m_bPostPayQueued)
			{
				m_bPostPayQueued = true;
				AddPostPayBonusRoundsToQueue(m_pBonusQueue);
				if (m_pBonusQueue.Size() > 0)
				{
					StartNextBonusTask();
					return;
				}
			}
			FinishSpin();
		}

		/// <summary>
		/// A free spin is followed by the next one, or by the way out of free spins; a paid spin ends.
		/// </summary>
		void FinishSpin()
		{
			EndPaylineCycling();
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.SPIN_ENDED));
			if (!m_bDoingFreeSpins)
			{
				m_eGameState = GameStates.PLACING_BETS;
				return;
			}
			if (m_iNumberOfFreeSpins > 0)
			{
				m_eGameState        = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				return;
			}
			TransitionOutOfFreeSpins();
		}

		#endregion

		#region Bonus queue

		protected virtual void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		}

		protected virtual void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		}

		protected void AddBonusToQueue(BonusInformation pBonusInfo, PhantomArrayList<BonusInformation> theQueue)
		{
			theQueue.Add(pBonusInfo);
		}

		/// <summary>
		/// The id of the bonus task running (during free spins, the free-spin round's), or -1.
		/// </summary>
		public int GetCurrentBonusID()
		{
			return m_pCurrentBonus != null ? m_pCurrentBonus.iUniqueID : -1;
		}

		/// <summary>
		/// The current task is over: the next task of the queue starts, else the spin is paid, else it
		/// ends. After free spins the triggering spin's queue goes on.
		/// </summary>
		public void CheckPayoutStatus()
		{
			if (m_pCurrentBonus != null && m_pCurrentBonus.eTaskType == BonusRoundTasks.BONUS)
			{
				m_eRenderState = RenderStates.SHOWING_REELS;
				SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.BONUS_ENDED));
			}
			m_pCurrentBonus = m_bDoingFreeSpins ? m_pFreeSpinsBonus : null;
			if (!m_bDoingFreeSpins && m_pQueueAfterFreeSpins != null)
			{
				m_pBonusQueue          = m_pQueueAfterFreeSpins;
				m_pQueueAfterFreeSpins = null;
				m_pFreeSpinsBonus      = null;
			}
			if (m_pBonusQueue.Size() > 0)
			{
				StartNextBonusTask();
			}
			else if (!m_bPaidOutThisSpin)
			{
				PayOut();
			}
			else
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
			}
		}

		/// <summary>
		/// A bonus round is shown triggered first; a free-spin round starts in the next bonus update.
		/// </summary>
		void StartNextBonusTask()
		{
			m_pCurrentBonus = m_pBonusQueue.At(0);
			m_pBonusQueue.RemoveAt(0);
			if (m_pCurrentBonus.eTaskType == BonusRoundTasks.FREE_SPINS)
			{
				m_bFreeSpinsTaskPending = true;
				m_eGameState   = GameStates.DOING_BONUS;
				m_eRenderState = RenderStates.SHOWING_BONUS;
				return;
			}
			m_eGameState        = GameStates.SHOWING_BONUS_TRIGGERED;
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS() + m_pCurrentBonus.fTimeToShowTriggered;
		}

		protected void UpdateBonusTriggeredState()
		{
			if (PhantomUtil.PhantomGetTimeMS() < m_fStateUpdateTimer) { return; }
			m_eGameState   = GameStates.DOING_BONUS;
			m_eRenderState = RenderStates.SHOWING_BONUS;
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.BONUS_STARTED));
			InitBonus();
		}

		public virtual void InitBonus()
		{
		}

		/// <summary>
		/// Runs each frame of a bonus; the game's override tells when its round is over
		/// (CheckPayoutStatus). A free-spin round starts here.
		/// </summary>
		public virtual void UpdateBonus()
		{
			if (m_bFreeSpinsTaskPending) { StartFreeSpins(); }
		}

		protected void UpdateTransitionOutOfBonusRound()
		{
			if (PhantomUtil.PhantomGetTimeMS() >= m_fStateUpdateTimer) { CheckPayoutStatus(); }
		}

		#endregion

		#region Free spins

		void StartFreeSpins()
		{
			m_bFreeSpinsTaskPending = false;
			m_pFreeSpinsBonus       = m_pCurrentBonus;
			if (!m_bDoingFreeSpins)
			{
				m_pQueueAfterFreeSpins = m_pBonusQueue;
				m_pBonusQueue          = new PhantomArrayList<BonusInformation>();
				m_bDoingFreeSpins      = true;
				m_i64FreeSpinWinAmount = 0;
				m_iFreeSpinsPlayed     = 0;
				m_iLastFreeSpinsID++;
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted(iFreeSpinWinOffset));
				CalibrateFreeSpins();
			}
			AdjustNumberOfFreeSpins(m_pFreeSpinsBonus.iFreeSpinCount, false);
			if (SlotGame.CONFIG_AntiCheatEnabled) { freeSpinsTrackerHandle = valueTracker.TrackValue(m_iNumberOfFreeSpins); }
			m_eRenderState      = RenderStates.SHOWING_REELS;
			m_eGameState        = GameStates.SHOWING_FREE_SPINS_TRIGGERED;
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS() + m_pFreeSpinsBonus.fTimeToShowTriggered;
		}

		/// <summary>
		/// The win the free spins add to: what the sequence has won before them.
		/// </summary>
		protected void SetFreeSpinWinOffset()
		{
			iFreeSpinWinOffset = m_i64WinAmount;
		}

		public void AdjustNumberOfFreeSpins(int iCount, bool bRetrigger)
		{
			m_iNumberOfFreeSpins += iCount;
		}

		protected void AdjustFreeSpinStats()
		{
			m_iFreeSpinsPlayed = 0;
		}

		protected void ResetFreeSpinSpecificVariables()
		{
			m_iNumberOfFreeSpins = 0;
		}

		protected void UpdateFreeSpinsTriggeredState()
		{
			if (PhantomUtil.PhantomGetTimeMS() < m_fStateUpdateTimer) { return; }
			m_eGameState        = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Starts the next free spin.
		/// </summary>
		protected void UpdateFinishFreeSpinsTriggeredState()
		{
			if (PhantomUtil.PhantomGetTimeMS() < m_fStateUpdateTimer) { return; }
			m_iFreeSpinsPlayed++;
			StartSpin();
		}

		public virtual void CalibrateFreeSpins()
		{
		}

		public virtual void CalibrateNormalSpins()
		{
		}

		public void FadeToFreeSpinReelPlate(float fDuration)
		{
			spriteFreeSpinReelPlate.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, fDuration);
			spriteReelPlate.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, fDuration);
		}

		public void FadeBackToBaseReelPlate(float fDuration)
		{
			spriteFreeSpinReelPlate.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, fDuration);
			spriteReelPlate.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, fDuration);
		}

		/// <summary>
		/// The last free spin is over; the free spins end once the round's transition time is over.
		/// </summary>
		public virtual void TransitionOutOfFreeSpins()
		{
			m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
			ResetFreeSpinSpecificVariables();
			EndPaylineCycling();
			ClearWinningLines();
			if (SlotGame.CONFIG_AntiCheatEnabled) { valueTracker.RemoveTrackedValue(freeSpinsTrackerHandle); }
			HydraTime.StartTimer(m_pFreeSpinsBonus.fTimeToTransitionOutOf, false, -1, UpdateTransitionOutOfFreeSpinMode);
		}

		public virtual void UpdateTransitionOutOfFreeSpinMode()
		{
			m_bDoingFreeSpins = false;
			AdjustFreeSpinStats();
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));
			ClearWinningLines();
			CalibrateNormalSpins();
			m_bPaidOutThisSpin = false;
			CheckPayoutStatus();
		}

		#endregion
	}
}
