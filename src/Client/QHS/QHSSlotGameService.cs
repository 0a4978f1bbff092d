/*
 * Runs the client side of slot play. Login data builds the table of supported slots. StartSlot
 * checks a slot, confirms it with the server, may show a jackpot qualify popup, opens the loader
 * screen, and downloads and loads the slot through broadcast requests before showing the slot
 * bars. Interface events feed DoSubmitSpin, which reports each spin to the server and holds the
 * result until popups close, and also drive spin and free-spin analytics. Pushed jackpot data is
 * merged per game, a polling loop runs while tournaments or jackpots are enabled, and bets track
 * level-ups and credits. Initialize must run before StartService.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client.QHS.Events;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;
using QHSJackpotFeatureData = RENNOTIA.Client.QHS.QHSJackpotFeatureData;

namespace RENNOTIA.Client.QHS
{
	public partial class QHSSlotGameService : SGSlotGameService, IQHSSlotGameService
	{
		/// <summary>
		/// Broadcast by StartSlot after the loader screen opens and the interface is unloaded and
		/// reset, just before LoadSlot begins.
		/// </summary>
		public class LoadingSlotStartedEvent : UnityEvent
		{ public LoadingSlotStartedEvent(int slotId) { SlotId = slotId; }
			public int SlotId { get; private set; }
		}

		/// <summary>
		/// Broadcast at the end of LoadSlot even when the load request failed, in which case
		/// ShowErrorPopup has already broadcast a canceled event; a failed download returns earlier
		/// and never raises it.
		/// </summary>
		public class LoadingSlotCompletedEvent : UnityEvent
		{ public LoadingSlotCompletedEvent(int slotId) { SlotId = slotId; }
			public int SlotId { get; private set; }
		}

		/// <summary>
		/// Raised through LoadingSlotCanceled whenever a start stops early: an unknown slot (with
		/// an exception), a slot that is not open, a qualify popup dismissed with -1, or any path
		/// through ShowErrorPopup (with the stored exception).
		/// </summary>
		public class LoadingSlotCanceledEvent : UnityEvent
		{ public LoadingSlotCanceledEvent(int slotId, Exception ex = null) { SlotId = slotId; Exception = ex; }
			public int SlotId { get; private set; }
			public Exception Exception { get; private set; }
		}

		/// <summary>
		/// Progress combines the download and load phases into one value, weighted as described on
		/// LoadSlot.
		/// </summary>
		public class LoadingSlotProgressEvent : UnityEvent
		{ public LoadingSlotProgressEvent(int slotId, float progress) { SlotId = slotId; Progress = progress; }
			public int SlotId { get; private set; }
			public float Progress { get; private set; }
		}
		
		/// <summary>
		/// Replaced as a whole on each login response and keyed by server slot id; it holds only
		/// slots also found in SGSlotGameDefinitions, and most lookups index it directly, so a
		/// missing id throws.
		/// </summary>
		public IDictionary<int, IQHSSlotGameServiceSlotModel> Slots { get; private set; }
		/// <summary>
		/// Counts every slot the server sent, including ones skipped as unsupported, so it can be
		/// larger than Slots.Count.
		/// </summary>
		public int TotalServerSlotsCount { get; private set; }
		
		/// <summary>
		/// Monitor transaction name begun in HandleOnSpinStarted and ended or failed in
		/// DoSubmitSpin.
		/// </summary>
		public const string SpinTransactionKey = "Spin";
		private const string LOG_TAG = "Polling - ";

		/// <summary>
		/// Shared by StartSlot, LoadSlot and ShowErrorPopup: StartSlot clears it, and the game-load
		/// callback, screen request, download and load request set it. ShowErrorPopup then shows
		/// and logs whatever it holds.
		/// </summary>
		private Exception exception;
		public bool _active;
		public bool _initialize;
		/// <summary>
		/// Line count from the last game-load response, returned by GetServerLineAmounts.
		/// </summary>
		private int currentLineNumbers;
		/// <summary>
		/// Weight of the load phase in reported progress; LoadSlot sets it to 1 minus the download
		/// weight.
		/// </summary>
		private float slotLoadPercent;
		/// <summary>
		/// spinStartTime is taken at every spin start, free spins included, and spinEndTime when
		/// the server answers a submit; their difference is the duration sent by
		/// ReportSpinCompleted.
		/// </summary>
		private DateTime spinStartTime;
		private DateTime spinEndTime;
		private QHSAppPauseDetector appPauseDetector;

		private IQHSClient Client { get; set; }
		/// <summary>
		/// Unlike spinStartTime, this is updated only on paid spins, so DoTriggerNextAutoSpin
		/// measures its delay from the last non-free spin.
		/// </summary>
		private DateTime SpinStartTime { get; set; }

		public IQHSSlotGameServiceSlotModel CurrentPlayingSlotModel { get; private set; }
		public IQHSTournamentsLogic Tournaments { get; private set; }
		public Dictionary<int, List<QHSJackpotSlotFeatureData> > JackpotsFeatureData { get; private set; }
		public QHSFeatureSlotsListFeatureData FeatureSlotsListFeatureData { get; private set; }
		public QHSPromoSlotFeatureData PromoSlotFeatureData { get; private set; }
		protected bool FreeSpinsInProgress { get; set; }
		/// <summary>
		/// Holds the round start in whole seconds while a free-spin round runs, then is overwritten
		/// with the elapsed seconds when the round ends.
		/// </summary>
		private long FreeSpinsDuration { get; set; }
		/// <summary>
		/// Incremented per free spin in HandleOnSpinStarted and reset to zero when free spins stop
		/// or a new slot is started.
		/// </summary>
		private int FreeSpinsCount { get; set; }
		/// <summary>
		/// Bet-per-line ladder, first taken from the game-load response and later replaced on
		/// level-up; SyncWithMachine and OnLevelUpDataReceived index it, so it must be set before
		/// they run on a slot.
		/// </summary>
		public long[] DefaultBetAmounts { get; set; }
		/// <summary>
		/// Set per line from the game-load response, then multiplied once by the played paylines on
		/// the first dash event, so from then on it holds a total bet.
		/// </summary>
		public long DefaultBetAmount { get; set; }
		/// <summary>
		/// Login counts every open supported slot, but OnUnlockSlots resets it to the number of
		/// slots in that unlock event only.
		/// </summary>
		public int CurrentAmountOfOpenSlots { get; private set; }
		/// <summary>
		/// Set while StartSlot runs and cleared by LoadingSlotCanceled, ShowErrorPopup and the end
		/// of LoadSlot; a StartSlot call while it is set is refused.
		/// </summary>
		public bool isSlotStartClicked { get; private set; }
		/// <summary>
		/// Game ids whose jackpot is expired, updated per game id on each jackpot push by
		/// ApplyExpirations.
		/// </summary>
		private List<int> ExpiredJackpots;

		/// <summary>
		/// Registers the legacy slot event listeners when the component is created, before
		/// Initialize runs; OnDestroy removes them. The pause detector added here is queried by the
		/// polling loop.
		/// </summary>
		protected override void Awake()
		{
			 base.Awake();
			 appPauseDetector = gameObject.AddComponent<QHSAppPauseDetector>();
			 SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.FREE_SPINS_STARTED, HandleLegacyFreeSpinsStartedEvent );
			 SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.FREE_SPINS_ENDED, HandleLegacyFreeSpinsEndedEvent );
			 SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.DASH_INFO, HandleLegacySlotDashEvent );
		}
		
		/// <summary>
		/// Detaches the listeners added by Awake, Initialize and StartService; the null checks let
		/// teardown run even if Initialize or StartService never ran.
		/// </summary>
		protected override void OnDestroy()
		{
			if (Interface != null) 
			{
				if (Interface.OnDoSubmitSpin != null) Interface.OnDoSubmitSpin.RemoveListener(SubmitSpin);
				if (Interface.OnSpinSubmitted != null) Interface.OnSpinSubmitted.RemoveListener(HandleOnSpinSubmitted);
				if (Interface.OnSpinStarted != null) Interface.OnSpinStarted.RemoveListener(HandleOnSpinStarted);
				if (Interface.OnSpinEnded != null) Interface.OnSpinEnded.RemoveListener(HandleOnSpinEnded);
				if (Interface.OnPayout != null) Interface.OnPayout.RemoveListener(HandleOnSpinPayout);
				if (Interface.OnPayout != null) Interface.OnPayout.RemoveListener(HandleOnSpinPayout);
				if (Interface.OnInsufficentFunds != null) Interface.OnInsufficentFunds.RemoveListener(HandelInsufficientFundsEvent);
				if (Interface.OnBonusStarted != null) Interface.OnBonusStarted.RemoveListener(OnBonusGameStarted);
				if (Interface.OnBonusEnded != null) Interface.OnBonusEnded.RemoveListener(OnBonusGameEnded);
				if (Interface.OnFreeSpinsRemainingUpdated != null) Interface.OnFreeSpinsRemainingUpdated.RemoveListener(OnFreeSpinsRemainingUpdated);
				if (Interface.OnSpecialAward != null) Interface.OnSpecialAward.RemoveListener(OnSpecialAward);
				if (Interface.OnIsDoingFreeSpinsUpdated != null) Interface.OnIsDoingFreeSpinsUpdated.RemoveListener(HandleFreeSpinUpdateEvent);
				if (Interface.OnLoadException != null) Interface.OnLoadException.RemoveListener(OnLoadException);
			}

			if (Client != null && Client.Settings.SlotCheatsActive.OnChanged != null) Client.Settings.SlotCheatsActive.OnChanged.RemoveListener(HandleSlotCheatsToggled);
			if (Client != null && Client.Account.PlayerInfo.OnCreditChanged != null) Client.Account.PlayerInfo.OnCreditChanged.RemoveListener(OnPlayerBankrollChanged);

			this.Remove<QHSLoginResponse>(HandleOnLoginResponse);
			this.Remove<QHSLoginResponse>(HandleLogin);
			this.Remove<QHSUnlockSlotsEvent>(OnUnlockSlots);
			this.Remove<QHSJackpotFeatureData>(OnJackpotFeatureDataInfoReceived);
			this.Remove<QHSSignOutEvent>(HandleSignOut);
			this.Remove<QHSUnlockSlotsEvent>(OnUnlockSlots);
			this.Remove<QHSPromoSlotFeatureData>(OnPromoSlotFeatureDataInfoReceived);
			this.Remove<QHSFeatureSlotsListFeatureData>(OnFeatureSlotFeatureDataInfoReceived);
			this.Remove<QHSLevelUpFeatureData>(OnLevelUpDataReceived);
			this.Remove<QHSPopupService.StartShowingPopupsEvent>(OnStartShowingPopups);
			this.Remove<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups);
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.FREE_SPINS_STARTED, HandleLegacyFreeSpinsStartedEvent );
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.FREE_SPINS_ENDED, HandleLegacyFreeSpinsEndedEvent );
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.DASH_INFO, HandleLegacySlotDashEvent );
			
			base.OnDestroy();
        }
		
		private void OnStartShowingPopups(QHSPopupService.StartShowingPopupsEvent evt)
		{
			// While popups show, the interface is disabled and this flag holds DoSubmitSpin in its
			// wait loop until the finished event clears it.
			isWaitingForPopups = true;
			Interface.Enabled = false;
		}

		private void OnFinishedShowingPopups(QHSPopupService.FinishedShowingPopupsEvent evt)
		{
			isWaitingForPopups = false;
			Interface.Enabled = true;
		}
		
        /// <summary>
        /// Every credit change resyncs the machine balance; SyncWithMachine returns at once when no
        /// slot is playing.
        /// </summary>
        protected virtual void OnPlayerBankrollChanged(long bankroll) { SyncWithMachine(); }
        
        protected virtual void SubmitSpin(ISGSlotGameInterface slotInterface, UnityAction<bool> onSubmitted) {
        	// Hooked to Interface.OnDoSubmitSpin; running the submit as a coroutine lets
        	// onSubmitted be invoked only after the server reply and any popups.
        	StartCoroutine(DoSubmitSpin(slotInterface, onSubmitted));
        }

		protected virtual IEnumerator DoSubmitSpin(ISGSlotGameInterface slotInterface, UnityAction<bool> onSubmitted)
		{
			// The per-line value uses integer division of total bet by played paylines, e.g. a
			// total bet of 250 on 20 lines sends 12; the client lifetime spin count is sent as
			// well.
			var submitRequest = new QHSSpinRequest(
				Client.Account.PlayerInfo.ID,
				Client.SlotsService.CurrentPlayingSlotModel.SlotInfo.ID,
				slotInterface.TotalBet,
				slotInterface.AccumulatedPayout,
				slotInterface.TotalBet/slotInterface.PlayedPaylines,
				Client.Account.PlayerInfo.TotalLifetimeSpins);
			Exception ex        = null;
			bool      done      = false;
			// Snapshot of the lifetime spin count before sending; if it differs when an
			// invalid-spin response arrives, both counts are logged as a breadcrumb and warning,
			// and a handled exception is recorded.
			long prvTotalSpins = Client.Account.PlayerInfo.TotalLifetimeSpins;
			yield return StartCoroutine(Client.ServerService.DoSend<QHSSpinResponse>(
				submitRequest, null,
				response =>
				{
					done = true;
					// An invalid spin is turned into an SGException so the same failure path below
					// runs as for a transport error; auto-spin stops in both cases.
					if(!response.IsValidSpin)
					{
						if (prvTotalSpins != Client.Account.PlayerInfo.TotalLifetimeSpins) 
						{
							Client.Monitor.LeaveBreadcrumb(string.Format("Client spins {0} server spins {1}", prvTotalSpins, Client.Account.PlayerInfo.TotalLifetimeSpins));
							LogWarning(string.Format("Client spins {0} server spins {1}", prvTotalSpins, Client.Account.PlayerInfo.TotalLifetimeSpins));
							Client.Monitor.LogHandledException(new Exception("Total Life Time Spins Out of Sync"));
						}
						ex = new SGException("Spin Submit return Invlaid Spin!");
						Client.SlotsService.Interface.StopAutoSpinning();
					}
					
				}, null,
				(Exception e) =>
				{
					Client.SlotsService.Interface.StopAutoSpinning();
					done = true;
					ex   = e;
					Client.Monitor.LogHandledException(e);
				}));

			// Waits until one of the callbacks sets done; spinEndTime then marks the server reply
			// for the duration reported later.
			while(!done) { yield return null; }
			spinEndTime = DateTime.Now;

			// With this config flag on, a balance below the current total bet stops auto-spin and
			// queues the out-of-coins store right after the spin.
			if(Client.AppData.ConfigData.ClientConfig.OOCShowOnSpinEnd && Client.Account.PlayerInfo.Credits < Interface.TotalBet)
			{
				Interface.StopAutoSpinning();
				AddOutOfCoinsStoreToPopupQueue();
			}
			
			// On failure the spin transaction is marked failed and the coroutine blocks until the
			// error popup's close event fires; EndTransaction below still runs afterwards.
			if(ex != null)
			{
				Client.Monitor.FailTransaction(SpinTransactionKey);
				QHSPopupData popup      = QHSPopupService.Templates.GenerateSubmitSpinFailedPopup();
				bool         popupClosed = false;

				var evt = new UnityEvent();
				evt.AddListener(() => { popupClosed = true; });

				Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, popup,
					null, evt,
					false, false);
				while(!popupClosed) { yield return null; }
			}

			// Holds the spin result until queued popups finish; OnFinishedShowingPopups clears the
			// flag.
			isWaitingForPopups = Client.Popups.IsPopupWaiting();
			while (isWaitingForPopups) { yield return null; }
			
            // Reported after the server reply, so the duration covers the round trip;
            // HandleOnSpinEnded also reports spins made during free spins.
            ReportSpinCompleted(slotInterface);
            
            LastTotalBet = Interface.TotalBet;
			Client.Monitor.EndTransaction(SpinTransactionKey);
			// onSubmitted always receives true, including after a failed submit, once the error
			// popup has closed.
			onSubmitted(true);
		}

		/// <summary>
		/// Opens a slot in steps. It checks that the slot exists and is open (preview skips the
		/// open check) and confirms with the server. It may show the jackpot qualify popup before
		/// or after loading, depending on PopupModeLobby, then opens the loader screen, loads the
		/// slot, shows the slot bars and applies any chosen bet index.
		/// </summary>
		public IEnumerator StartSlot(int slotId, bool isPreview = false)
		{
			// Returns before the load screen is touched, so the load already running keeps its own
			// screen state.
			if (isSlotStartClicked) {
				LogError("Trying to open slot while other is loading or pressed");
				yield break;
			}

			Client.Screens.EnableLoadScreen(true);
			
			isSlotStartClicked = true;
			
			IQHSSlotGameServiceSlotModel slot;
			exception = null;

			if (!Slots.TryGetValue(slotId, out slot))
			{
				string    error = $"{LOG_TAG} Can't load slot {slotId}, slot not exists";
				LogError(error);
				Exception e     = new Exception(error);
				Client.Monitor.LogHandledException(e);
				LoadingSlotCanceled(slotId, e);
				yield break;
			}

			if (slot.SlotData.Status != SlotStatus.Open && !isPreview) {
				LogWarning($"{LOG_TAG} Can't load slot {slotId}, slot not open ({slot.SlotData.Status})");
				LoadingSlotCanceled(slotId);
				yield break;
			}

			Interface.StopAutoSpinning();
			FreeSpinsInProgress = false;
			FreeSpinsCount      = 0;
			// -2 means no answer yet, -1 means the qualify popup was dismissed, and 0 or more is a
			// bet index applied once the slot is loaded.
			int qIndex = -2;

			bool validDenomination = false;

			bool                                     done     = false;
			
			// The success callback stores the line count and bet ladder and re-arms
			// ShouldCalcDefaultBetAmount. validDenomination is true only when this slot has
			// jackpot data whose first entry has non-empty DialogDenominationIndices.
			Client.ServerService.Send<QHSGameLoadResponse>(
				new QHSGameLoadRequest(Client.Account.PlayerInfo.ID, slotId), null,
				response =>
				{
					CurrentPlayingSlotModel  = Slots[slotId];
					validDenomination = JackpotsFeatureData.ContainsKey(slotId) && JackpotsFeatureData[slotId][0].DialogDenominationIndices != null && JackpotsFeatureData[slotId][0].DialogDenominationIndices.Length > 0;
					currentLineNumbers = response.Game.Lines;
					DefaultBetAmounts  = response.Game.BetAmounts;
					DefaultBetAmount   = response.Game.DefaultBet;
					ShouldCalcDefaultBetAmount = true;
					DefaultBetAmount   = response.Game.DefaultBet;
					done = true;
				}, null,
				(Exception e) =>
				{
					validDenomination = false;
					done = true;
					exception = e;
				});
			while(!done)
			{
				yield return null;
			}

			// A failed game load ends here through ShowErrorPopup, which clears
			// isSlotStartClicked, broadcasts a cancel and returns to the lobby.
			if(exception != null)
			{
				Client.Monitor.LogHandledException(exception);
				Client.Monitor.FailTransaction("Slot loading");
				Client.Monitor.FailTransaction($"Slot loading ({slotId})");
				yield return StartCoroutine(ShowErrorPopup(slotId));
				yield break;
			}

			// In lobby popup mode the qualify popup comes before any loading, and a dismissal
			// cancels the whole start; slots with an expired jackpot never show it.
			bool showQualifyBet = validDenomination &&
								  Client.AppData.ConfigData.Jackpot.PopupModeLobby &&
								  !Client.SlotsService.IsJackpotExpired(slotId);

			if(showQualifyBet)
			{
				UnityEvent<int> onQualifyBetPopupClosed = new QHSQualifyBetsPopupClosedEvent();
				onQualifyBetPopupClosed.AddListener(betIndex => { qIndex = betIndex; });
                
				var assetName = string.Format("{0}_{1}", "JackpotQualifyPopup", slotId);
				var screenParams = new StartScreenParams(
					assetName,
					true,
					false,
					false,
					false)
				                   {
					                   Bundle = new Dictionary<string, object>()
						                            {
							                            {"SlotID", slotId },
							                            {"CloseDelegate", onQualifyBetPopupClosed },
						                            }
				                   };
				Client.Popups.AddPopup(QHSPopupService.PopupPriority.Info, screenParams);

				// Blocks until the popup's close delegate reports a bet index.
				while(qIndex == -2) { yield return null; }
				if(qIndex == -1)
				{
					LoadingSlotCanceled(slotId);
					yield break;
				}
			}
			
			// The loader screen replaces the current screen, and its asset name comes from the
			// slot id, e.g. slot 12 uses SlotLoader_12, matching the names queued for preload at
			// login.
			var slotLoaderAssetName = "SlotLoader_" + slotId;
			var sp = new StartScreenParams(slotLoaderAssetName);
			sp.CloseScreen = Client.Screens.CurrentScreen;
			sp.Bundle      = new Dictionary<string, object>();
			sp.Bundle.Add("SlotId", slotId);
			yield return StartCoroutine(Client.Screens.StartScreen<QHSSlotLoaderViewController>(sp));
			
			Client.Screens.EnableLoadScreen(false);
			// A failed screen request is copied into exception so ShowErrorPopup can show it.
			if(Client.Screens.RequestException != null)
			{
				exception = Client.Screens.RequestException;
				yield return StartCoroutine(ShowErrorPopup(slotId));
				yield break;
			}
			
			Interface.Unload();
			Interface.Reset();
			
			Broadcast(new LoadingSlotStartedEvent(slotId));
			
			Client.Monitor.BeginTransaction("Slot loading");
			Client.Monitor.BeginTransaction($"Slot loading ({slotId})");
			
			// LoadSlot shows its own error popup on failure, so only the exception check is needed
			// afterwards.
			yield return StartCoroutine(LoadSlot(slotId));

			Log("SlotGameService Load Slot ended");
			
			if(exception != null) { yield break; }

			// The slot bars load through a request whose instantiate callback puts the bars
			// controller at index 0 of the screen stack.
			var model = Client.SlotsService.Slots[slotId];
			sp = new StartScreenParams(model.SlotBarsAssetName);
			sp.CloseScreen = Client.Screens.CurrentScreen;
			
			var loadRequest = new QHSAssetLoadRequest(false);
			var item = loadRequest.AddItem(model.SlotBarsAssetName, true, true, 1);
   
			item.OnInstantiated.AddListener((slotBars, num) =>
			{
				Client.Screens.AddScreenToStack(0, slotBars.GetComponent<QHSSlotBarsController>(), slotBars.name);				   
			});

			yield return StartCoroutine(Client.Screens.StartScreen<QHSSlotBarsController>(sp, loadRequest));
			
			// Outside lobby mode the qualify popup appears only now, with the slot and its bars on
			// screen; qIndex is reset to -2 so the wait below blocks until an answer.
			showQualifyBet = validDenomination &&
			                  !Client.AppData.ConfigData.Jackpot.PopupModeLobby &&
			                 !Client.SlotsService.IsJackpotExpired(slotId);

			if(showQualifyBet)
			{
				UnityEvent<int> onQualifyBetPopupClosed = new QHSQualifyBetsPopupClosedEvent();
				qIndex = -2;
				onQualifyBetPopupClosed.AddListener(betIndex => { qIndex = betIndex; });
                
				var assetName = string.Format("{0}_{1}", "JackpotQualifyPopup", slotId);
				var screenParams = new StartScreenParams(
					assetName,
					true,
					false,
					false,
					false)
				                   {
					                   Bundle = new Dictionary<string, object>()
						                            {
							                            {"SlotID", slotId },
							                            {"CloseDelegate", onQualifyBetPopupClosed },
						                            }
				                   };
				
				Client.Popups.AddPopup(QHSPopupService.PopupPriority.Info, screenParams);

				while(qIndex == -2) { yield return null; }
			}
			// A dismissal at this point (-1) leaves the slot at its current bet; any index of 0 or
			// more is applied.
			if (qIndex > -1)
			{
				Interface.SetBet(qIndex);
			}
		}
		
		/// <summary>
		/// Clears the start guard and broadcasts the cancel; exc is null when the start stopped
		/// because of slot status or a dismissed popup.
		/// </summary>
		private void LoadingSlotCanceled(int slotID, Exception exc = null)
		{
			Log($"Canceled loading slot {slotID}");
			isSlotStartClicked = false;
			Broadcast(new LoadingSlotCanceledEvent(slotID, exc));
		}
		
		/// <summary>
		/// Downloads the slot's bundles if they are not cached, then loads the slot, broadcasting
		/// progress every frame. If uncached, each phase weighs 0.5: a download at 60% reports 0.3,
		/// and a load at 40% reports 0.5 + 0.2 = 0.7. If cached, the load alone reports 0 to its
		/// full progress.
		/// </summary>
		private IEnumerator LoadSlot(int slotId)
		{
			var info		   = SGSlotGameDefinitions.Instance[slotId];
			float downloadPercent;
			downloadPercent = !info.IsCached ? 0.5f : 0.0f;
			slotLoadPercent = 1.0f - downloadPercent;
			Report($"start download bundles for slot {slotId}");
			if (!info.IsCached)
			{
				// The download request is broadcast for a listener to carry out; this coroutine
				// only polls IsDone and Progress.
				var download	   = ScriptableObject.CreateInstance<SGSlotGameDownloadRequest>();
				download.ID = info.ID;
				Broadcast(download);

				while(!download.IsDone)
				{
					Broadcast(new LoadingSlotProgressEvent(slotId, download.Progress * downloadPercent));
					yield return null;
				}
				// A download failure skips the load and shows the error popup; no completed event
				// is broadcast in that case.
				exception		   = download.Exception;
			}
            

			SGSlotGameLoadRequest loadRequest = null;
			
			if(exception == null)
			{
				loadRequest = SGSlotGameLoadRequest.CreateInstance(info);
				Broadcast(loadRequest);
				
				while(!loadRequest.IsDone)
				{
					Broadcast(new LoadingSlotProgressEvent(slotId, downloadPercent + loadRequest.Progress * slotLoadPercent));
					yield return null;
				}
				
				exception			   = loadRequest.Exception;
			}
			else
			{
				yield return StartCoroutine(ShowErrorPopup(slotId));
				yield break;
			}
			
			// On a load failure the error popup runs first, and the transactions are still ended
			// and completed is still broadcast below.
			if(exception != null)
			{
				yield return StartCoroutine(ShowErrorPopup(slotId));
			}
			else
			{
				// On success, credits are pushed into the machine, the load is reported to
				// analytics by slot name, and input is enabled.
				SyncWithMachine();
				
				Client.Analytics.ReportEvent(new QHSSlotLoadedUpsightEvent(Slots[slotId].Name));
				
				Interface.Enabled      = true;
			}

			Client.Monitor.EndTransaction("Slot loading");
			Client.Monitor.EndTransaction($"Slot loading ({slotId})");
			Broadcast(new LoadingSlotCompletedEvent(slotId));
			// Clearing the guard here allows the next StartSlot call.
			isSlotStartClicked = false;
		}
		
		/// <summary>
		/// Shows the stored exception in an error popup and waits for it to close. It then cancels
		/// the load, logs the exception, fails both loading transactions and starts the lobby
		/// loader screen, which closes the current one and is not awaited.
		/// </summary>
		private IEnumerator ShowErrorPopup(int slotId)
		{
			isSlotStartClicked = false;
			var  done = false;
			var evt = new UnityEvent();
			evt.AddListener(() => { done = true; });
			
			var data = QHSPopupService.Templates.GenerateExceptionPopup(exception);
			Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, data,
				null, evt,
				false, false);
			while(!done) { yield return null; }

			LoadingSlotCanceled(slotId, exception);
			Client.Monitor.LogHandledException(exception);
			Client.Monitor.FailTransaction("Slot loading");
			Client.Monitor.FailTransaction($"Slot loading ({slotId})");
			LogException( exception);
			StartCoroutine(Client.Screens.StartScreen<QHSLobbyLoaderController>(new StartScreenParams("LobbyLoader")
			{
				CloseScreen   = Client.Screens.CurrentScreen
			}));
		}

        /// <summary>
        /// Must run before StartService. It casts the provider to IQHSClient, wires the interface's
        /// spin, payout, bonus, free-spin and load-exception events, and registers
        /// HandleOnLoginResponse. It also creates the tournament, jackpot and expiration state that
        /// later handlers read.
        /// </summary>
        public override void Initialize(ISGClient provider)
        {
            base.Initialize(provider);

            Client = provider as IQHSClient;
            
            Interface.OnDoSubmitSpin.AddListener(SubmitSpin);
            Interface.OnSpinSubmitted.AddListener(HandleOnSpinSubmitted);
            Interface.OnSpinStarted.AddListener(HandleOnSpinStarted);
            Interface.OnSpinEnded.AddListener(HandleOnSpinEnded);
            Interface.OnPayout.AddListener(HandleOnSpinPayout);
            Interface.OnInsufficentFunds.AddListener(HandelInsufficientFundsEvent);
            Interface.OnBonusStarted.AddListener(OnBonusGameStarted);
            Interface.OnBonusEnded.AddListener(OnBonusGameEnded);
            Interface.OnFreeSpinsRemainingUpdated.AddListener(OnFreeSpinsRemainingUpdated);
            Interface.OnIsDoingFreeSpinsUpdated.AddListener(HandleFreeSpinUpdateEvent);
            Interface.OnSpecialAward.AddListener(OnSpecialAward);

            this.Add<QHSLoginResponse>(HandleOnLoginResponse, 0u);
 
            FreeSpinsInProgress = false;

            Tournaments = new QHSTournamentsLogic();
            
            JackpotsFeatureData = new Dictionary<int, List<QHSJackpotSlotFeatureData>>();

            ExpiredJackpots = new List<int>();
            Interface.OnLoadException.AddListener(OnLoadException);
        }
        
        /// <summary>
        /// Adds the remaining subscriptions: cheat toggle, credit changes, HandleLogin (which
        /// starts polling), unlocks, sign-out, popup start and finish, level-up, and feature data
        /// pushed through Client. It sets _initialize when done.
        /// </summary>
        public override void StartService()
        {
            base.StartService();
			
            Client.Settings.SlotCheatsActive.OnChanged.AddListener(HandleSlotCheatsToggled);
            
            Client.Account.PlayerInfo.OnCreditChanged.AddListener(OnPlayerBankrollChanged);
            
			this.Add<QHSLoginResponse>(HandleLogin, uint.MaxValue);
			this.Add<QHSUnlockSlotsEvent>(OnUnlockSlots, uint.MaxValue);
			Client.Add<QHSJackpotFeatureData>(OnJackpotFeatureDataInfoReceived);
			this.Add<QHSSignOutEvent>(HandleSignOut, uint.MaxValue);
			this.Add<QHSPopupService.StartShowingPopupsEvent>(OnStartShowingPopups,
				uint.MaxValue);
			this.Add<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups,
				uint.MaxValue);
            
			Client.Add<QHSPromoSlotFeatureData>(OnPromoSlotFeatureDataInfoReceived);
			Client.Add<QHSFeatureSlotsListFeatureData>(OnFeatureSlotFeatureDataInfoReceived);
			Tournaments.Initialize(Client);
			this.Add<QHSLevelUpFeatureData>(OnLevelUpDataReceived, 0u);

			_initialize = true;
        }

		private void OnFeatureSlotFeatureDataInfoReceived(QHSFeatureSlotsListFeatureData featureSlotsListFeatureData)
		{
			this.FeatureSlotsListFeatureData = featureSlotsListFeatureData;
		}

		private void OnPromoSlotFeatureDataInfoReceived(QHSPromoSlotFeatureData promoSlotFeatureData)
		{
			this.PromoSlotFeatureData = promoSlotFeatureData;
		}

        private void HandleSignOut(QHSSignOutEvent arg0)
        {
            StopFetching();
        }

		/// <summary>
		/// Empties each per-game list before clearing the map, so any holder of those lists from an
		/// earlier jackpot broadcast sees them empty too.
		/// </summary>
		void ClearJackpotData()
		{
			foreach(var j in JackpotsFeatureData)
			{
				j.Value.Clear();
			}
			JackpotsFeatureData.Clear();
			
			ExpiredJackpots.Clear();
		}

		/// <summary>
		/// Ends polling at FetchUpdate's next loop check and drops all jackpot state; called on
		/// sign-out.
		/// </summary>
		private void StopFetching()
		{
			doPolling = false;
			ClearJackpotData();
		}

		bool doPolling; // Defines if it is necessary to continue running the polling coroutine.
		/// <summary>
		/// Set by the popup start and finish events and by checks of Client.Popups.IsPopupWaiting;
		/// DoSubmitSpin waits on it, and HandleOnSpinSubmitted keeps input disabled while it is
		/// set.
		/// </summary>
		bool isWaitingForPopups; 

		/// <summary>
		/// Orders by JackpotId descending, e.g. ids 3, 7, 5 become 7, 5, 3, so index 0 holds the
		/// highest id; the qualify check and ReportSpinCompleted read index 0.
		/// </summary>
		static int compareJackpots(QHSJackpotSlotFeatureData d1, QHSJackpotSlotFeatureData d2) {
			return d1.JackpotId > d2.JackpotId? -1 : 1;
		}

		/// <summary>
		/// ORs each jackpot's Expired flag into one entry per game id, so a game counts as expired
		/// if any of its jackpots in this push is, e.g. false then true gives true; Remove followed
		/// by Add overwrites the entry.
		/// </summary>
		void TraceExpiration(Dictionary<int, bool> expirations, int gameId, bool expired)
		{
			bool seen;
			if (expirations.TryGetValue(gameId, out seen))
			{
				seen |= expired;
			}
			else
			{
				seen = expired;
			}
			expirations.Remove(gameId);
			expirations.Add(gameId, seen);
		}

		/// <summary>
		/// Only games present in this push are touched: each is removed from ExpiredJackpots and
		/// re-added if expired, so no id is listed twice and games absent from the push keep their
		/// earlier state.
		/// </summary>
		void ApplyExpirations(Dictionary<int, bool> expirations)
		{
			foreach (var kvp in expirations)
			{
				ExpiredJackpots.Remove(kvp.Key);
				if (kvp.Value)
				{
					ExpiredJackpots.Add(kvp.Key);
				}
			}
		}

		/// <summary>
		/// Merges pushed entries into JackpotsFeatureData by game id and jackpot id. A matching
		/// entry is replaced, a new one is appended and the list re-sorted, and an unknown game
		/// gets a one-entry list. An entry without DialogDenominationIndices inherits them from the
		/// entry it replaces, or from the list's first entry when new. The whole map is then
		/// broadcast.
		/// </summary>
		private void OnJackpotFeatureDataInfoReceived(QHSJackpotFeatureData jackpotFeatureData)
		{
			var expirations = new Dictionary<int, bool>();
			foreach (var j in jackpotFeatureData.JackpotSlotFeatureDataInstances)
			{
				TraceExpiration(expirations, j.GameId, j.Expired);

				if (JackpotsFeatureData.ContainsKey(j.GameId)) {
					bool found = false;
					var cnt = JackpotsFeatureData[j.GameId].Count;
					// Stops at the first entry with the same JackpotId.
					for (int i = 0; (i < cnt) && !found; i++) {
						if (JackpotsFeatureData [j.GameId] [i].JackpotId == j.JackpotId) {
							found = true;
							if (j.DialogDenominationIndices == null) {
								j.DialogDenominationIndices = JackpotsFeatureData [j.GameId] [i].DialogDenominationIndices;	
							}
							JackpotsFeatureData[j.GameId][i] = j;
						}
					}
					if (!found) {
						if (j.DialogDenominationIndices == null && JackpotsFeatureData[j.GameId].Count > 0) {
							j.DialogDenominationIndices = JackpotsFeatureData[j.GameId][0].DialogDenominationIndices; 
						}
						JackpotsFeatureData[j.GameId].Add(j);
						JackpotsFeatureData[j.GameId].Sort(compareJackpots);
					}
				}
				else{
					List<QHSJackpotSlotFeatureData> ll = new List<QHSJackpotSlotFeatureData>();
					ll.Add(j);
					JackpotsFeatureData.Add (j.GameId, ll);
				}
			}
			ApplyExpirations(expirations);

			Client.Broadcast(new QHSJackpotInfoUpdateEvent(JackpotsFeatureData));
		}

		protected virtual void OnSpecialAward(ISGSlotGameInterface slotInterface, long amount, UnityAction action)
		{
			// The redeem hash is the Md5Sum of a constant prefix concatenated with the player id,
			// amount and lifetime spin count as text; analytics is reported only in the success
			// callback.
			string hash = "<REDEEM_HASH_SALT>" + Client.Account.PlayerId + amount +
				Client.Account.PlayerInfo.TotalLifetimeSpins; 
			Log(string.Format(".:Redeem sent to server from slot - {0} , amount - {1}:.", slotInterface.Info.ID, amount));
			Client.ServerService.Send<QHSServerResponse>(
				new QHSRedeemServerRequest(Client.Account.PlayerId, amount,
					hash.Md5Sum()),
				null,
				response => {
					Log(string.Format(".:Redeem succeed from slot - {0} , amount {1}:.", slotInterface.Info.ID, amount));
					Client.Analytics.ReportEvent(new QHSSpecialAwardEvent(CurrentPlayingSlotModel.Name, amount.ToString(), "redeem"));
				});
		}

		protected virtual void OnBonusGameStarted(ISGSlotGameInterface slotInterface)
		{
			Client.SlotsService.Interface.Enabled = true;
		}

		protected virtual void OnBonusGameEnded(ISGSlotGameInterface slotInterface)
		{
			// Input is disabled when a bonus ends unless a spin is being submitted, leaving the
			// submit flow to decide when it comes back.
			if (slotInterface.SpinState != ISGSlotGameInterfaceSpinState.Submitting)
			{
				Client.SlotsService.Interface.Enabled = false;
			}
		}

		protected virtual void OnFreeSpinsRemainingUpdated(int count) { }

		protected void HandleFreeSpinUpdateEvent(bool state) 
		{
			// Entering free spins only sets the flag; leaving them also resets FreeSpinsCount.
			FreeSpinsInProgress = state;
			if (!state) {
				FreeSpinsCount = 0;
			}
		}

		/// <summary>
		/// Begins the spin transaction and disables input until the submit path re-enables it. It
		/// counts free spins, timestamps paid spins for auto-spin pacing and reports spin-started
		/// analytics. The first-spin event fires only while lifetime spins are still below 1 and
		/// the spin is paid.
		/// </summary>
		protected virtual void HandleOnSpinStarted(ISGSlotGameInterface slotInterface)
		{
			Client.Monitor.BeginTransaction(SpinTransactionKey);
			
			Interface.Enabled = false;
			spinStartTime = DateTime.Now;
            if (slotInterface.IsDoingFreeSpins)
            {
                FreeSpinsCount++;
            }
            else
            {
	            SpinStartTime = DateTime.Now;
            }
			
			var slotName = CurrentPlayingSlotModel.Name; 
			var data = new QHSAnalyticsSpinStartedData(CurrentPlayingSlotModel.Id, slotName, slotInterface.TotalBet,
				LastTotalBet, DefaultBetAmount, Analytics.GetSpinBetType(slotInterface.IsMaxBet,slotInterface.IsMinBet, slotInterface.IsDefaultBet),
				FreeSpinsInProgress, Interface.IsAutoSpinning);
			
			
			if (Client.Account.PlayerInfo.TotalLifetimeSpins < 1 && !slotInterface.IsDoingFreeSpins)
			{
				Client.Analytics.ReportEvent(new QHSFirstSpinStartedUpSightEvent(data));
			}
			Client.Analytics.ReportEvent(new QHSSpinStartedUpSightEvent(data));
		}
		
		protected virtual void HandleOnSpinPayout(ISGSlotGameInterface slotInterface, SlotPayout payout) { }

		protected virtual void HandleOnSpinEnded(ISGSlotGameInterface slotInterface)
		{
			// Resets the polling countdown: if the tournament ends sooner than the interval, e.g.
			// 20 s left with a 60 s interval, it becomes 20. Otherwise it is the full interval,
			// including when there is no tournament data (time left 0).
			double timeLeft = GetTimeLeft();
			if (0 < timeLeft && timeLeft < Client.AppData.ConfigData.Polling.intervalTime)
			{
				TimeToUpdate = timeLeft;
			}
			else 
			{
				TimeToUpdate = Client.AppData.ConfigData.Polling.intervalTime;
			}
			// Samples pending popups only if no earlier event has already set the flag.
			if (!isWaitingForPopups)
			{
				isWaitingForPopups = Client.Popups.IsPopupWaiting();
			}

			if(slotInterface.IsDoingFreeSpins)
			{
				ReportSpinCompleted(slotInterface);
			}
		}

		/// <summary>
		/// Builds one spin-completed record. With an active jackpot on the current slot, the bet
		/// qualifies when the first (highest-id) jackpot's MinimumBet is at most the total bet, and
		/// the payouts of all its jackpots are summed, e.g. 1000 + 250 gives 1250. The first-spin
		/// event needs lifetime spins equal to exactly 1 on a paid spin.
		/// </summary>
		protected void ReportSpinCompleted(ISGSlotGameInterface slotInterface)
		{
			bool jackpotQualifiedBet = false;
			long jackpotCurrentPayout = 0;
			if (IsJackpotActiveForCurrentSlot())
			{
				var jackpotData = JackpotsFeatureData[GetCurrentSlotId()];
				jackpotQualifiedBet = jackpotData[0].MinimumBet <= Client.SlotsService.Interface.TotalBet;
				jackpotData.ForEach(jackpot =>
					{
						jackpotCurrentPayout += jackpot.CurrentPayout;
					});
			}
			var data = new QHSAnalyticsSpinCompletedData(CurrentPlayingSlotModel.Id, CurrentPlayingSlotModel.Name, Client.SlotsService.Interface.TotalBet,
				LastTotalBet, DefaultBetAmount,Analytics.GetSpinBetType(Client.SlotsService.Interface.IsMaxBet,Client.SlotsService.Interface.IsMinBet, Client.SlotsService.Interface.IsDefaultBet),
				(spinEndTime - spinStartTime).TotalSeconds, Client.SlotsService.Interface.WinAmount, FreeSpinsInProgress,
				Interface.IsAutoSpinning, IsJackpotActiveForCurrentSlot(), jackpotQualifiedBet, jackpotCurrentPayout,
				Tournaments.IsUserInTournament, PromoSlotFeatureData);

			if (Client.Account.PlayerInfo.TotalLifetimeSpins == 1 && !slotInterface.IsDoingFreeSpins)
			{
				Client.Analytics.ReportEvent(new QHSFirstSpinCompletedUpSightEvent(data));
			}

			Client.Analytics.ReportEvent(new QHSSpinCompletedUpSightEvent(data));
			
			// A separate win event is sent only when the spin paid out something.
			if(data.WinAmount > 0)
			{
				Client.Analytics.ReportEvent(new QHSSpinCompletedWinUpSightEvent(data));
			}
		}

		protected void HandleLegacyFreeSpinsStartedEvent(SlotEvent evt)
		{
			// Stores the round start as whole UTC seconds from tick zero; the ended handler
			// subtracts it, so a round starting at N and ending at N+45 reports 45.
			FreeSpinsDuration = DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond;
			
			var slotEventData = evt as SlotEventFreeSpinsStarted;
			
			Client.Analytics.ReportEvent(new QHSFreeSpinsRoundStartedUpSightEvent(slotEventData.iFreeSpinWinOffset, 
				CurrentPlayingSlotModel.Name, DefaultBetAmount));
		}

		protected void HandleLegacyFreeSpinsEndedEvent(SlotEvent evt)
		{
			FreeSpinsDuration = DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond - FreeSpinsDuration;
			var slotEventData = evt as SlotEventFreeSpinsEnded;
			Client.Analytics.ReportEvent(new QHSFreeSpinsRoundCompletedUpSightEvent(slotEventData.creditsPaid, 
				CurrentPlayingSlotModel.Name, FreeSpinsDuration, FreeSpinsCount, DefaultBetAmount));
		}

		/// <summary>
		/// Rebuilds the slot table from the login response, skipping ids missing from
		/// SGSlotGameDefinitions. Loader assets are queued for preload for every open slot and for
		/// a locked slot right after an open one or first in the list, e.g. Open, Locked, Locked
		/// preloads the first two. Skipped slots do not change previousSlotStatus, a repeated id
		/// throws at slots.Add, and Slots is swapped in only at the end.
		/// </summary>
		protected virtual void HandleOnLoginResponse(QHSLoginResponse response)
		{
			CurrentAmountOfOpenSlots = 0;
			IDictionary<int, IQHSSlotGameServiceSlotModel> slots = new Dictionary<int, IQHSSlotGameServiceSlotModel>();
			TotalServerSlotsCount = response.Slots.Length;
            Client.Monitor.LeaveBreadcrumb(string.Format("Number of slots we got from server on login: {0} ", response.Slots.Length));
			var request = new QHSAssetLoadRequest(false);
			SlotStatus previousSlotStatus = SlotStatus.Open;
			foreach (var slotData in response.Slots)
			{
				SGSlotGameInfo slotGameInfo;
				if (!SGSlotGameDefinitions.Instance.TryGetValue(slotData.Id, out slotGameInfo))
				{
					LogError("Disabling slot \""+slotData.Id + ", as it failed to locate SGSlotGameInfo from SGSlotGameDefinitions, please add it.");
					Client.Monitor.LeaveBreadcrumb(string.Format("Slot {0} not supported", slotData.Id));
					continue;
				}
                Client.Monitor.LeaveBreadcrumb(string.Format("Slot {0} is supported and {1}", slotData.Id, Enum.GetName(typeof(SlotStatus), slotData.Status)));
				var supportedSlot = new QHSSlotGameServiceSlotModel(slotData, slotGameInfo);
				if (slotData.Status == SlotStatus.Open) {
					request.AddItem("SlotLoader_" + supportedSlot.Id);
					CurrentAmountOfOpenSlots++;
				} else if (slotData.Status == SlotStatus.Locked && previousSlotStatus == SlotStatus.Open) {
					request.AddItem("SlotLoader_" + supportedSlot.Id);
				}
				previousSlotStatus = slotData.Status;
				slots.Add(slotData.Id, supportedSlot);
			}
            // One broadcast request carries all the queued loader assets.
            Broadcast(request);
            Client.Monitor.LeaveBreadcrumb(string.Format("Number of slots we support from the slots we got from server on login: {0} ",slots.Count));
            Slots = slots;
            Interface.Enabled = true;
        }

        protected virtual void HandleSlotCheatsToggled(bool cheatsOn)
		{
			// Copies the cheat setting into the static PhantomGame flag.
			PhantomGame.CONFIG_IsCheatingEnabled = cheatsOn;
		}
        
        protected virtual void HandleLogin(QHSLoginResponse response)
        {
	        StartFetching();
        }

		/// <summary>
		/// Marks each listed slot Open, reading SlotData, changing it and assigning it back so the
		/// model receives the new status; every listed id must already be in Slots or the indexer
		/// throws.
		/// </summary>
		private void OnUnlockSlots(QHSUnlockSlotsEvent unlockSlots) {
			CurrentAmountOfOpenSlots = 0;
			
			for (int i = 0; i < unlockSlots.SupportedUnlockedSlots.Count; i++) {
				var slotData = Slots[unlockSlots.SupportedUnlockedSlots[i]].SlotData;
				slotData.Status = SlotStatus.Open;
				Slots[unlockSlots.SupportedUnlockedSlots[i]].SlotData = slotData;
				CurrentAmountOfOpenSlots++;
            }
        }
        
        public long[] GetBetAmounts() { return DefaultBetAmounts; }

        public int GetServerLineAmounts() { return currentLineNumbers; }

		private long LastTotalBet { get; set; }

		private float timeStart;
		private float waitUpdateJackpot;
		double TimeToUpdate; // Time until the next jackpot update.

		/// <summary>
		/// After a 2 s delay, repeats while doPolling: it sets the countdown as HandleOnSpinEnded
		/// does and sends a polling request. It then waits until the reply or error has arrived and
		/// the countdown has run out, leaving early when the pause detector reports a clean resume.
		/// Only the reply's arrival is used here.
		/// </summary>
		public IEnumerator FetchUpdate() // Gets updated information related to the Jackpot features
		{
            yield return new WaitForSeconds(2.0f);
			// Start the loop
			while (doPolling)
			{
				double timeLeft = GetTimeLeft();
				if (0 < timeLeft && timeLeft < Client.AppData.ConfigData.Polling.intervalTime)
				{
					TimeToUpdate = timeLeft;
				}
				else 
				{
					TimeToUpdate = Client.AppData.ConfigData.Polling.intervalTime;
				}

				// Request update
				bool respond = false;
				Client.Logger.Log(string.Format("{0} Fetching tournamet info for player {1} ({2})", LOG_TAG, Client.Account.PlayerId, Time.time));
				Client.ServerService.Send<QHSServerResponse>(new QHSPollingRequest(Client.Account.PlayerId), null,
															response => {
                                                                respond = true;
				},
				null,
				(Exception e) =>
				{
					Client.Logger.LogWarning(string.Format("{0} faild to fecth tournamet info update for player {1} ({2})", LOG_TAG, Client.Account.PlayerId, Time.time));
					respond = true;
				} );
				// Wait for respond
				while (!respond || TimeToUpdate > 0)			
				{
					// The countdown falls by frame time, so with a 30 s countdown and a 2 s reply
					// the wait lasts about 30 s, while a 40 s reply stretches it to 40 s.
					TimeToUpdate -= Time.deltaTime;
					if (appPauseDetector.IsAppResumedAndClear())
					{
						break;
					}
                    yield return null;				
				}
			}
			
		}

		/// <summary>
		/// Seconds from local now to the tournament end time: negative once it has passed, and 0
		/// without tournament data; both make callers use the full polling interval.
		/// </summary>
		double GetTimeLeft()
		{
			var rightNow			= System.DateTime.Now;
			if (null != Tournaments.TournamentInfoFeatureData) {
				TimeSpan timeLeft = Tournaments.TournamentInfoFeatureData.TournamentEndTime - rightNow;
				return timeLeft.TotalSeconds;
			} else {
				return 0;
			}
		}

		/// <summary>
		/// doPolling is set even when neither tournaments nor jackpots are enabled, but the loop
		/// only starts when one of them is.
		/// </summary>
		protected void StartFetching()
		{
			doPolling = true;
			if (Client.AppData.ConfigData.Tournament.enabled || Client.AppData.ConfigData.Jackpot.enabled) {
				TimeToUpdate = Client.AppData.ConfigData.Polling.intervalTime;
				StartCoroutine(FetchUpdate());
			}
		}

	    /// <summary>
	    /// Returns -1 before any slot has been loaded.
	    /// </summary>
	    public int GetCurrentSlotId()
	    {
		    if (CurrentPlayingSlotModel == null)
		    {
			    return -1;
		    }

		    return CurrentPlayingSlotModel.Id;
	    }

	    private bool _isMaxBetUpdated;

        /// <summary>
        /// Keeps the current bet per line if it is in the new ladder; otherwise takes the new
        /// ladder's value at the old index, clamped to its last entry. E.g. an old ladder 10, 20,
        /// 50 at 50 and a new ladder 10, 20 gives index 2 clamped to 1, so 20. _isMaxBetUpdated
        /// records whether the new top bet exceeds the previous top.
        /// </summary>
        public void OnLevelUpDataReceived(QHSLevelUpFeatureData data)
        {
	        if (null != data.BetAmounts)
	        {
		        long lastBetPerLine = Interface.BetPerLine;

		        long[] origBetAmounts = Interface.BetAmounts;
		        int origBetIndex = Array.IndexOf(origBetAmounts, lastBetPerLine);

		        int newBetIndex = Array.IndexOf(data.BetAmounts, lastBetPerLine);
		        if (newBetIndex == -1) // index not found in new array
		        {
			        if (origBetIndex >= data.BetAmounts.Length) { origBetIndex = data.BetAmounts.Length - 1; }
			        lastBetPerLine = data.BetAmounts[origBetIndex];
		        }
		        _isMaxBetUpdated = data.BetAmounts[data.BetAmounts.Length - 1] > DefaultBetAmounts[DefaultBetAmounts.Length - 1];
		        Interface.SetBetPerLineAmounts(data.BetAmounts, lastBetPerLine);
		        DefaultBetAmounts = data.BetAmounts;
	        }
        }
        
        /// <summary>
        /// Reset to true on every game load, so the first dash event after it multiplies
        /// DefaultBetAmount by paylines once, e.g. 50 per line on 20 lines becomes 1000.
        /// </summary>
        bool ShouldCalcDefaultBetAmount = true;

	    protected void HandleLegacySlotDashEvent(SlotEvent evt)
	    {
		    if (ShouldCalcDefaultBetAmount)
		    {
			    ShouldCalcDefaultBetAmount = false;
			    DefaultBetAmount *= Interface.PlayedPaylines;
		    }
	    }

		/// <summary>
		/// After a submit, resyncs credits; input is re-enabled only for manual spins with no
		/// pending popups, and auto-spinning leaves it disabled.
		/// </summary>
		protected virtual void HandleOnSpinSubmitted(ISGSlotGameInterface slotInterface, bool submitted)
		{
			SyncWithMachine();
			if (!Interface.IsAutoSpinning)
			{	
				Interface.Enabled = !isWaitingForPopups;
			}
		}
		
		/// <summary>
		/// Paces auto-spins from the last paid spin start. A losing spin waits until at least 1 s
		/// has passed, e.g. 0.3 s elapsed gives a 0.7 s wait, while a win always waits a full
		/// second. It then spins again, at max bet if requested.
		/// </summary>
		protected virtual IEnumerator DoTriggerNextAutoSpin(long creditsWon, bool maxBet)
		{
			var deltaTime					   = (float) ( DateTime.Now - SpinStartTime ).TotalSeconds;
			if(creditsWon == 0) // Loss spin needs a throttle to allow insufficient balance to trigger
			{
				if(deltaTime < 1.0f)
				{
					yield return new WaitForSeconds(1.0f - deltaTime);
				}
			}
			else
			{
				yield return new WaitForSeconds(1.0f);
			}

			if(!maxBet) { Interface.Spin();  }
			else        { Interface.MaxBet(); }
		}

		/// <summary>
		/// Acts only while a slot is playing: it pushes credits into the machine, then steps the
		/// bet index down while the bet at that index, scaled by total bet over bet per line,
		/// exceeds credits. E.g. ladder 10, 20, 50 at 50 per line on 20 lines with 600 credits goes
		/// from index 2 to 1, since 1000 &gt; 600 and 400 fits. A bet not found in the ladder
		/// leaves the index at -1.
		/// </summary>
		protected virtual void SyncWithMachine()
		{
			if(!IsPlayingSlot) { return; }
			
			var money							 = Client.Account.PlayerInfo.Credits;
			long    betPerLine                      = Interface.BetPerLine;
			long[]  betAmounts                      = Interface.BetAmounts;
			int     betIndex                        = Array.IndexOf(betAmounts, betPerLine);
			Interface.InsertMoney(money);
			int     newBetIndex                     = Array.IndexOf(DefaultBetAmounts, Interface.BetPerLine);
			double betRatio = Interface.TotalBet / (double)Interface.BetPerLine;
			while (newBetIndex > 0 && DefaultBetAmounts [newBetIndex] * betRatio > Client.Account.PlayerInfo.Credits) {
				newBetIndex--;
			}
			// The ladder and bet read before InsertMoney are reapplied when the resulting index
			// differs from the starting one.
			if(betIndex != newBetIndex)
			{
				Interface.SetBetPerLineAmounts(betAmounts, betPerLine);
			}
		}

		public void IncrementBet()
		{
		    // Each step is taken only when the bet is not already at that end of the ladder.
		    if (!Interface.IsMaxBet) Interface.IncrementBet();
		}
        
        public void DecrementBet()
		{
		    if (!Interface.IsMinBet) Interface.DecrementBet();
		}

		protected void HandelInsufficientFundsEvent(ISGSlotGameInterface slotInterface)
		{
			AddOutOfCoinsStoreToPopupQueue();
		}

		private void AddOutOfCoinsStoreToPopupQueue()
		{
		    // Queues the out-of-coins store popup for the current slot and re-enables input so the
		    // player can act after closing it.
		    Client.Popups.AddPopup(StoreTypes.OutOfCoins, Client.SlotsService.CurrentPlayingSlotModel.Name, "PopUp", null);
		    Interface.Enabled = true;
		}

		protected string SlotName(int slotId)
		{
			return Slots[slotId].AssetName;
		}

		public bool DidMaxBetUpdateAtLastLevelup()
		{
			return _isMaxBetUpdated;
		}

		/// <summary>
		/// Linear search of the locally defined slots, independent of what the server sent.
		/// </summary>
		public bool IsSlotSupported(int slotId)
		{
			foreach (var slot in SGSlotGameDefinitions.Instance.Slots)
			{
				if (slot.ID == slotId)
				{
					return true;
				}
			}
			return false;
		}

	    /// <summary>
	    /// True only when promo slots are enabled, promo data has arrived, more than 1 s remains
	    /// before its end, and the unlock game is both in Slots and defined locally.
	    /// </summary>
	    public bool IsPromoSlotValid()
	    {
		    bool isPromoWithAvailableSlot = false;
	        if (Client.AppData.ConfigData.PromoSlot.enabled && (Client.SlotsService.PromoSlotFeatureData != null))
	        {
		        if ((Client.SlotsService.PromoSlotFeatureData.EndTime - DateTime.Now).TotalSeconds > 1)
		        {
			        foreach (KeyValuePair<int, IQHSSlotGameServiceSlotModel> entry in Slots)
			        {
				        if (entry.Key == Client.SlotsService.PromoSlotFeatureData.UnlockGameID)
				        {
					        isPromoWithAvailableSlot = true;
				        }
			        }
			        if(isPromoWithAvailableSlot)
			        {
                        return IsSlotSupported(Client.SlotsService.PromoSlotFeatureData.UnlockGameID);
			        }
		        }
	        }
	        return false;
	    }
	    
	    public bool IsFeatureSlotValid()
	    {
		    bool isFeatureWithAvailableSlot = false;
		    // Only the first entry of featureSlotsList is checked, so the list must be non-empty
		    // once the data has arrived.
		    if (Client.AppData.ConfigData.FeatureSlot.enabled && (Client.SlotsService.FeatureSlotsListFeatureData != null))
		    {
			    foreach (KeyValuePair<int, IQHSSlotGameServiceSlotModel> entry in Slots)
			    {
				    if (entry.Key == Client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID)
				    {
					    isFeatureWithAvailableSlot = true;
				    }
			    }
			    if(isFeatureWithAvailableSlot)
			    {
				    return IsSlotSupported(Client.SlotsService.FeatureSlotsListFeatureData
					    .featureSlotsList[0].UnlockGameID);
			    }
		    }
		    return false;
	    }

        /// <summary>
        /// Reaches analytics and breadcrumbs only when extra logs are enabled in config.
        /// </summary>
        private void Report(string reportString)
        {
            if (Client.AppData.ConfigData.ExtraLogs.enabled)
            {
                Client.Analytics.ReportEvent(new QHSErrorUpSightEvent(reportString));
                Client.Monitor.LeaveBreadcrumb(reportString);
            }
        }

        public bool IsJackpotExpired(int gameId)
        {
            return ExpiredJackpots.Contains(gameId);
        }
        
        /// <summary>
        /// Active means enabled in config, data received for that game and not listed in
        /// ExpiredJackpots.
        /// </summary>
        public bool IsJackpotActiveForGame(int gameId)
        {
            return Client.AppData.ConfigData.Jackpot.enabled && JackpotsFeatureData.ContainsKey(gameId) &&
                   !IsJackpotExpired(gameId);
        }

        public bool IsPromoActiveForGame(int gameId)
        {
            // The id match is checked only after IsPromoSlotValid has confirmed that promo data
            // exists.
            return IsPromoSlotValid() && PromoSlotFeatureData.UnlockGameID == gameId;
        }

		public bool IsJackpotActiveForCurrentSlot()
		{
			return IsJackpotActiveForGame(GetCurrentSlotId());
		}

        /// <summary>
        /// Load exceptions raised by the interface are reported and logged only; no popup is shown
        /// from here.
        /// </summary>
        private void OnLoadException(ISGSlotGameInterface isgsgi, Exception ex)
        {
            Report(ex.Message);
            Client.Monitor.LogHandledException(ex);
        }
	}

}
