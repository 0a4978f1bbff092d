namespace RENNOTIA.Foundation.Slot.Hydra
{
	using System.Collections;
	using System.Collections.Generic;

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
		public static long CONFIG_defaultBetPerLine = 1;
		public static bool CONFIG_ShowTestingHelpers;
		/// <summary>
		/// The art's resolution (2: high).
		/// </summary>
		public static int  CONFIG_GraphicsMode;

		/// <summary>
		/// Milliseconds each winning line is shown before the next.
		/// </summary>
		protected const float PAYLINE_CYCLE_TIME = 1000f;

		protected Atlas atlas = new Atlas();
		protected PhantomArrayList<AssetMap> assetMapManager = new PhantomArrayList<AssetMap>();
		protected HydraBaseAssetMap assetMap_HydraBase;
		protected PhantomMathModel mathModel;
		protected PaylineConfigData pPaylineConfigData;
		protected PaylineConfiguration pPaylineConfiguration;
		/// <summary>
		/// The screen rects every game has (the nudging meter box first); a game may replace them.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_HydraBaseCoords = new PhantomArrayList<PhantomRect>();
		/// <summary>
		/// The screen rects of the paycharts (four); a game may replace them.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_HydraPaychartCoords = new PhantomArrayList<PhantomRect>();
		/// <summary>
		/// Per symbol index, the rank the game gives its symbol (-1: none).
		/// </summary>
		protected int[] iSymbolRank;
		protected HydraPaylineRenderer paylineRenderer;
		/// <summary>
		/// The box darkening the reels under a bonus's presentation.
		/// </summary>
		protected PhantomSprite pSprite_BlackBox = new PhantomSprite();
		/// <summary>
		/// The borders around the reel plate.
		/// </summary>
		protected PhantomSprite[] pSprites_ReelPlateBorders = new PhantomSprite[4];
		protected int m_iNumberOfPaycharts;
		protected PhantomTexture reelPlateDrawable;
		protected PhantomTexture freeSpinReelPlateDrawable;
		protected PhantomSample m_pSampleStoryBoardMusic;
		/// <summary>
		/// Milliseconds between the reels landing on a skill stop.
		/// </summary>
		protected float m_fSkillStopDelay;
		protected PhantomRect pRect_CheatSubregion = new PhantomRect();
		protected bool  bIsCheatingReels;
		protected bool  bHaveHandledInputEvent;
		protected float fCheatLastYPos;
		/// <summary>
		/// The reel set and reel being dragged by the reel cheat.
		/// </summary>
		protected int[] cheatReel = new int[] { -1, -1 };
		protected PhantomArrayList<HydraReelSet> pListReelSets = new PhantomArrayList<HydraReelSet>();
		protected HydraSlotCelebrations pSlotCelebrationManager;
		protected HydraPaychart m_pPaychartObject;
		protected HydraCheatWindow pCheatWindow;
		protected HydraDashboard pDashboard;
		protected HydraValueTracker valueTracker = new HydraValueTracker();
		protected int freeSpinsTrackerHandle = -1;
		protected PhantomSprite spriteReelPlate = new PhantomSprite();
		protected PhantomSprite spriteFreeSpinReelPlate = new PhantomSprite();
		/// <summary>
		/// Plays the intro music by the sound actions queued on it.
		/// </summary>
		protected PhantomSprite pSprite_IntroMusicController = new PhantomSprite();
		/// <summary>
		/// The actions queued to run on the game, each frame.
		/// </summary>
		protected HydraActionQueue pHydraActionQueue = new HydraActionQueue();
		/// <summary>
		/// The game takes no input (from DISABLE_INPUT until ENABLE_INPUT).
		/// </summary>
		protected bool   bInputDisabled;
		/// <summary>
		/// The message the dashboard shows.
		/// </summary>
		protected string m_strEncouragementText = "";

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
		/// <summary>
		/// What the bonus round running has won; it is paid with the round's line when the round ends.
		/// </summary>
		protected long  m_i64BonusWinAmount;
		protected long  iFreeSpinWinOffset;
		/// <summary>
		/// Milliseconds each winning line is shown before the next.
		/// </summary>
		protected float m_fPaylineCycleRate = PAYLINE_CYCLE_TIME;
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
		/// <summary>
		/// Set once the spin's winning lines have all been shown.
		/// </summary>
		protected bool  m_bShownAllWinningPaylines;
		protected SlotMachineDenominations m_eCurrentDenomination = SlotMachineDenominations.PENNY;
		/// <summary>
		/// Milliseconds the first reel spins before it lands.
		/// </summary>
		protected float fFirstReelSpinDuration = 500f;
		/// <summary>
		/// Whether the math model evaluates the spins (a HydraPhantomMathModel's frames): each
		/// result of a spin goes through dResultInterpreter, and the reel sets land on its stops.
		/// </summary>
		protected bool bEvaluatePayoutsInMathModel;
		public delegate void DelegateResultInterpreter(IResult rIn);
		protected List<DelegateResultInterpreter> dResultInterpreter = new List<DelegateResultInterpreter>();

		PhantomArrayList<BonusInformation> m_pBonusQueue = new PhantomArrayList<BonusInformation>();
		PhantomArrayList<BonusInformation> m_pQueueAfterFreeSpins;
		BonusInformation m_pCurrentBonus;
		BonusInformation m_pFreeSpinsBonus;
		/// <summary>
		/// The line that shows what the last free spins paid, paid with the spin that won them.
		/// </summary>
		WinningLineInfo m_pFreeSpinsLine;
		bool  m_bFreeSpinsTaskPending;
		bool  m_bRunningFreeSpinsTasks;
		bool  m_bShowTestingHelpers;
		bool  m_bPostPayQueued;
		bool  m_bSpinRequested;
		bool  m_bReelProbsDrawnForSpin;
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
			Init();
			InitializeAssetMaps();
			InitPreAssetVariables();
			for (int i = 0; i < assetMapManager.Size(); i++)
			{
				assetMapManager.At(i).Load();
				m_fLoadProgress = 0.8f * (i + 1) / assetMapManager.Size();
				yield return null;
			}
			InitMathModel();
			InitPaylineConfigData();
			InitPaylineRenderer();
			InitCoords();
			InitSymbolRanks();
			InitSymbolLists();
			InitReelSets();
			InitPhantomTextures();
			InitPhantomSprites();
			InitPhantomSamples();
			InitDashboard();
			InitInfotexts();
			InitCelebrations();
			pSlotCelebrationManager.AddSlotEventListeners();
			InitPostAssetVariables();
			InitPaycharts();
			InitCheatWindow();
			InitInterpreters();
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

		public virtual void InitPaylineRenderer()
		{
		}

		protected virtual void InitCoords()
		{
			InitBaseGameCoords();
			InitPaychartCoords();
		}

		protected virtual void InitBaseGameCoords()
		{
			pList_HydraBaseCoords.Clear();
			pList_HydraBaseCoords.Add(new PhantomRect());
		}

		protected virtual void InitPaychartCoords()
		{
			pList_HydraPaychartCoords.Clear();
			for (int i = 0; i < 4; i++) { pList_HydraPaychartCoords.Add(new PhantomRect()); }
		}

		/// <summary>
		/// No symbol has a rank until the game gives it one.
		/// </summary>
		protected virtual void InitSymbolRanks()
		{
			iSymbolRank = new int[32];
			for (int i = 0; i < iSymbolRank.Length; i++) { iSymbolRank[i] = -1; }
		}

		public virtual void InitPhantomTextures()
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

		/// <summary>
		/// The game is being loaded: it sets itself up before its assets.
		/// </summary>
		public virtual void Init()
		{
		}

		public virtual void InitPhantomSamples()
		{
		}

		/// <summary>
		/// The dashboard drawn in the game (pDashboard), when the game uses one; a game may set its own.
		/// </summary>
		protected virtual void InitDashboard()
		{
			if (CONFIG_UsingInGameDashboard) { pDashboard = new HydraDashboard(); }
		}

		/// <summary>
		/// The texts the game shows over its reels.
		/// </summary>
		public virtual void InitInfotexts()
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
			if (pSlotCelebrationManager != null) { pSlotCelebrationManager.SetBetPerLine(betPerLine); }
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
		/// The feature bet, in lines bet on top of the paylines.
		/// </summary>
		public long FeatureBet { get { return m_iFeatureBet; } }

		/// <summary>
		/// The bet on all the paylines, with the feature bet if asked.
		/// </summary>
		public long GetMaxTotalBetAmount(bool bIncludeFeatureBet)
		{
			return m_iBetPerLine * (m_iNumberOfPaylines + (bIncludeFeatureBet ? m_iFeatureBet : 0L));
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

		public int GetSymbolImageIndex(int iReelSet, int iReel, int iRow)
		{
			return pListReelSets.At(iReelSet).GetSymbolImageIndex(iReel, iRow);
		}

		public PhantomPoint GetSymbolMidPosition(int iReelSet, int iReel, int iRow)
		{
			return pListReelSets.At(iReelSet).GetSymbolMidPosition(iReel, iRow);
		}

		/// <summary>
		/// What the reels of the active sets would pay now (without keeping their wins).
		/// </summary>
		public long GetDummyTotalWinAmount()
		{
			long won = 0;
			foreach (HydraReelSet set in pListReelSets)
			{
				if (!set.IsActive()) { continue; }
				foreach (WinningLineInfo line in set.GetDummyPaylines(GetTotalBetAmount(DoesScatterIncludeFeatureBet()), m_iBetPerLine, m_bDoingFreeSpins))
				{
					won += line.creditsWon;
				}
			}
			return won;
		}

		/// <summary>
		/// How many of the visible rows of the set's reel show the symbol.
		/// </summary>
		public int GetNumberOfSymbolsOnReel(int iReelSet, int iReel, int iSymbolIndex)
		{
			return pListReelSets.At(iReelSet).GetNumberOfSymbolsOnReel(iReel, iSymbolIndex);
		}

		void SetPaylinesBetCount(long count)
		{
			m_iPaylinesBetCount = System.Math.Max(1L, System.Math.Min(count, m_iNumberOfPaylines));
			foreach (HydraReelSet set in pListReelSets)
			{
				set.SetPaylinesBetCount(m_iPaylinesBetCount);
			}
		}

		public virtual void AddSlotEventListeners()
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
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DISABLE_INPUT, HandleInputEvent);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.ENABLE_INPUT, HandleInputEvent);
		}

		public virtual void RemoveSlotEventListeners()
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
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DISABLE_INPUT, HandleInputEvent);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.ENABLE_INPUT, HandleInputEvent);
		}

		void HandleInputEvent(SlotEvent e)
		{
			bInputDisabled = e.eventType == SlotEventTypes.DISABLE_INPUT;
		}

		/// <summary>
		/// Spin while betting; while the reels spin it stops them; while paying it ends the count-up.
		/// </summary>
		/// <summary>
		/// Acts as the player's request would (PLAY_REPEAT_BET: the spin button).
		/// </summary>
		protected void FireAction(SlotActions action)
		{
			if (action == SlotActions.PLAY_REPEAT_BET) { HandleRepeatBetRequest(null); }
		}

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
			HandleShowPaycharts(e);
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
			HandleClosePaycharts(e);
		}

		/// <summary>
		/// The paycharts are opening, at the dashboard's request.
		/// </summary>
		public virtual void HandleShowPaycharts(SlotEvent e)
		{
			HandleOpenPaycharts();
		}

		/// <summary>
		/// The paycharts are opening.
		/// </summary>
		public virtual void HandleOpenPaycharts()
		{
		}

		/// <summary>
		/// The paycharts have closed.
		/// </summary>
		public virtual void HandleClosePaycharts(SlotEvent e)
		{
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

		public virtual void OnDestroy()
		{
			StopAllAmbientSounds();
			RemoveSlotEventListeners();
			pSlotCelebrationManager.RemoveSlotEventListeners();
		}

		public virtual void UpdateGame()
		{
			pHydraActionQueue.Update(this);
			UpdateTimers();
			UpdateSlot();
			BroadcastDashInfo();
		}

		/// <summary>
		/// The game's timers run on.
		/// </summary>
		protected void UpdateTimers()
		{
			HydraTime.Update();
		}

		/// <summary>
		/// One frame of the slot: the cheats' input, the state, the objects, the layers, the dashboard
		/// and the celebrations.
		/// </summary>
		protected void UpdateSlot()
		{
			HandleCheatInput();
			UpdateGameState();
			UpdateGameObjects();
			if (m_eRenderState != RenderStates.SHOWING_BONUS) { RenderGameLayers(); } else { RenderBonusRound(); }
			RenderDashboard();
			pSlotCelebrationManager.Update();
		}

		void BroadcastDashInfo()
		{
			bool betting = m_eGameState == GameStates.PLACING_BETS && !m_bDoingFreeSpins;
			SlotEventDispatcher.Broadcast(new SlotEventDashInfo((int)m_iPaylinesBetCount, m_iBetPerLine, GetTotalBetAmount(true), m_iCredits,
				m_i64WinAmount, m_iNumberOfFreeSpins, betting, m_eRenderState == RenderStates.SHOWING_REELS, m_bDoingFreeSpins, m_strEncouragementText,
				!m_bDoingSkillStop, OkToFireCashOut(), m_eGameState == GameStates.SPINNING_REELS, m_iNumberOfPaylines));
		}

		/// <summary>
		/// Whether the player may cash out now: while betting, outside free spins.
		/// </summary>
		protected virtual bool OkToFireCashOut()
		{
			return m_eGameState == GameStates.PLACING_BETS && !m_bDoingFreeSpins;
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
					// A pending free-spin round starts here, also for a game whose bonus update
					// does not call the base one.
					if (m_bFreeSpinsTaskPending) { StartFreeSpins(); } else { UpdateBonus(); }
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

		protected virtual void RenderGameLayers()
		{
			RenderReelPlateLayer();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineOverlayLayer();
			RenderGameOverlay();
			RenderGameLogoAndInfoBanners();
			pSlotCelebrationManager.DrawMainAreaCelebrations();
		}

		public virtual void RenderBonusRound()
		{
		}

		/// <summary>
		/// Draws the in-game dashboard, when there is one.
		/// </summary>
		protected virtual void RenderDashboard()
		{
			if (pDashboard != null) { pDashboard.Draw(); }
		}

		/// <summary>
		/// Shows the reel plate of the mode being played.
		/// </summary>
		public virtual void UpdateReelPlateLayer()
		{
			spriteReelPlate.SetFadeLevel(m_bDoingFreeSpins ? 0f : 1f);
			spriteFreeSpinReelPlate.SetFadeLevel(m_bDoingFreeSpins ? 1f : 0f);
		}

		public virtual void RenderReelPlateLayer()
		{
			spriteReelPlate.Draw();
			spriteFreeSpinReelPlate.Draw();
			foreach (PhantomSprite border in pSprites_ReelPlateBorders)
			{
				if (border != null) { border.Draw(); }
			}
		}

		/// <summary>
		/// The rect the reel plate is drawn in (the first of the base rects).
		/// </summary>
		protected PhantomRect GetReelPlateDrawRect()
		{
			return pList_HydraBaseCoords.At(0);
		}

		/// <summary>
		/// The reel plate's border at the index shows the texture, centred on the point.
		/// </summary>
		protected void InitBorderSprite(int iIndex, PhantomTexture pTexture, PhantomPoint pPoint_Mid)
		{
			pSprites_ReelPlateBorders[iIndex] = new PhantomSprite();
			pSprites_ReelPlateBorders[iIndex].CreateFromPhantomTexture(pTexture);
			pSprites_ReelPlateBorders[iIndex].SetMidPosition(pPoint_Mid);
		}

		public virtual void RenderSymbolsLayer()
		{
			foreach (HydraReelSet set in pListReelSets)
			{
				if (set.IsActive()) { set.Render(); }
			}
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

		public virtual void RenderGameLogoAndInfoBanners()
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
			// The math of the spin is drawn first, so the game sets its spin up on it.
			mathModel.ResetReelProbs(m_bDoingFreeSpins);
			m_bReelProbsDrawnForSpin = true;
			ResetSpinBasedVariables();
			ClearOverlaysAndSetSymbolTypes();
			m_eGameState = GameStates.SPINNING_REELS;
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.SPIN_STARTED));
			StartStoryboardMusic(0f);
			SetAllReelsToSpin();
			m_bReelProbsDrawnForSpin = false;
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
		/// Rebuilds the strips (unless the spin starting has drawn them) and spins each active reel set; its first reel lands
		/// after fFirstReelSpinDuration, the others as the landings chain.
		/// </summary>
		public virtual void SpinActiveReels()
		{
			if (!m_bReelProbsDrawnForSpin) { mathModel.ResetReelProbs(m_bDoingFreeSpins); }
			if (bEvaluatePayoutsInMathModel) { BuildResultsInMathModel(); }
			foreach (HydraReelSet set in pListReelSets)
			{
				if (!set.IsActive()) { continue; }
				if (set.GetReelSetID() < mathModel.GetNumberOfReelSets())
				{
					set.SetReelProbs(mathModel.GetReelProbsForSet(set.GetReelSetID()));
				}
				set.SpinAllReels(fFirstReelSpinDuration, mathModel);
			}
		}

		/// <summary>
		/// Spins the active reel sets (a spin of the game, or a bonus's own spin).
		/// </summary>
		public virtual void SetAllReelsToSpin()
		{
			SpinActiveReels();
		}

		public bool AreAnyReelsSpinning()
		{
			foreach (HydraReelSet set in pListReelSets)
			{
				if (set.IsActive() && set.IsSpinning()) { return true; }
			}
			return false;
		}

		public virtual void SetupPostSpinVariables()
		{
		}

		public virtual void HandleReelLandedEvent(int reelSetID, int reelID)
		{
		}

		public virtual bool OkayToDoSkillStop()
		{
			return m_eGameState == GameStates.SPINNING_REELS && !m_bDoingSkillStop;
		}

		/// <summary>
		/// The spin's music (m_pSampleStoryBoardMusic when the game picks one).
		/// </summary>
		public virtual PhantomSample GetStoryboardMusicSample()
		{
			return m_pSampleStoryBoardMusic;
		}

		/// <summary>
		/// Plays the spin's music, when the game has one.
		/// </summary>
		public virtual void StartStoryboardMusic(float fFadeInTime)
		{
			PhantomSample music = GetStoryboardMusicSample();
			if (music != null) { music.Play(); }
		}

		public virtual void StopStoryboardMusic(float fFadeOutTime)
		{
			PhantomSample music = GetStoryboardMusicSample();
			if (music != null) { music.Stop(); }
		}

		/// <summary>
		/// The intro music stops once the first spin's music starts.
		/// </summary>
		protected void FadeOutIntro(float fDuration)
		{
			PhantomSample intro = GetIntroMusic();
			if (intro != null && intro.IsPlaying()) { intro.Stop(); }
		}

		/// <summary>
		/// The cheats' pointer and key input, each frame (the game's override reads it).
		/// </summary>
		public virtual void HandleCheatInput()
		{
		}

		/// <summary>
		/// Whether the win is still counting up, so a tap should pay the rest at once.
		/// </summary>
		protected bool NeedToAwardRemainingCredits()
		{
			return m_eGameState == GameStates.SHOWING_PAYOUTS && pSlotCelebrationManager.IsWinAmountAdjusting();
		}

		public virtual void AwardRemainingCredits()
		{
			pSlotCelebrationManager.FinishCountup();
		}

		protected bool IsCountupAndSpinCompleted()
		{
			return m_eGameState == GameStates.PLACING_BETS && !pSlotCelebrationManager.IsWinAmountAdjusting();
		}

		protected void ToggleTestingHelpers()
		{
			m_bShowTestingHelpers = !m_bShowTestingHelpers;
		}

		public virtual void DoSkillStop()
		{
			m_bDoingSkillStop = true;
			foreach (HydraReelSet set in pListReelSets)
			{
				if (set.IsActive()) { set.DoSkillStop(); }
			}
		}

		public virtual void UpdateSpinningReelsState()
		{
			bool spinning = false;
			foreach (HydraReelSet set in pListReelSets)
			{
				if (!set.IsActive()) { continue; }
				set.Update();
				spinning |= set.IsSpinning();
			}
			if (spinning) { return; }
			StopStoryboardMusic(250f);
			PostSpinCleanup();
			m_pBonusQueue = new PhantomArrayList<BonusInformation>();
			AddPrePayBonusRoundsToQueue(m_pBonusQueue);
			CheckPayoutStatus();
		}

		public virtual int GetMultiplierForPayout()
		{
			return 1;
		}

		/// <summary>
		/// The reels have landed; what the spin showed while they spun is cleared.
		/// </summary>
		protected virtual void PostSpinCleanup()
		{
		}

		/// <summary>
		/// Adds the scatter wins of the active reel sets to their winning lines.
		/// </summary>
		public virtual void SetScatterPayout()
		{
			foreach (HydraReelSet set in pListReelSets)
			{
				if (set.IsActive()) { set.SetScatterPayout(GetTotalBetAmount(DoesScatterIncludeFeatureBet()), m_iBetPerLine, m_bDoingFreeSpins); }
			}
		}

		/// <summary>
		/// Evaluates the active reel sets that broadcast their lines and pays their wins: the credits,
		/// the payout events and the celebration; their lines are shown one after the other.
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
				if (!set.IsActive() || !set.DoBroadcastLineInfo()) { continue; }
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
					// The free spins' line adds what they did not pay themselves (a trigger's pay).
					if (line.winningLineType == WinningLineTypes.BONUS) { won += line == m_pFreeSpinsLine ? line.creditsWon - m_i64FreeSpinWinAmount : line.creditsWon; }
					if (line.creditsWon > 0) { m_pShownLines.Add(line); }
				}
			}
			m_iCredits     += won;
			m_i64WinAmount += won;
			if (m_bDoingFreeSpins) { m_i64FreeSpinWinAmount += won; }
			SlotEventDispatcher.Broadcast(new SlotEventPayout(won, totalBet, m_eCurrentDenomination, bDreamWorld, m_bDoingFreeSpins, PaidForSpin()));
			if (won > 0) { pSlotCelebrationManager.SlotPaidOut(won, totalBet, m_eCurrentDenomination, bDreamWorld, m_bDoingFreeSpins, PaidForSpin()); }
			m_iShownLine = -1;
			ShowNextWinningLine();
			m_eGameState = GameStates.SHOWING_PAYOUTS;
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS() + (m_pShownLines.Size() > 0 ? GetPaylineCycleInterval() : 0f);
		}

		/// <summary>
		/// Shows the winning lines the set holds now, one after the other.
		/// </summary>
		protected void StartPaylineCycling(int iReelSet)
		{
			m_pShownLines = new PhantomArrayList<WinningLineInfo>();
			m_pShownLines.AddRange(pListReelSets.At(iReelSet).GetCurrentWinningLines());
			m_iShownLine = -1;
			ShowNextWinningLine();
		}

		void ShowNextWinningLine()
		{
			if (m_pShownLines.Size() == 0) { return; }
			m_iShownLine    = (m_iShownLine + 1) % m_pShownLines.Size();
			m_fNextLineTime = PhantomUtil.PhantomGetTimeMS() + GetPaylineCycleInterval();
			WinningLineInfo shown = m_pShownLines.At(m_iShownLine);
			if (shown.iReelSet < pListReelSets.Size()) { pListReelSets.At(shown.iReelSet).ShowWinningLine(shown); }
			SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(m_pShownLines, m_iShownLine));
		}

		/// <summary>
		/// Milliseconds each winning line is shown before the next.
		/// </summary>
		public virtual float GetPaylineCycleInterval()
		{
			return m_fPaylineCycleRate;
		}

		protected virtual void EndPaylineCycling()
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

		protected void ClearWinningLinesOnActiveSets()
		{
			foreach (HydraReelSet set in pListReelSets)
			{
				if (set.IsActive()) { set.ClearWinningLines(); }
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
			if (pSlotCelebrationManager.IsWinAmountAdjusting() || now < m_fStateUpdateTimer) { return; }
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

		#region Spins evaluated in the math model

		protected virtual void InitInterpreters()
		{
			dResultInterpreter.Clear();
		}

		/// <summary>
		/// The math model starts its spin, takes the stops the active sets keep for it, and builds
		/// the spin's frames; each of their results goes through the interpreters.
		/// </summary>
		void BuildResultsInMathModel()
		{
			HydraPhantomMathModel math = (HydraPhantomMathModel)mathModel;
			math.HandleSpinStarted(new SlotEvent(SlotEventTypes.SPIN_STARTED));
			foreach (HydraReelSet set in pListReelSets)
			{
				if (!set.IsActive()) { continue; }
				set.PassCheatToMathModel(math);
				if (set is HydraStackedReelsReelSet) { ((HydraStackedReelsReelSet)set).SetInstaSpinsEnabled(bInstaSpinsEnabled); }
			}
			foreach (Frame frame in math.BuildFrameSequenceForSpin(m_bDoingFreeSpins))
			{
				foreach (IResult result in frame.fFrame)
				{
					foreach (DelegateResultInterpreter interpreter in dResultInterpreter)
					{
						interpreter(result);
					}
				}
			}
		}

		#endregion

		#region Game objects

		/// <summary>
		/// Runs each frame: the active reel sets land while a bonus spins them (in the spin state the
		/// spin's own update lands them).
		/// </summary>
		public virtual void UpdateGameObjects()
		{
			if (m_eGameState == GameStates.SPINNING_REELS) { return; }
			foreach (HydraReelSet set in pListReelSets)
			{
				if (set.IsActive()) { set.Update(); }
			}
		}

		/// <summary>
		/// The game is going away: its music stops.
		/// </summary>
		protected virtual void StopAllAmbientSounds()
		{
			pSlotCelebrationManager.StopFreeSpinMusic(0f);
		}

		public virtual void HandleSpinEnded(SlotEvent e)
		{
		}

		protected void SetFirstReelSpinDuration(float fDuration)
		{
			fFirstReelSpinDuration = fDuration;
		}

		/// <summary>
		/// Whether the spin was bought with a bet (free spins are not).
		/// </summary>
		public virtual bool PaidForSpin()
		{
			return !m_bDoingFreeSpins;
		}

		/// <summary>
		/// Pays the spin: its lines, its scatters and the bonus wins the game has added to its reel
		/// sets (the flags are the game's to read).
		/// </summary>
		public virtual void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			PayOut();
		}

		protected string GetBonusPaidText(long iCredits)
		{
			return "Bonus pays " + iCredits;
		}

		/// <summary>
		/// The queue of the spin's bonus tasks.
		/// </summary>
		protected PhantomArrayList<BonusInformation> m_BonusQueue
		{
			get { return m_pBonusQueue; }
		}

		/// <summary>
		/// The bonus tasks running, the innermost last (a bonus of a free spin over the free spins' task).
		/// </summary>
		protected PhantomArrayList<BonusInformation> m_CurrentBonusStack
		{
			get
			{
				var stack = new PhantomArrayList<BonusInformation>();
				if (m_bDoingFreeSpins && m_pFreeSpinsBonus != null && m_pFreeSpinsBonus != m_pCurrentBonus) { stack.Add(m_pFreeSpinsBonus); }
				if (m_pCurrentBonus != null) { stack.Add(m_pCurrentBonus); }
				return stack;
			}
		}

		protected bool m_DoingFreeSpins
		{
			get { return m_bDoingFreeSpins; }
		}

		/// <summary>
		/// Fills the line that shows what the free spins paid, once they are over; a game that adds it
		/// to a reel set's lines has it shown, and what it holds beyond their wins paid.
		/// </summary>
		protected virtual void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			line.creditsWon = m_i64FreeSpinWinAmount;
			line.text       = GetFreeSpinsPaidText(line.creditsWon);
		}

		protected string GetFreeSpinsPaidText(long iCredits)
		{
			return "Free spins pay " + iCredits;
		}

		public virtual void SetNumberOfFreeSpins(int value)
		{
			m_iNumberOfFreeSpins = value;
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
		/// The queue of the bonus tasks being worked through (the free spins' own while they run).
		/// </summary>
		protected PhantomArrayList<BonusInformation> GetRelevantTaskQueue()
		{
			return m_pBonusQueue;
		}

		/// <summary>
		/// How many of the symbol the reel set's visible rows show; with bOnePerReel a reel counts
		/// once however many it shows.
		/// </summary>
		public int GetNumberOfSymbols(int iReelSetID, int iSymbolIndex, bool bOnePerReel)
		{
			HydraReelSet set = GetReelSet(iReelSetID);
			int count = 0;
			for (int reel = 0; reel < set.GetNumberOfReels(); reel++)
			{
				for (int row = 1; row <= set.GetNumberOfVisibleRowsForReel(reel); row++)
				{
					if (set.GetSymbolImageIndex(reel, row) != iSymbolIndex) { continue; }
					count++;
					if (bOnePerReel) { break; }
				}
			}
			return count;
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
				if (m_i64BonusWinAmount > 0)
				{
					m_pCurrentBonus.line.winningLineType = WinningLineTypes.BONUS;
					m_pCurrentBonus.line.creditsWon      = m_i64BonusWinAmount;
					m_pCurrentBonus.line.text            = GetBonusPaidText(m_i64BonusWinAmount);
					m_i64BonusWinAmount = 0;
				}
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
			else if (m_bRunningFreeSpinsTasks)
			{
				m_bRunningFreeSpinsTasks = false;
				ShowFreeSpinsTriggeredState();
			}
			else if (!m_bPaidOutThisSpin)
			{
				SetSlotToPayout(true, true, false);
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
			InitBonusTriggered();
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS() + m_pCurrentBonus.fTimeToShowTriggered;
		}

		public virtual void UpdateBonusTriggeredState()
		{
			if (PhantomUtil.PhantomGetTimeMS() < m_fStateUpdateTimer) { return; }
			m_eGameState   = GameStates.DOING_BONUS;
			m_eRenderState = RenderStates.SHOWING_BONUS;
			SlotEventDispatcher.Broadcast(new SlotEventBonusStarted(GetCurrentBonusID()));
			InitBonus();
		}

		/// <summary>
		/// Shows that the bonus task starting now was triggered.
		/// </summary>
		public virtual void InitBonusTriggered()
		{
		}

		public virtual void InitBonus()
		{
		}

		protected virtual float GetTransitionOutOfBonusRoundDuration()
		{
			return 0f;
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
				InitFreeSpinsTriggered();
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted(iFreeSpinWinOffset));
				CalibrateFreeSpins();
				m_pBonusQueue.AddRange(m_pFreeSpinsBonus.GetTaskQueue());
			}
			AdjustNumberOfFreeSpins(m_pFreeSpinsBonus.iFreeSpinCount, false);
			if (SlotGame.CONFIG_AntiCheatEnabled) { freeSpinsTrackerHandle = valueTracker.TrackValue(m_iNumberOfFreeSpins); }
			if (m_pBonusQueue.Size() > 0)
			{
				m_bRunningFreeSpinsTasks = true;
				StartNextBonusTask();
				return;
			}
			ShowFreeSpinsTriggeredState();
		}

		/// <summary>
		/// The free spins are shown won; the first starts after the round's trigger time.
		/// </summary>
		void ShowFreeSpinsTriggeredState()
		{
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

		protected void ClearFreeSpinWinOffset()
		{
			iFreeSpinWinOffset = 0;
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

		public virtual void UpdateFreeSpinsTriggeredState()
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

		/// <summary>
		/// The free spins are won: the game works out what they add to (iFreeSpinWinOffset).
		/// </summary>
		public virtual void InitFreeSpinsTriggered()
		{
		}

		public virtual float GetTransitionIntoFreeSpinsFadeDuration()
		{
			return 0f;
		}

		protected virtual float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0f;
		}

		protected virtual float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0f;
		}

		public virtual void CalibrateFreeSpins()
		{
		}

		public virtual void CalibrateNormalSpins()
		{
		}

		public virtual void FadeToFreeSpinReelPlate(float fDuration)
		{
			spriteFreeSpinReelPlate.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, fDuration);
			spriteReelPlate.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, fDuration);
		}

		public virtual void FadeBackToBaseReelPlate(float fDuration)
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
			m_pFreeSpinsLine = new WinningLineInfo();
			AddFreeSpinWinInfoToRelevantPaylineList(m_pFreeSpinsLine);
			CalibrateNormalSpins();
			m_bPaidOutThisSpin = false;
			CheckPayoutStatus();
		}

		#endregion
	}
}
