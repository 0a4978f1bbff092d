/*
 * Declares the full slot game contract. It extends the controller interface and the dashboard, and
 * adds state and spin-state enums, load progress, and UnityEvent hooks for each dashboard value
 * and for each spin, payout, submit, cashout and bonus step. Loading runs as the coroutine DoLoad
 * with game info, bankroll, bet and bet amounts; bet amounts and an index then set the bet, and
 * bankroll changes can be pushed in from outside.
 */
namespace RENNOTIA.Foundation.Slot
{
    using System;
    using System.Collections;
    using UnityEngine.Events;

    public enum ISGSlotGameInterfaceSpinState
    {
        Idle,
        Spinning,
        Stopping,
        RollingUp,
        Submitting
    }

    public enum ISGSlotGameInterfaceState
    {
        Hidden,
        Normal,
        FreeSpin,
        Bonus,
        AutoSpin,
        Paychart
    }

    public interface ISGSlotGameInterface : ISGSlotGameControllerInterface, ISlotGameDashboard
    {
        ISGSlotGameInterfaceState     State        { get; }
        ISGSlotGameInterfaceSpinState SpinState    { get; }
        SlotGame                      Slot         { get; }
        SGSlotGameInfo                Info         { get; }
        bool                          IsLoaded     { get; }
        float                         LoadProgress { get; }
        /// <summary>
        /// new redeclares Enabled and Visible from ISGSlotGameControllerInterface; one public
        /// property in an implementing class satisfies both, while explicit implementations can
        /// give each interface its own.
        /// </summary>
        new bool                      Enabled      { get; set; }
        new bool                      Visible      { get; set; }
        long                          AccumulatedPayout { get; }

        /// <summary>
        /// Listeners receive the interface and two state values.
        /// </summary>
        UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceState, ISGSlotGameInterfaceState> OnStateChanged { get; }
        UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceSpinState> OnSpinStateChanged { get; }
        UnityEvent<ISGSlotGameInterface> OnLoadStarted { get; }
        UnityEvent<ISGSlotGameInterface, float> OnLoadProgress { get; }
        UnityEvent<ISGSlotGameInterface, Exception> OnLoadException { get; }
        UnityEvent<ISGSlotGameInterface> OnLoaded { get; }

        UnityEvent<long> OnBankrollUpdated { get; }
        UnityEvent<long> OnBetPerLineUpdated { get; }
        UnityEvent<long> OnTotalBetUpdated { get; }
        UnityEvent<long> OnWinAmountUpdated { get; }
        UnityEvent<int> OnPlayedPaylinesUpdated { get; }
        UnityEvent<int> OnTotalPaylinesUpdated { get; }
        UnityEvent<bool> OnIsDoingFreeSpinsUpdated { get; }
        UnityEvent<int> OnFreeSpinsRemainingUpdated { get; }
        UnityEvent<string> OnLeftMessageUpdated { get; }
        UnityEvent<string> OnCenterMessageUpdated { get; }
        UnityEvent<string> OnRightMessageUpdated { get; }
        UnityEvent<bool> OnDashboardEnabledUpdated { get; }
        UnityEvent<bool> OnIsAutoSpinningUpdated { get; }
        UnityEvent<int> OnAutoSpinsRemainingUpdated { get; }
        UnityEvent<bool> OnIsViewingPaychartsUpdated { get; }
        UnityEvent<bool> OnIsSpinningUpdated { get; }
        UnityEvent<bool> OnIsSpinInProgressUpdated { get; }
        UnityEvent<bool> OnIsDoingSkillStopUpdated { get; }
        UnityEvent<bool> OnIsDashboardVisibleUpdated { get; }
        UnityEvent<bool> OnIsMaxBetUpdated { get; }
        UnityEvent<bool> OnIsMinBetUpdated { get; }

