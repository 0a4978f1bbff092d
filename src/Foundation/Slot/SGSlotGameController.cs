/*
 * Bridges a slot game and its host: player commands go out as broadcast requests, and the game's
 * slot events come back through handlers that update the dashboard fields. Every field changes
 * through Set, which fires its event only when the value really changes, and every change that can
 * affect the overall state ends in UpdateState. A spin moves Idle, Spinning (or Stopping after a
 * stop press), RollingUp when it wins, then Submitting or straight back to Idle. ReadyForNewSpin
 * closes each spin and starts the next auto spin a frame later. DoLoad registers the handlers;
 * Unload and OnDestroy remove them.
 */
namespace RENNOTIA.Foundation.Slot
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.Events;

	/// <summary>
	/// Implements ISGSlotGameInterface over a slot game. It keeps the bankroll, the bet list and the
	/// dashboard values, sends the player's commands to the game as the REQUEST_..._EXTERNAL slot events,
	/// and turns the game's slot events into the interface's events:
	/// SPIN_STARTED, LINE_PAY, SCATTER_PAY, PAYOUT, FREE_SPINS_STARTED/ENDED, BONUS_STARTED/ENDED,
	/// SHOW_PAYCHARTS/CLOSE_PAYCHARTS, INSUFFICIENT_FUNDS_BET, DASH_INFO and SPIN_ENDED (the spin, with
	/// its pays and bonuses, is over). A paid spin and the free spins it wins are one sequence, submitted
	/// once through OnDoSubmitSpin when the last spin of the sequence ends.
	/// DoLoad loads the TGame beside this component, or else instantiates the prefab of the given slot.
	/// </summary>
	public class SGSlotGameController<TGame> : MonoBehaviour, ISGSlotGameInterface where TGame : SlotGame
	{
		/// <summary>
		/// UnityEvent's generic forms are abstract, so each signature used below needs a concrete
		/// subclass to be instantiated.
		/// </summary>
		class InterfaceEvent : UnityEvent<ISGSlotGameInterface> { }
		class StateEvent : UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceState, ISGSlotGameInterfaceState> { }
		class SpinStateEvent : UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceSpinState> { }
		class ProgressEvent : UnityEvent<ISGSlotGameInterface, float> { }
		class ExceptionEvent : UnityEvent<ISGSlotGameInterface, Exception> { }
		class LongEvent : UnityEvent<long> { }
		class IntEvent : UnityEvent<int> { }
		class BoolEvent : UnityEvent<bool> { }
		class StringEvent : UnityEvent<string> { }
		class LinePayEvent : UnityEvent<ISGSlotGameInterface, SlotLinePay> { }
		class ScatterPayEvent : UnityEvent<ISGSlotGameInterface, SlotScatterPay> { }
		class PayoutEvent : UnityEvent<ISGSlotGameInterface, SlotPayout> { }
		class SubmitEvent : UnityEvent<ISGSlotGameInterface, UnityAction<bool>> { }
		class SubmittedEvent : UnityEvent<ISGSlotGameInterface, bool> { }
		class AwardEvent : UnityEvent<ISGSlotGameInterface, long, UnityAction> { }

		/// <summary>
		/// Starts Hidden, so the first UpdateState after loading reports Hidden as the old state.
		/// </summary>
		ISGSlotGameInterfaceState     m_state     = ISGSlotGameInterfaceState.Hidden;
		ISGSlotGameInterfaceSpinState m_spinState = ISGSlotGameInterfaceSpinState.Idle;
		/// <summary>
		/// Set only when DoLoad instantiated a prefab; Unload destroys it and clears Game only in
		/// that case, so a game found on this object by Awake survives Unload.
		/// </summary>
		GameObject m_instance;
		bool   m_visible = true;
		bool   m_dashboardVisible = true;
		/// <summary>
		/// True between BONUS_STARTED and BONUS_ENDED; it blocks bet changes and auto spins, and
		/// makes a spin end without a submit.
		/// </summary>
		bool   m_inBonus;
		/// <summary>
		/// Holds auto spinning without clearing its count; RestartAutoSpinning lifts it.
		/// </summary>
		bool   m_autoSpinPaused;
		/// <summary>
		/// Empty until SetBetPerLineAmounts; SetBet does nothing while it is empty.
		/// </summary>
		long[] m_betAmounts = new long[0];
		/// <summary>
		/// Kept inside m_betAmounts' bounds by the clamp in SetBet.
		/// </summary>
		int    m_betIndex;
		long   m_bankroll;
		long   m_betPerLine;
		long   m_totalBet;
		long   m_winAmount;
		int    m_playedPaylines;
		int    m_totalPaylines;
		bool   m_isDoingFreeSpins;
		int    m_freeSpinsRemaining;
		string m_leftMessage   = "";
		string m_centerMessage = "";
		string m_rightMessage  = "";
		bool   m_dashboardEnabled;
		bool   m_isAutoSpinning;
		int    m_autoSpinsRemaining;
		bool   m_isViewingPaycharts;
		bool   m_isSpinning;
		bool   m_isSpinInProgress;
		bool   m_isDoingSkillStop;
		bool   m_isMaxBet;
		bool   m_isMinBet;
		/// <summary>
		/// Whether the game says the player may leave now (its dashboard info); it may until it says.
		/// </summary>
		bool   m_cashOutEnabled = true;

		protected TGame Game { get; private set; }

		protected virtual void Awake()
		{
			// Finds the game beside this component; when none is there, Game stays null and DoLoad
			// instantiates a prefab instead.
			Game = GetComponent<TGame>();
		}

		protected virtual void OnDestroy()
		{
			// Removes the handlers AddSlotEventListeners registered on the static dispatcher, so a
			// destroyed controller gets no more slot events.
			RemoveSlotEventListeners();
		}

		#region ISGSlotGameInterface

		public ISGSlotGameInterfaceState     State     { get { return m_state; } }
		public ISGSlotGameInterfaceSpinState SpinState { get { return m_spinState; } }
		public SlotGame       Slot         { get { return Game; } }
		public SGSlotGameInfo Info         { get; private set; }
		public bool           IsLoaded     { get; private set; }
		public float          LoadProgress { get; private set; }
		public long           AccumulatedPayout { get; private set; }

		/// <summary>
		/// Read only by ShouldSlotHandleInput.
		/// </summary>
		public bool Enabled { get; set; }

		public bool Visible
		{
			get { return m_visible; }
			// UpdateState runs on every set, even with an unchanged value; hidden outranks every
			// other state.
			set { m_visible = value; UpdateState(); }
		}

		public bool IsDashboardVisible
		{
			get { return m_dashboardVisible; }
			set { Set(ref m_dashboardVisible, value, OnIsDashboardVisibleUpdated); }
		}

		public UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceState, ISGSlotGameInterfaceState> OnStateChanged { get; } = new StateEvent();
		public UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceSpinState> OnSpinStateChanged { get; } = new SpinStateEvent();
		public UnityEvent<ISGSlotGameInterface> OnLoadStarted { get; } = new InterfaceEvent();
		public UnityEvent<ISGSlotGameInterface, float> OnLoadProgress { get; } = new ProgressEvent();
		public UnityEvent<ISGSlotGameInterface, Exception> OnLoadException { get; } = new ExceptionEvent();
		public UnityEvent<ISGSlotGameInterface> OnLoaded { get; } = new InterfaceEvent();

		public UnityEvent<long> OnBankrollUpdated { get; } = new LongEvent();
		public UnityEvent<long> OnBetPerLineUpdated { get; } = new LongEvent();
		public UnityEvent<long> OnTotalBetUpdated { get; } = new LongEvent();
		public UnityEvent<long> OnWinAmountUpdated { get; } = new LongEvent();
		public UnityEvent<int> OnPlayedPaylinesUpdated { get; } = new IntEvent();
		public UnityEvent<int> OnTotalPaylinesUpdated { get; } = new IntEvent();
		public UnityEvent<bool> OnIsDoingFreeSpinsUpdated { get; } = new BoolEvent();
		public UnityEvent<int> OnFreeSpinsRemainingUpdated { get; } = new IntEvent();
		public UnityEvent<string> OnLeftMessageUpdated { get; } = new StringEvent();
		public UnityEvent<string> OnCenterMessageUpdated { get; } = new StringEvent();
		public UnityEvent<string> OnRightMessageUpdated { get; } = new StringEvent();
		public UnityEvent<bool> OnDashboardEnabledUpdated { get; } = new BoolEvent();
		public UnityEvent<bool> OnIsAutoSpinningUpdated { get; } = new BoolEvent();
		public UnityEvent<int> OnAutoSpinsRemainingUpdated { get; } = new IntEvent();
		public UnityEvent<bool> OnIsViewingPaychartsUpdated { get; } = new BoolEvent();
		public UnityEvent<bool> OnIsSpinningUpdated { get; } = new BoolEvent();
		public UnityEvent<bool> OnIsSpinInProgressUpdated { get; } = new BoolEvent();
		public UnityEvent<bool> OnIsDoingSkillStopUpdated { get; } = new BoolEvent();
		public UnityEvent<bool> OnIsDashboardVisibleUpdated { get; } = new BoolEvent();
		public UnityEvent<bool> OnIsMaxBetUpdated { get; } = new BoolEvent();
		public UnityEvent<bool> OnIsMinBetUpdated { get; } = new BoolEvent();

		public UnityEvent<ISGSlotGameInterface> OnReadyForNewSpin { get; } = new InterfaceEvent();
		public UnityEvent<ISGSlotGameInterface> OnSpinStarted { get; } = new InterfaceEvent();
		public UnityEvent<ISGSlotGameInterface> OnSpinEnded { get; } = new InterfaceEvent();
		public UnityEvent<ISGSlotGameInterface, SlotLinePay> OnLinePayout { get; } = new LinePayEvent();
		public UnityEvent<ISGSlotGameInterface, SlotScatterPay> OnScatterPayout { get; } = new ScatterPayEvent();
		public UnityEvent<ISGSlotGameInterface, SlotPayout> OnPayout { get; } = new PayoutEvent();
		public UnityEvent<ISGSlotGameInterface, UnityAction<bool>> OnDoSubmitSpin { get; } = new SubmitEvent();
		public UnityEvent<ISGSlotGameInterface, bool> OnSpinSubmitted { get; } = new SubmittedEvent();
		public UnityEvent<ISGSlotGameInterface> OnInsufficentFunds { get; } = new InterfaceEvent();
		public UnityEvent<ISGSlotGameInterface> OnCashoutRequest { get; } = new InterfaceEvent();
		public UnityEvent<ISGSlotGameInterface> OnCashoutResponse { get; } = new InterfaceEvent();
		public UnityEvent<ISGSlotGameInterface, long, UnityAction> OnSpecialAward { get; } = new AwardEvent();
		public UnityEvent<ISGSlotGameInterface> OnSpecialAwardAcknowledged { get; } = new InterfaceEvent();
		public UnityEvent<ISGSlotGameInterface> OnBonusStarted { get; } = new InterfaceEvent();
		public UnityEvent<ISGSlotGameInterface> OnBonusEnded { get; } = new InterfaceEvent();

		public IEnumerator DoLoad(SGSlotGameInfo info, long bankroll = 10000000000L, long bet = 100000, long[] betAmounts = null)
		{
			Info         = info;
			IsLoaded     = false;
			LoadProgress = 0f;
			OnLoadStarted.Invoke(this);

			Exception   error = null;
			IEnumerator load  = null;
			try
			{
				if (Game == null)
				{
					// The TGame is searched in the instance's children too, so it need not sit on
					// the prefab's root.
					m_instance = Instantiate(Resources.Load<GameObject>(info.SlotPrefabResourcesPath));
					Game       = m_instance.GetComponentInChildren<TGame>();
				}
				// The interface and handlers are attached before Game.Load starts, so events the
				// game raises while loading already reach this controller.
				Game.SlotInterface = this;
				AddSlotEventListeners();
				load = Game.Load();
			}
			catch (Exception e) { error = e; }

			while (error == null)
			{
				// C# forbids yield return inside a try that has a catch, so each MoveNext is
				// guarded alone and the yield sits outside it.
				try
				{
					if (!load.MoveNext()) { break; }
				}
				catch (Exception e) { error = e; break; }
				// Progress is read from the game after every step and passed on to listeners.
				LoadProgress = Game.LoadProgress;
				OnLoadProgress.Invoke(this, LoadProgress);
				yield return load.Current;
			}

			if (error != null)
			{
				// On failure, bets and bankroll are not applied, IsLoaded stays false and OnLoaded
				// never fires.
				OnLoadException.Invoke(this, error);
				yield break;
			}

			// Without a list, the only denomination is bet. Example: bet 100000 gives {100000},
			// index 0, so min bet and max bet are both true.
			SetBetPerLineAmounts(betAmounts ?? new long[] { bet }, bet);
			InsertMoney(bankroll);
			IsLoaded     = true;
			LoadProgress = 1f;
			OnLoadProgress.Invoke(this, LoadProgress);
			// Runs after IsLoaded is set, so a visible controller leaves Hidden here.
			UpdateState();
			OnLoaded.Invoke(this);
		}

		public void SetBetPerLineAmounts(long[] denominations, long defaultBet)
		{
			m_betAmounts = denominations;
			DefaultBet   = defaultBet;
			int index = 0;
			// Walks forward while the next denomination is at most the default, so an ascending
			// list ends on the largest value not above it. Example: {1, 5, 10, 25} with 12 stops
			// at 10; a default below the first value stays on index 0.
			while (index + 1 < denominations.Length && denominations[index + 1] <= defaultBet) { index++; }
			SetBet(index);
		}

		public void SetBet(int index)
		{
			if (m_betAmounts.Length == 0) { return; }
			// The clamp makes a step past either end keep the current bet; Set then fires no event
			// because nothing changed.
			m_betIndex = Mathf.Clamp(index, 0, m_betAmounts.Length - 1);
			Set(ref m_betPerLine, m_betAmounts[m_betIndex], OnBetPerLineUpdated);
			Set(ref m_isMinBet, m_betIndex == 0, OnIsMinBetUpdated);
			Set(ref m_isMaxBet, m_betIndex == m_betAmounts.Length - 1, OnIsMaxBetUpdated);
			// The total uses m_playedPaylines, which only DASH_INFO updates, so it is 0 until the
			// game's first dashboard info arrives.
			Set(ref m_totalBet, GetTotalBetAmountGivenLineBet(m_betPerLine), OnTotalBetUpdated);
			if (Game != null) { Game.SetBetPerLine(m_betPerLine); }
		}

		public bool ShouldSlotHandleInput()
		{
			return Enabled && Visible && IsLoaded;
		}

		public void UpdateBankrollExternal(long bankroll)
		{
			InsertMoney(bankroll);
		}

		public void Unload()
		{
			RemoveSlotEventListeners();
			if (m_instance != null)
			{
				// Only an instance DoLoad made is destroyed; listeners were removed first so the
				// dying game sends nothing here.
				Destroy(m_instance);
				m_instance = null;
				Game       = null;
			}
			IsLoaded = false;
			UpdateState();
		}

		public long GetTotalBetAmountGivenLineBet(long lineBet)
		{
			Hydra.HydraReelSlotGame game = Game as Hydra.HydraReelSlotGame;
			// The game's feature bet counts as extra lines. Example: line bet 100, 40 played lines
			// and FeatureBet 10 give 100 × 50 = 5000; a non-Hydra game gives 100 × 40 = 4000.
			return lineBet * (m_playedPaylines + (game != null ? game.FeatureBet : 0L));
		}

		#endregion

		#region ISlotGameDashboard

		public long   DefaultBet         { get; private set; }
		public long[] BetAmounts         { get { return m_betAmounts; } }
		public long   Bankroll           { get { return m_bankroll; } }
		public long   BetPerLine         { get { return m_betPerLine; } }
		public bool   IsMinBet           { get { return m_isMinBet; } }
		/// <summary>
		/// Compares values, not indexes, so it holds whenever the current denomination equals the
		/// default.
		/// </summary>
		public bool   IsDefaultBet       { get { return m_betPerLine == DefaultBet; } }
		public bool   IsMaxBet           { get { return m_isMaxBet; } }
		public long   TotalBet           { get { return m_totalBet; } }
		public long   WinAmount          { get { return m_winAmount; } }
		public int    PlayedPaylines     { get { return m_playedPaylines; } }
		public int    TotalPaylines      { get { return m_totalPaylines; } }
		public bool   IsDoingFreeSpins   { get { return m_isDoingFreeSpins; } }
		public int    FreeSpinsRemaining { get { return m_freeSpinsRemaining; } }
		public string LeftMessage        { get { return m_leftMessage; } }
		public string CenterMessage      { get { return m_centerMessage; } }
		public string RightMessage       { get { return m_rightMessage; } }
		public bool   DashboardEnabled   { get { return m_dashboardEnabled; } }
		public bool   IsAutoSpinning     { get { return m_isAutoSpinning; } }
		public int    AutoSpinsRemaining { get { return m_autoSpinsRemaining; } }
		public bool   IsViewingPaycharts { get { return m_isViewingPaycharts; } }
		public bool   IsSpinning         { get { return m_isSpinning; } }
		public bool   IsSpinInProgress   { get { return m_isSpinInProgress; } }
		public bool   IsDoingSkillStop   { get { return m_isDoingSkillStop; } }
		public bool   UseBonusDashboard  { get; set; }
		public bool   EnableDuringPaychartViewing { get { return Game != null && Game.DashboardControlsPaycharts; } }

		public bool CheatsEnabled
		{
			get { return PhantomGame.CONFIG_IsCheatingEnabled; }
			// A static flag, so it switches cheats for every game at once.
			set { PhantomGame.CONFIG_IsCheatingEnabled = value; }
		}

		public void InsertMoney(long bankroll)
		{
			// Sets the bankroll to the given value rather than adding to it, and passes the same
			// value to the game as credits.
			Set(ref m_bankroll, bankroll, OnBankrollUpdated);
			if (Game != null) { Game.SetCredits(bankroll); }
		}

		/// <summary>
		/// Starts a spin when idle (if the bankroll covers the bet), or asks the game to stop the reels
		/// or skip the roll-up while spinning or rolling up.
		/// </summary>
		public void Spin()
		{
			if (!IsLoaded) { return; }
			switch (m_spinState)
			{
				case ISGSlotGameInterfaceSpinState.Idle:
					// Free spins skip the funds check. Example: bankroll 4000 against a total bet
					// of 5000 stops auto spinning and raises OnInsufficentFunds without sending a
					// request.
					if (!m_isDoingFreeSpins && m_bankroll < m_totalBet)
					{
						StopAutoSpinning();
						OnInsufficentFunds.Invoke(this);
						return;
					}
					Request(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL);
					break;
				case ISGSlotGameInterfaceSpinState.Spinning:
					// Moving to Stopping first means a further press matches no case and is
					// ignored until the game reports the next state; Submitting is ignored the
					// same way.
					SetSpinState(ISGSlotGameInterfaceSpinState.Stopping);
					Request(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL);
					break;
				case ISGSlotGameInterfaceSpinState.RollingUp:
					Request(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL);
					break;
			}
		}

		public void AutoSpin(int count = -1)
		{
			// The default −1 is never decremented, since HandleSpinStarted only counts down above
			// zero, and never reaches 0, so it spins until stopped; 0 is ignored.
			if (count == 0) { return; }
			m_autoSpinPaused = false;
			Set(ref m_autoSpinsRemaining, count, OnAutoSpinsRemainingUpdated);
			Set(ref m_isAutoSpinning, true, OnIsAutoSpinningUpdated);
			UpdateState();
			// If a spin is running, ReadyForNewSpin starts the auto spins when it ends.
			if (m_spinState == ISGSlotGameInterfaceSpinState.Idle) { NextAutoSpin(); }
		}

		public void StopAutoSpinning()
		{
			Set(ref m_autoSpinsRemaining, 0, OnAutoSpinsRemainingUpdated);
			Set(ref m_isAutoSpinning, false, OnIsAutoSpinningUpdated);
			UpdateState();
		}

		public void PauseAutoSpinning()
		{
			// The current spin finishes; no new auto spin starts until RestartAutoSpinning.
			m_autoSpinPaused = true;
		}

		public void RestartAutoSpinning()
		{
			m_autoSpinPaused = false;
			if (m_spinState == ISGSlotGameInterfaceSpinState.Idle) { NextAutoSpin(); }
		}

		public void ShowHelp()
		{
			if (!IsLoaded || m_spinState != ISGSlotGameInterfaceSpinState.Idle) { return; }
			Request(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL);
			// Set locally without waiting for SHOW_PAYCHARTS; Set keeps the game's own event from
			// firing the update twice.
			SetViewingPaycharts(true);
		}

		public void PreviousHelpPage()
		{
			if (m_isViewingPaycharts) { Request(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL); }
		}

		public void HideHelp()
		{
			if (!m_isViewingPaycharts) { return; }
			Request(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL);
			SetViewingPaycharts(false);
		}

		public void NextHelpPage()
		{
			if (m_isViewingPaycharts) { Request(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL); }
		}

		/// <summary>
		/// Leaving the slot; refused while a spin is in progress or the game says the player may not.
		/// </summary>
		public void CashOut()
		{
			// Both events are raised together in this call, after auto spinning is stopped.
			if (m_spinState != ISGSlotGameInterfaceSpinState.Idle || !m_cashOutEnabled) { return; }
			StopAutoSpinning();
			OnCashoutRequest.Invoke(this);
			OnCashoutResponse.Invoke(this);
		}

		/// <summary>
		/// Clears the values of the last game, ready for the next one.
		/// </summary>
		public void Reset()
		{
			// Bankroll, bet and paylines are left as they are; only spin, bonus, free-spin, win
			// and message values go back to their start.
			StopAutoSpinning();
			AccumulatedPayout = 0;
			m_inBonus = false;
			SetSpinState(ISGSlotGameInterfaceSpinState.Idle);
			SetViewingPaycharts(false);
			Set(ref m_isDoingFreeSpins, false, OnIsDoingFreeSpinsUpdated);
			Set(ref m_freeSpinsRemaining, 0, OnFreeSpinsRemainingUpdated);
			Set(ref m_winAmount, 0L, OnWinAmountUpdated);
			Set(ref m_centerMessage, "", OnCenterMessageUpdated);
			UpdateState();
		}

		public void ToggleCashMode()
		{
			Request(SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS);
		}

		public void IncrementBet()
		{
			if (CanChangeBet()) { SetBet(m_betIndex + 1); }
		}

		public void DecrementBet()
		{
			if (CanChangeBet()) { SetBet(m_betIndex - 1); }
		}

		public void IncrementPaylines()
		{
			// The played lines change only when the game answers with DASH_INFO, which also
			// refreshes the total bet.
			if (CanChangeBet()) { Request(SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL); }
		}

		public void DecrementPayline()
		{
			if (CanChangeBet()) { Request(SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL); }
		}

		/// <summary>
		/// Bets the highest bet per line on all lines and spins.
		/// </summary>
		public void MaxBet()
		{
			if (!CanChangeBet()) { return; }
			// The bet moves to the top denomination before the check, so it stays there even when
			// funds fall short. The check uses all lines without the feature bet. Example: top bet
			// 500 on 40 lines needs a bankroll of 20000.
			SetBet(m_betAmounts.Length - 1);
			if (m_bankroll < m_betPerLine * m_totalPaylines)
			{
				StopAutoSpinning();
				OnInsufficentFunds.Invoke(this);
				return;
			}
			Request(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL);
		}

		#endregion

		#region Game events

		protected virtual void AddSlotEventListeners()
		{
			// The add and remove lists must name the same handlers; a subclass overriding one
			// should override the other.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DASH_INFO, HandleDashInfo);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.LINE_PAY, HandleLinePay);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SCATTER_PAY, HandleScatterPay);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, HandlePayout);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, HandleFreeSpinsStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleBonusStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleBonusEnded);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, HandleShowPaycharts);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, HandleClosePaycharts);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET, HandleInsufficientFunds);
		}

		protected virtual void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DASH_INFO, HandleDashInfo);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.LINE_PAY, HandleLinePay);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SCATTER_PAY, HandleScatterPay);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.PAYOUT, HandlePayout);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, HandleFreeSpinsStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleBonusStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleBonusEnded);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, HandleShowPaycharts);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, HandleClosePaycharts);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET, HandleInsufficientFunds);
		}

		void HandleDashInfo(SlotEvent e)
		{
			// DASH_INFO events must be SlotEventDashInfo, or the cast throws.
			var dash = (SlotEventDashInfo)e;
			Set(ref m_playedPaylines, dash.paylinesBet, OnPlayedPaylinesUpdated);
			Set(ref m_totalPaylines, dash.numberOfPaylines, OnTotalPaylinesUpdated);
			Set(ref m_totalBet, dash.totalBet, OnTotalBetUpdated);
			Set(ref m_bankroll, dash.credits, OnBankrollUpdated);
			Set(ref m_winAmount, dash.winAmount, OnWinAmountUpdated);
			Set(ref m_freeSpinsRemaining, dash.freeSpins, OnFreeSpinsRemainingUpdated);
			Set(ref m_dashboardEnabled, dash.dashboardEnabled, OnDashboardEnabledUpdated);
			Set(ref m_centerMessage, dash.message ?? "", OnCenterMessageUpdated);
			// The game reports the negated flag, so it is inverted here.
			Set(ref m_isDoingSkillStop, !dash.notDoingSkillStop, OnIsDoingSkillStopUpdated);
			Set(ref m_isSpinning, dash.spinningReels, OnIsSpinningUpdated);
			// These two are stored without events; CashOut and the dashboard read them directly.
			m_cashOutEnabled = dash.cashOutEnabled;
			UseBonusDashboard = dash.useBonusDashboard;
		}

		void HandleSpinStarted(SlotEvent e)
		{
			// Payout accumulates across the free spins and bonus of a sequence and starts again
			// only at a spin that begins a new paid sequence.
			if (!m_isDoingFreeSpins && !m_inBonus) { AccumulatedPayout = 0; }
			// Free spins do not use up the auto-spin count.
			if (m_isAutoSpinning && m_autoSpinsRemaining > 0 && !m_isDoingFreeSpins)
			{
				Set(ref m_autoSpinsRemaining, m_autoSpinsRemaining - 1, OnAutoSpinsRemainingUpdated);
			}
			SetSpinState(ISGSlotGameInterfaceSpinState.Spinning);
			OnSpinStarted.Invoke(this);
		}

		void HandleLinePay(SlotEvent e)
		{
			OnLinePayout.Invoke(this, new SlotLinePay());
		}

		void HandleScatterPay(SlotEvent e)
		{
			var pay = (SlotEventScatterPay)e;
			OnScatterPayout.Invoke(this, new SlotScatterPay(pay.symbolCount, pay.creditsWon));
		}

		void HandlePayout(SlotEvent e)
		{
			var payout = (SlotEventPayout)e;
			AccumulatedPayout += payout.creditsWon;
			// A win moves the spin to RollingUp, while a zero payout leaves it in Spinning or
			// Stopping.
			if (payout.creditsWon > 0) { SetSpinState(ISGSlotGameInterfaceSpinState.RollingUp); }
			OnPayout.Invoke(this, new SlotPayout(payout.creditsWon, payout.totalBet, !payout.paidForSpin));
		}

		/// <summary>
		/// A spin inside free spins or a bonus ends at once; the last spin of a sequence ends, is
		/// submitted, and is ready for a new spin when the submit's callback is called.
		/// </summary>
		void HandleSpinEnded(SlotEvent e)
		{
			if (m_isDoingFreeSpins || m_inBonus)
			{
				EndSpin();
				return;
			}
			SetSpinState(ISGSlotGameInterfaceSpinState.Submitting);
			OnSpinEnded.Invoke(this);
			// A listener of OnDoSubmitSpin must call the callback, or the state stays Submitting
			// and Spin, bet changes, help and cash-out stay refused. The callback readies the next
			// spin whether the submit reported true or false.
			OnDoSubmitSpin.Invoke(this, submitted =>
			{
				OnSpinSubmitted.Invoke(this, submitted);
				ReadyForNewSpin();
			});
		}

		void HandleFreeSpinsStarted(SlotEvent e)
		{
			Set(ref m_isDoingFreeSpins, true, OnIsDoingFreeSpinsUpdated);
			UpdateState();
		}

		void HandleFreeSpinsEnded(SlotEvent e)
		{
			Set(ref m_isDoingFreeSpins, false, OnIsDoingFreeSpinsUpdated);
			UpdateState();
		}

		void HandleBonusStarted(SlotEvent e)
		{
			m_inBonus = true;
			UpdateState();
			OnBonusStarted.Invoke(this);
		}

		void HandleBonusEnded(SlotEvent e)
		{
			m_inBonus = false;
			UpdateState();
			OnBonusEnded.Invoke(this);
		}

		void HandleShowPaycharts(SlotEvent e)
		{
			SetViewingPaycharts(true);
		}

		void HandleClosePaycharts(SlotEvent e)
		{
			SetViewingPaycharts(false);
		}

		void HandleInsufficientFunds(SlotEvent e)
		{
			StopAutoSpinning();
			OnInsufficentFunds.Invoke(this);
		}

		#endregion

		void EndSpin()
		{
			// Here OnSpinEnded fires after the state is Idle, whereas in the submit path it fires
			// while Submitting.
			SetSpinState(ISGSlotGameInterfaceSpinState.Idle);
			OnSpinEnded.Invoke(this);
			ReadyForNewSpin();
		}

		void ReadyForNewSpin()
		{
			SetSpinState(ISGSlotGameInterfaceSpinState.Idle);
			OnReadyForNewSpin.Invoke(this);
			// A count that reaches 0 ends auto spinning, but not during free spins. Example:
			// AutoSpin(2) counts 2→1→0 at the two spin starts, and the second ReadyForNewSpin
			// stops it.
			if (m_autoSpinsRemaining == 0 && !m_isDoingFreeSpins) { StopAutoSpinning(); }
			NextAutoSpin();
		}

		void NextAutoSpin()
		{
			if (m_isAutoSpinning && !m_autoSpinPaused && !m_isDoingFreeSpins && !m_inBonus)
			{
				// The next auto spin starts on the following frame, outside the handlers of the
				// event that ended the spin.
				StartCoroutine(DoNextAutoSpin());
			}
		}

		IEnumerator DoNextAutoSpin()
		{
			yield return null;
			// The conditions are checked again because a listener may have stopped, paused or
			// started a spin during that frame.
			if (m_isAutoSpinning && !m_autoSpinPaused && m_spinState == ISGSlotGameInterfaceSpinState.Idle) { Spin(); }
		}

		bool CanChangeBet()
		{
			return IsLoaded && m_spinState == ISGSlotGameInterfaceSpinState.Idle && !m_isDoingFreeSpins && !m_inBonus;
		}

		void Request(SlotEventTypes type)
		{
			// Commands go out on the same dispatcher the handlers listen to, as plain events
			// carrying only their type.
			SlotEventDispatcher.Broadcast(new SlotEvent(type));
		}

		void SetSpinState(ISGSlotGameInterfaceSpinState spinState)
		{
			// Leaving an unchanged state raises no events; IsSpinInProgress is true in every state
			// except Idle.
			if (m_spinState == spinState) { return; }
			m_spinState = spinState;
			OnSpinStateChanged.Invoke(this, spinState);
			Set(ref m_isSpinInProgress, spinState != ISGSlotGameInterfaceSpinState.Idle, OnIsSpinInProgressUpdated);
		}

		void SetViewingPaycharts(bool viewing)
		{
			Set(ref m_isViewingPaycharts, viewing, OnIsViewingPaychartsUpdated);
			UpdateState();
		}

		/// <summary>
		/// The listeners of OnStateChanged receive the new state, then the state it replaces.
		/// </summary>
		void UpdateState()
		{
			var state = ISGSlotGameInterfaceState.Normal;
			// Priority is Hidden, Paychart, Bonus, FreeSpin, AutoSpin, then Normal. Example:
			// paycharts opened during a bonus give Paychart.
			if (!m_visible || !IsLoaded)    { state = ISGSlotGameInterfaceState.Hidden; }
			else if (m_isViewingPaycharts) { state = ISGSlotGameInterfaceState.Paychart; }
			else if (m_inBonus)            { state = ISGSlotGameInterfaceState.Bonus; }
			else if (m_isDoingFreeSpins)   { state = ISGSlotGameInterfaceState.FreeSpin; }
			else if (m_isAutoSpinning)     { state = ISGSlotGameInterfaceState.AutoSpin; }
			if (state == m_state) { return; }
			var old = m_state;
			m_state = state;
			OnStateChanged.Invoke(this, state, old);
		}

		static void Set<T>(ref T field, T value, UnityEvent<T> changed)
		{
			// The default comparer compares strings by value, and the field is written before the
			// event, so listeners reading the property see the new value.
			if (EqualityComparer<T>.Default.Equals(field, value)) { return; }
			field = value;
			changed.Invoke(value);
		}
	}
}