        UnityEvent<ISGSlotGameInterface> OnReadyForNewSpin { get; }
        UnityEvent<ISGSlotGameInterface> OnSpinStarted { get; }
        UnityEvent<ISGSlotGameInterface> OnSpinEnded { get; }
        UnityEvent<ISGSlotGameInterface, SlotLinePay> OnLinePayout { get; }
        UnityEvent<ISGSlotGameInterface, SlotScatterPay> OnScatterPayout { get; }
        UnityEvent<ISGSlotGameInterface, SlotPayout> OnPayout { get; }
        /// <summary>
        /// Listeners receive a bool callback alongside the interface, so a submit can be answered
        /// later by invoking it.
        /// </summary>
        UnityEvent<ISGSlotGameInterface, UnityAction<bool>> OnDoSubmitSpin { get; }
        UnityEvent<ISGSlotGameInterface, bool> OnSpinSubmitted { get; }
        UnityEvent<ISGSlotGameInterface> OnInsufficentFunds { get; }
        UnityEvent<ISGSlotGameInterface> OnCashoutRequest { get; }
        UnityEvent<ISGSlotGameInterface> OnCashoutResponse { get; }
        /// <summary>
        /// Carries an amount and a callback; acknowledgement is reported through the separate
        /// OnSpecialAwardAcknowledged event.
        /// </summary>
        UnityEvent<ISGSlotGameInterface, long, UnityAction> OnSpecialAward { get; }
        UnityEvent<ISGSlotGameInterface> OnSpecialAwardAcknowledged { get; }
        UnityEvent<ISGSlotGameInterface> OnBonusStarted { get; }
        UnityEvent<ISGSlotGameInterface> OnBonusEnded { get; }

        /// <summary>
        /// Defaults are bankroll 10,000,000,000, bet 100,000 and betAmounts null; the bankroll
        /// default needs long because it exceeds int.MaxValue (2,147,483,647). Returns IEnumerator,
        /// so it runs as a coroutine.
        /// </summary>
        IEnumerator DoLoad(SGSlotGameInfo info, long bankroll = 10000000000L, long bet = 100000, long[] betAmounts = null);
        /// <summary>
        /// Takes the bet-per-line denominations and a default bet; SetBet takes an int index, not
        /// an amount.
        /// </summary>
        void SetBetPerLineAmounts(long[] denominations, long defaultBet);
        void SetBet(int index);
        /// <summary>
        /// new hides the inherited ShouldSlotHandleInput declaration, which has the same signature.
        /// </summary>
        new bool ShouldSlotHandleInput();
        void UpdateBankrollExternal(long bankroll);
        void Unload();
        long GetTotalBetAmountGivenLineBet(long lineBet);
    }

    /// <summary>
    /// Most read-only values pair with an On...Updated event of ISGSlotGameInterface, for example
    /// Bankroll with OnBankrollUpdated; only UseBonusDashboard and CheatsEnabled are settable.
    /// </summary>
    public interface ISlotGameDashboard
    {
        long   DefaultBet           { get; }
        long[] BetAmounts           { get; }
        long   Bankroll             { get; }
        long   BetPerLine           { get; }
        bool   IsMinBet             { get; }
        bool   IsDefaultBet         { get; }
        bool   IsMaxBet             { get; }
        long   TotalBet             { get; }
        long   WinAmount            { get; }
        int    PlayedPaylines       { get; }
        int    TotalPaylines        { get; }
        bool   IsDoingFreeSpins     { get; }
        int    FreeSpinsRemaining   { get; }
        string LeftMessage          { get; }
        string CenterMessage        { get; }
        string RightMessage         { get; }
        bool   DashboardEnabled     { get; }
        bool   IsAutoSpinning       { get; }
        int    AutoSpinsRemaining   { get; }
        bool   IsViewingPaycharts   { get; }
        bool   IsSpinning           { get; }
        bool   IsSpinInProgress     { get; }
        bool   IsDoingSkillStop     { get; }
        bool   UseBonusDashboard    { get; set; }
        bool   EnableDuringPaychartViewing { get; }
        bool   CheatsEnabled        { get; set; }

        void InsertMoney(long bankroll);
        void Spin();
        /// <summary>
        /// count defaults to -1 when omitted.
        /// </summary>
        void AutoSpin(int count = -1);
        void StopAutoSpinning();
        void PauseAutoSpinning();
        void RestartAutoSpinning();
        void ShowHelp();
        void PreviousHelpPage();
        void HideHelp();
        void NextHelpPage();
        void CashOut();
        void Reset();
        void ToggleCashMode();
        void IncrementBet();
        void DecrementBet();
        void IncrementPaylines();
        void DecrementPayline();
        void MaxBet();
    }
}
