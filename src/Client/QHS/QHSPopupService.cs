/*
 * Schedules popup screens in priority order: callers and message-bus events queue
 * StartScreenParams into one queue per PopupPriority, and drain passes show them one at a time
 * through the screen or store services. Display is gated by Block, which is set while a slot spin
 * runs and cleared on lobby ready, slot loaded, spin response or spin end; MustUpdate, Error and
 * Info skip that gate and are shown at once. A busy flag makes full drain passes run one after
 * another. StartService must run first, because its Reset creates the queues every lookup depends
 * on and it subscribes the handlers that feed them.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Client.QHS.Events;	
// Careful with namespace collision with Popups module interface...
using SGQHSPopupData = RENNOTIA.Client.QHS.QHSPopupData;

namespace RENNOTIA.Client.QHS
{
	public partial class QHSPopupService: QHSMonoBehaviourService, IQHSPopupService
	{
		private const string LOG_TAG = "Popups - ";
		#region consts and data members

		public class StartShowingPopupsEvent: UnityEngine.Events.UnityEvent {}
		public class FinishedShowingPopupsEvent: UnityEngine.Events.UnityEvent {}
		/// <summary>
		/// Declaration order is display order. ShowAllPopups walks Enum.GetValues, which yields
		/// values sorted by number, so MustUpdate (0) and Error (1) drain before Info (2) and the
		/// rest. Members listed in storePopups must keep names that parse as StoreTypes members.
		/// </summary>
		public enum PopupPriority
	    {
	        MustUpdate=0,      // DO NOT CHANGE - FIRST
	        Error=1,           // DO NOT CHANGE - SECOND

	        Info,

	        DailyBonus,
	        AllowNotification,

	        BonusLink,

	        MessageOfTheDay,
	        SpecialOffer,
	        HotOffer,
	        HappyHour,
	        LuckyChestIntroduction,
	        LuckyChestRewards,

	        Tournament,

	        RateUs,

	        Promotion,

	        JackpotWinner,

	        LevelUp,
	        Unlocked,

	        OutOfCoins,
	        BuyCoins,

	        Other,            // DO NOT CHANGE - LAST
	    }

		/// <summary>
		/// One FIFO queue per priority, all created in Reset. Code indexes it directly, so it must
		/// be filled before any popup is added.
		/// </summary>
		private Dictionary<PopupPriority, Queue<StartScreenParams>> popups;
		/// <summary>
		/// True for the length of one ShowAllPopups pass; later passes wait on it one frame at a
		/// time.
		/// </summary>
		private bool busy = false;

	    /// <summary>
	    /// Starts true, so managed popups queued early stay queued until lobby ready, slot loading,
	    /// a spin response or a spin end clears it.
	    /// </summary>
	    private bool m_block = true;

	    /// <summary>
	    /// These priorities ignore Block in ShowPopup. AddPopup shows them right away through
	    /// ShowPopups instead of waiting for a full pass. Apart from Error, they still need the
	    /// current screen's support.
	    /// </summary>
	    private List<PopupPriority> unmanagedPopups = new List<PopupPriority>
	    {
	        PopupPriority.MustUpdate, PopupPriority.Error, PopupPriority.Info
	    };

	    /// <summary>
	    /// Popups of these types go to the store service rather than the screen service. ShowPopup
	    /// finds the StoreTypes value by parsing the priority's name and reads the origin and
	    /// initiative entries from the bundle.
	    /// </summary>
	    private List<PopupPriority> storePopups = new List<PopupPriority>
	    {
	        PopupPriority.SpecialOffer,
	        PopupPriority.OutOfCoins,
	        PopupPriority.BuyCoins,
	        PopupPriority.HappyHour,
	        PopupPriority.HotOffer,
	    };

	    /// <summary>
	    /// Number of DownloadPopup coroutines that have started but not yet seen their load
	    /// complete; set to zero in StartService.
	    /// </summary>
	    public int DownloadCounter { get; set; }

	    public bool Block
	    {
	        get
	        {
	            return m_block;
	        }

	        set
	        {
	            m_block = value;
	        }
	    }

	    #endregion

	    #region IQHSService

	    public override void StartService()
	    {
	        base.StartService();

	        DownloadCounter = 0;
	        // Reset runs before any handler is subscribed, so the queues exist before the first
	        // event tries to enqueue.
	        Reset();

	        this.Add<QHSLobbyReadyEvent>(OnLobbyReadyEvent);
	        this.Add<QHSDailyBonusFeatureData>(OnDailyBonusDataReceived);
	        this.Add<TournamentInfoUpdateEvent>(OnTournamentsUpdate);
	        this.Add<QHSStoreResponse>(OnStoreDataReceived);
	        this.Add<QHSJackpotInfoUpdateEvent>(OnJackpotUpdate);
	        this.Add<QHSMessagesFeatureData>(OnMessagesDataReceived);
	        this.Add<QHSSpinResponse>(OnSpinResponseReceived, uint.MaxValue);
	        this.Add<QHSLevelUpFeatureData>(OnLevelUpDataReceived);
	        this.Add<QHSSignOutEvent>(OnSignout);
	        this.Add<QHSBonusLinkFeatureData>(OnBonusLinkRecieved);
	        this.Add<QHSSlotGameService.LoadingSlotCompletedEvent>(OnLoadingSlotCompleted, uint.MaxValue);

	        // Receive these events directly from the slot interface.
	        Client.SlotsService.Interface.OnSpinStarted.AddListener( OnSpinStarted );
	        Client.SlotsService.Interface.OnSpinEnded.AddListener( OnSpinEnded );
	    }

	    /// <summary>
	    /// Error is allowed on every screen. Any other type needs a current screen whose
	    /// SupportedPopups list contains it. With no screen or no list the answer is false, even
	    /// for MustUpdate.
	    /// </summary>
	    bool IsScreenSupportPopup( PopupPriority type)
	    {
	        var screenSupportPopup = Client.Screens.CurrentScreen != null && Client.Screens.CurrentScreen.SupportedPopups() != null &&
	                                 Client.Screens.CurrentScreen.SupportedPopups().Contains(type);

	        return type == PopupPriority.Error || screenSupportPopup;
	    }

	    #endregion
	 
		#region Initialization

		/// <summary>
		/// Reset Popup service
		/// </summary>
	    public void Reset()
	    {
	        // Replacing the dictionary discards every queued popup, unmanaged ones included.
	        popups = new Dictionary<PopupPriority, Queue<StartScreenParams>>();

			foreach (PopupPriority popupPriority in Enum.GetValues(typeof(PopupPriority)).Cast<PopupPriority>())
			{
				popups.Add(popupPriority, new Queue<StartScreenParams>());
			}

			// Terminate Popup Show Coroutine
			StopAllCoroutines();
			// Stopping all coroutines also ends any pass that set busy and any DownloadPopup in
			// progress, so busy is cleared here. If it stayed true, the wait loop in ShowAllPopups
			// would never exit.
			busy = false;
		}

		/// <summary>
		/// Reflects full passes only; unmanaged popups shown through ShowPopups do not set busy.
		/// </summary>
		public bool IsDisplayingPopup(){
			return busy;
		}

		/// <summary>
		/// The asset download starts alongside and is not awaited. The entry is queued first, then
		/// a drain pass runs. If popups are blocked, that pass returns at once and the entry waits
		/// for a later pass.
		/// </summary>
		private IEnumerator AddPopupToQueue(PopupPriority popupType, StartScreenParams screenParams)
		{
            StartCoroutine(DownloadPopup(screenParams));
            popups[popupType].Enqueue(screenParams);
            yield return StartCoroutine(ShowAllPopups());
	    }

	    /// <summary>
	    /// Drains a single type without checking or setting busy, so it can run while a full pass
	    /// is in progress.
	    /// </summary>
	    private IEnumerator ShowPopups(PopupPriority popupType)
	    {
	        if (!IsScreenSupportPopup(popupType))
	        {
	            LogWarning(string.Format("{0} Popup type {1} doesn't support in screen {2}", LOG_TAG, popupType,
	                Client.Screens.CurrentAssetName));
	            yield break;
	        }
	        Log(string.Format("{0} show popups without queue (count: {1},type: {2},screen: {3})", LOG_TAG,
	            popups[popupType].Count, popupType, Client.Screens.CurrentAssetName));
	        yield return StartCoroutine(ShowPopup(popupType));
	    }
	  
		/*
		 * Pops up all pending popups (since last time) and order them by enums (first ones will be first)
		 * */
		private IEnumerator ShowAllPopups()
		{
		    // When blocked, the pass does nothing and leaves the queues intact for the next
		    // trigger.
		    if (Block == false)
		    {
		        while (busy)
		        {
		            yield return null;
		        }

		        // Checked after the wait, because the pass that held busy may already have shown
		        // everything. An empty check means neither the start nor the finish event is
		        // broadcast.
		        if (!IsPopupWaiting())
		        {
		            yield break;
		        }

		        busy = true;

		        // notify popup started events (very useful!)
		        Broadcast(new StartShowingPopupsEvent());

		        // Each type's queue is drained in full before the next one. If Block turns true
		        // mid-pass, ShowPopup returns early for every managed type, and only unmanaged
		        // ones keep showing. Entries added to an earlier type during the pass wait for the
		        // next pass.
		        foreach (PopupPriority type in Enum.GetValues(typeof (PopupPriority)).Cast<PopupPriority>())
		        {
		            yield return StartCoroutine(ShowPopup(type));
		        }

		        Broadcast(new FinishedShowingPopupsEvent());
		        busy = false;
		    }
		    else
		    {
		        Log(string.Format("{0} POPUPS ARE BLOCKED", LOG_TAG));
		    }
		}

		#endregion
		#region Event callbacks
        /*
		 * Lobby screen is loaded, we can pop up whatever we want now
		 * */
        public void OnLobbyReadyEvent(QHSLobbyReadyEvent evt)
        {
            Log(string.Format("{0} Lobby ready event recevied show all popups", LOG_TAG));
            Block = false;
            StartCoroutine(ShowAllPopups());
            // Store responses stop being handled after lobby ready, so offers are only queued
            // automatically from responses received up to this point.
            this.Remove<QHSStoreResponse>(OnStoreDataReceived);
        }
        /*
		 * Daily bonus data is received, let's pop up a daily bonus popup then
		 * */
        public void OnDailyBonusDataReceived(QHSDailyBonusFeatureData data)
		{
            // Queued only when the daily bonus feature is enabled in config; the data travels in
            // the bundle under DailyBonusDatas.
            if (Client.AppData.ConfigData.DailyBonus.enabled)
            {
                Log(string.Format("{0} Daily bonus data received adding to queue", LOG_TAG));
                var screenParams = new StartScreenParams("DailyBonus");
                screenParams.Bundle = new Dictionary<string, object>();
                screenParams.Bundle.Add("DailyBonusDatas", data);
                StartCoroutine(AddPopupToQueue(PopupPriority.DailyBonus, screenParams));
            }
            else
            {
                LogWarning(string.Format("{0}  Daily bonus data received didn't added to queue (feature disabled)", LOG_TAG));
            }
		}

        /// <summary>
        /// Bundle keys shared by the store paths. ShowPopup reads the origin and initiative entries
        /// through the indexer for every store-type popup, so each such entry must hold both or the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        private const string StoreOrignKey = "StoreOrign";
        private const string StoreinitiativeKey = "StoreInitiative";
	    private const string StoreTypeKey = "StoreType";
	    private const string StoreOrignValue = "Lobby";

	    /// <summary>
	    /// Optional UnityEvent entries invoked just before and just after a popup is shown; their
	    /// values may be null.
	    /// </summary>
	    private const string OnOpenDelegateKey = "OnOpenDelegate";
	    private const string OnClosedDelegateKey = "OnCloseDelegate";

	    /// <summary>
	    /// The response argument is ignored; each offer handler reads its own offer from the store
	    /// cache instead.
	    /// </summary>
	    private void OnStoreDataReceived(QHSStoreResponse data = null)
	    {
	        OnSpecialOfferDataReceived();
	        OnHotOfferDataReceived();
	        OnHappyHourDataReceived();
	    }

	    public void OnSpecialOfferDataReceived()
	    {
	        var storeData = Client.Stores.GetStoreFromCache(StoreTypes.SpecialOffer);

            // Only an offer with an Id above zero, with sales enabled, is queued. It uses the
            // offer's own theme asset and records Lobby as origin and PopUp as initiative.
            if (Client.AppData.ConfigData.Sale.enabled && storeData.Id > 0)
            {
                Log(string.Format("{0} Special offer data received adding to queue", LOG_TAG));
                var screenParams = new StartScreenParams(storeData.Theme.AssetName, false, true, false, false);
                screenParams.Bundle = new Dictionary<string, object>();
                screenParams.Bundle.Add(StoreOrignKey, StoreOrignValue);
                screenParams.Bundle.Add(StoreinitiativeKey, "PopUp");
                StartCoroutine(AddPopupToQueue(PopupPriority.SpecialOffer, screenParams));
            }
            else
            {
                LogWarning(string.Format("{0} Special offer data received didn't added to queue (feature disabled)", LOG_TAG));
            }
	    }

        public void OnHotOfferDataReceived()
        {
            var storeData = Client.Stores.GetStoreFromCache(StoreTypes.HotOffer);
            // Same flow as the special offer, for the hot offer cache entry and the HotOffer
            // queue.
            if (Client.AppData.ConfigData.Sale.enabled && storeData.Id > 0)
            {
                Log(string.Format("{0} hot offer data received adding to queue", LOG_TAG));
                var screenParams = new StartScreenParams(storeData.Theme.AssetName, false, true, false, false);
                screenParams.Bundle = new Dictionary<string, object>();
                screenParams.Bundle.Add(StoreOrignKey, StoreOrignValue);
                screenParams.Bundle.Add(StoreinitiativeKey, "PopUp");
                StartCoroutine(AddPopupToQueue(PopupPriority.HotOffer, screenParams));
            }
            else
            {
                LogWarning(string.Format("{0} Special offer data received didn't added to queue (feature disabled)", LOG_TAG));
            }
        }

        public void OnHappyHourDataReceived()
        {
            var storeData = Client.Stores.GetStoreFromCache(StoreTypes.HappyHour);

            // Same flow again, for the happy hour cache entry and the HappyHour queue.
            if (Client.AppData.ConfigData.Sale.enabled && storeData.Id > 0)
            {
                Log(string.Format("{0} Happey hour data received adding to queue", LOG_TAG));
                var screenParams = new StartScreenParams(storeData.Theme.AssetName, false, true, false, false);
                screenParams.Bundle = new Dictionary<string, object>();
                screenParams.Bundle.Add(StoreOrignKey, StoreOrignValue);
                screenParams.Bundle.Add(StoreinitiativeKey, "PopUp");
                StartCoroutine(AddPopupToQueue(PopupPriority.HappyHour, screenParams));
            }
            else
            {
                LogWarning(string.Format("{0} Special offer data received didn't added to queue (feature disabled)", LOG_TAG));
            }
        }

        /// <summary>
	    /// Called when we get a new spin message from slot service (after submit spin + after spin)
	    /// </summary>
	    public void OnSpinResponseReceived(QHSSpinResponse response){
	         // Only unblocks and does not start a pass, so queued popups wait for the next
	         // ShowAllPopups trigger.
	         Block = false;
	     }

		/// <summary>
		/// Daily message data is received, let's pop up a message of the day popup then
		/// </summary>
	    public void OnMessagesDataReceived(QHSMessagesFeatureData messages)
		{
            if (Client.AppData.ConfigData.Messages.enabled)
            {
                Log(string.Format("{0} Messages data received adding to queue", LOG_TAG));
                // Each lobby message becomes its own queue entry, with its own theme asset and its
                // own drain coroutine. The extra coroutines wait on busy and then find the queue
                // either empty or still holding entries.
                foreach (var messageData in messages.LobbyMessages)
                {
                    var screenParams = new StartScreenParams(messageData.Theme.AssetName, true, true, false, false);
                    screenParams.Bundle = new Dictionary<string, object>();
                    screenParams.Bundle.Add("PopupData", messageData);
                    StartCoroutine(AddPopupToQueue(PopupPriority.MessageOfTheDay, screenParams));
                }
            }
            else
            {
                LogWarning(string.Format("{0} Messages data received didn't added to queue (feature disabled)", LOG_TAG));
            }
		}
       
        /// <summary>
        /// Listen for tournament updates from client and popup if we're the winner
        /// </summary>
        /// <param name="tournamentInfoUpdateEvent">Tournament info update event</param>
        void OnTournamentsUpdate(TournamentInfoUpdateEvent tournamentInfoUpdateEvent)
        {
            if (Client.AppData.ConfigData.Tournament.enabled)
            {
                var oldClaimableStatus = tournamentInfoUpdateEvent.Status;
                // Only a Win status is acted on; every other status falls to the empty default.
                switch (oldClaimableStatus)
                {
                    case QHSTournamentsLogic.TournmamentStatus.Win:
                        Log(string.Format("{0} tournament data received check if player is a winner", LOG_TAG));
                        TournamentWinState(tournamentInfoUpdateEvent.Data);
                        break;

                    default:
                        break;
                }
            }
            else
            {
                LogWarning(string.Format("{0} tournament data received didn't added to queue (feature disabled)", LOG_TAG));
            }
        }

        void OnLoadingSlotCompleted(QHSSlotGameService.LoadingSlotCompletedEvent evt)
	    {
	        Log(string.Format("{0} Slot ready event recevied show all popups", LOG_TAG));
	        // Same unblock-and-drain as lobby ready, except that store responses stay subscribed.
	        Block = false;
	        StartCoroutine(ShowAllPopups());
	    }

        /// <summary>
        /// Listen for bonus link data updates from client and popup the reward
        /// </summary>
        void OnBonusLinkRecieved(QHSBonusLinkFeatureData bonusLinkData)
        {
            // Handled only when a message is present and the incentivize feature is enabled;
            // otherwise the data is dropped without a log entry.
            if (bonusLinkData.Message != null && Client.AppData.ConfigData.Incentivize.enabled)
            {
                // A null or empty reward becomes an expired bonus worth 0, and the message is kept
                // as received.
                if (string.IsNullOrEmpty(bonusLinkData.RewardValue))
                {
                    bonusLinkData.Title = "Bonus Expired";
                    bonusLinkData.RewardValue = "0";
                }
                else
                {
                    //Converting from lowest value to coins 
                    bonusLinkData.RewardValue =  (int.Parse(bonusLinkData.RewardValue)/100).ToString();
                    // Integer division truncates: a RewardValue of 12345 becomes 123, which gives
                    // the title 123 Free Coins! and replaces <reward> with 123. The n0 format adds
                    // the current culture's group separators, e.g. 1,234,567. A non-numeric value
                    // makes int.Parse throw.
                    bonusLinkData.Title = (int.Parse(bonusLinkData.RewardValue)).ToString("n0") + " Free Coins!";
                    bonusLinkData.Message = bonusLinkData.Message.Replace("<reward>", (int.Parse(bonusLinkData.RewardValue)).ToString("n0"));
                }

                var data = new QHSPopupData();
                data.Message = bonusLinkData.Message;
                data.Title = bonusLinkData.Title;
                data.Theme.AssetName = "GenericPopup";
                data.MainButtonData = new QHSButtonData<QHSPopupData>();
                data.MainButtonData.Text = "OK";
                var referrer = "default";
                if (bonusLinkData.ReferrerData != null)
                {
                    referrer = bonusLinkData.ReferrerData.Referrer;
                }
                // Analytics gets the truncated coin value scaled back by 100, so 12345 is reported
                // as 12300. The referrer is default when ReferrerData is null.
                Client.Analytics.ReportEvent(new QHSBonusLinkPopupEvent(referrer, bonusLinkData.Status, (int.Parse(bonusLinkData.RewardValue)*100).ToString(), bonusLinkData.RewardType));
                // Goes through the data overload of AddPopup, so the GenericPopup asset is used
                // and the popup waits for its BonusLink turn in an unblocked pass.
                AddPopup(PopupPriority.BonusLink, data);
            }
        }
        #endregion

		#region Popups internal logic

		private IEnumerator ShowPopup(PopupPriority type)
		{
		    // Returns either when the queue is empty or when a check fails, and in the second case
		    // the remaining entries stay queued.
		    var queue = popups[type];

		    // While queue not empty, keep showing popups
		    while (queue.Count > 0)
		    {
		        // Unmanaged types skip this check, which is what lets MustUpdate, Error and Info
		        // appear while popups are blocked.
		        if (!(unmanagedPopups.Contains(type)))
		        {
		            //To make sure new popups from old code will show even with blocked setting
		            if (Block)
		            {
		                Log(string.Format("{0} POPUPS ARE BLOCKED", LOG_TAG));
		                yield break;
		            }              
		        }

		        if (!(IsScreenSupportPopup(type)))
		        {
		            Log(string.Format("{0} screen {3} isn't support popup {1} (count: {2})", LOG_TAG, type, queue.Count,
		                Client.Screens.CurrentAssetName));
		            yield break;
		        }

		        // Dequeue and show popup
		        var screen_params = queue.Dequeue();

                // handle open delegate
                object obj = null;
                // Dequeue happens only after both checks pass, so a blocked or unsupported entry
                // is not lost. The null test is needed because the AddPopup overloads store the
                // delegate keys even when no event was given.
                if (screen_params.Bundle != null && screen_params.Bundle.TryGetValue(OnOpenDelegateKey, out obj) && obj != null)
                {
                    ((UnityEvent) obj).Invoke(); 
                }

                if (storePopups.Contains(type))
                {
                    // Logged counts are taken after the dequeue, so they give the number of
                    // entries still waiting.
                    Log(string.Format("{0} show store popup {1} (count: {2},screen: {3})", LOG_TAG, screen_params.AssetName,
                       queue.Count, Client.Screens.CurrentAssetName));
                    // The priority name is parsed as a StoreTypes name, e.g.
                    // PopupPriority.HotOffer becomes StoreTypes.HotOffer; a name missing from
                    // StoreTypes makes Enum.Parse throw. The store coroutine is awaited, so the
                    // next popup waits until it finishes.
                    var st = (StoreTypes) Enum.Parse(typeof (StoreTypes), type.ToString(), false);
                    yield return StartCoroutine(Client.Stores.ShowStore(st,
                        screen_params.Bundle[StoreOrignKey] as string,
                        screen_params.Bundle[StoreinitiativeKey] as string));
                }
                else
                {
                    Log(string.Format("{0} show popup {1} (count: {2},screen: {3})", LOG_TAG, screen_params.AssetName,
                        queue.Count, Client.Screens.CurrentAssetName));
                    // Awaited so that popups appear one after another and the close delegate below
                    // runs only after the screen coroutine ends.
                    yield return StartCoroutine(Client.Screens.StartScreen<QHSScreenViewController>(screen_params, null));
                }

                // handle close delegate
                if (screen_params.Bundle != null && screen_params.Bundle.TryGetValue(OnClosedDelegateKey, out obj) && obj != null)
                {
                    ((UnityEvent)obj).Invoke();
                }
            }
		}

        /// <summary>
        /// Called when Tournament state is updated
        /// </summary>
        private void TournamentWinState(QHSTournamentInfoFeatureData data)
        {
            if (data.IsWinner)
            {
                // Yeah well, that was easy - go to winning screen with information
                var screenParams = new StartScreenParams("TournamentsPopup", true, true, false, false);
                // The tournament popup gets the data together with an Origin flag of true;
                // non-winners queue nothing.
                screenParams.Bundle = new Dictionary<string, object>
                {
                    {"TournamentData", data},
                    {"Origin", true}
                };
                Log(string.Format("{0} tournament data received player is a winner adding to queue", LOG_TAG));
                AddPopup(PopupPriority.Tournament, screenParams);
            }
            else
            {
                Log(string.Format("{0} tournament data received player isn't a winner not adding to queue", LOG_TAG));
            }
		}

        public void AddUnlockSlotsPopups(int[] unlockedSlotIds)
        {
            Log(string.Format("{0} Unlocked slots data received adding to queue (count:{1})", LOG_TAG, unlockedSlotIds != null ? unlockedSlotIds.Length : 0));
            // A null or empty array logs count 0 and returns without broadcasting. Worked case:
            // ids 3 and 7 with only 3 supported give a QHSUnlockSlotsEvent for [3] and one
            // NewSlotPopup_3 entry. If no id is supported, nothing is broadcast or queued.
            if (unlockedSlotIds != null && unlockedSlotIds.Length > 0)
            {
                List<int> supportedSlots= null ;
                for (int i = 0; i < unlockedSlotIds.Length; i++)
                {
                    if (Client.SlotsService.IsSlotSupported(unlockedSlotIds[i]))
                    {
                        // A load request is created for each supported slot's SlotLoader_ asset,
                        // and the request object is not kept.
                        new QHSAssetLoadRequest(string.Format("{0}{1}", "SlotLoader_", unlockedSlotIds[i]), false, true, false);
                        if (supportedSlots == null)
                            supportedSlots = new List<int>();
                        supportedSlots.Add(unlockedSlotIds[i]);
                    }
                    else
                    {
                        LogWarning(string.Format("{0} unlocked slot {1} isn't supported", LOG_TAG, unlockedSlotIds[i]));
                    }
                }

                if (supportedSlots == null)
                    return;

                // Notify new slot unlocked
                Broadcast(new QHSUnlockSlotsEvent(supportedSlots));
            }
            else
            {
                return;
            }

            // Goes over the full input array, but only supported slot ids get a NewSlotPopup
            // queued.
            for (int i = 0; i < unlockedSlotIds.Length; i++)
            {
                int value = unlockedSlotIds[i];
                if (!Client.SlotsService.IsSlotSupported(value))
                    continue;
                var screenParams = new StartScreenParams(string.Format("{0}_{1}", "NewSlotPopup", value), true, true, false, false);
                screenParams.Bundle = new Dictionary<string, object>
		        {
		            {"SlotId", value}
		        };
                AddPopup(PopupPriority.Unlocked, screenParams);
            }
        }

        /// <summary>
        /// Level up event listener
        /// </summary>
        /// <param name="data">Level up data</param>
        public void OnLevelUpDataReceived(QHSLevelUpFeatureData data)
		{
            if (Client.AppData.ConfigData.LevelUp.enabled)
            {
                Log(string.Format("{0} Level up data received adding to queue", LOG_TAG));
                // PreviousBets captures the bet amounts at the moment the event arrives, before
                // any level-up handling changes them.
                var screenParams = new StartScreenParams("LevelUpPopup", true, true, false, false)
                {
                    Bundle = new Dictionary<string, object>
		                {
		                    { "DataBundle", data },
		                    { "PreviousBets",  Client.SlotsService.GetBetAmounts() }
		                }
                };

                // Queued before any unlock popups, and LevelUp also precedes Unlocked in the enum,
                // so it shows first within a pass.
                AddPopup(PopupPriority.LevelUp, screenParams);

                //Pop up new slot unlocked popup
                if (data.UnlockedSlots != null && data.UnlockedSlots.Length > 0)
                {
                    // Unlock handling is chained here, so slots unlocked through level-up data are
                    // queued only when the level-up feature is enabled.
                    AddUnlockSlotsPopups(data.UnlockedSlots);
                }
            }
            else
            {
                LogWarning(string.Format("{0} Level up data received didn't added to queue (feature disabled)", LOG_TAG));
            }
		}

        /// <summary>
        /// Jackpot info update event listener
        /// </summary>
        /// <param name="jackpotInfoUpdateEvent">Event args</param>
        public void OnJackpotUpdate(QHSJackpotInfoUpdateEvent jackpotInfoUpdateEvent)
        {
            if (Client.AppData.ConfigData.Jackpot.enabled)
            {
                foreach (var kvp in jackpotInfoUpdateEvent.Data)
                {
                    foreach (var item in kvp.Value)
                    {
                        // Only entries whose spin result is both won and eligible produce a popup.
                        if (item.SpinResult != null && item.SpinResult.Won && item.SpinResult.Eligible)
                        {
                            // Jackpot won, queue the winner popup
                            Log(string.Format("{0} Jackpot Win received adding to queue", LOG_TAG));
                            var assetName = string.Format("{0}_{1}", "JackpotWinnerPopup", item.GameId);
                            var screenParams = new StartScreenParams(assetName, true, true);
                            screenParams.Bundle = new Dictionary<string, object>();
                            screenParams.Bundle.Add( "PopupData",  item.ShallowCopy() );
                            // Queued directly rather than through AddPopup, so no DownloadPopup
                            // starts here and DownloadCounter is left unchanged.
                            popups[PopupPriority.JackpotWinner].Enqueue(screenParams);
                            // Clearing Won means a later update that passes the same item does not
                            // queue it again.
                            item.SpinResult.Won = false;
                            // One pass is started per win, and every pass after the first waits on
                            // busy.
                            StartCoroutine(ShowAllPopups());
                        }
                    }
                }
            }
            else
            {
                LogWarning(string.Format("{0} Jackpot data received didn't added to queue (feature disabled)", LOG_TAG));
            }
        }
        /// <summary>
        /// 	Receive spin end event and show popups (Final spin ending)
        /// </summary>
        public void OnSpinEnded(ISGSlotGameInterface slotInterface)
        {
            // The slot's final spin end both unblocks popups and starts a pass.
            Block = false;

            StartCoroutine(ShowAllPopups());
        }

        /// <summary>
        /// Receive spin start event
        /// </summary>
        public void OnSpinStarted(ISGSlotGameInterface slotInterface)
        {
            // Blocks managed popups for the length of the spin. A pass that is already showing
            // stops at the next Block check for a managed type.
            Block = true;
        }

        public void OnSignout(QHSSignOutEvent evt)
        {
            // Drops every queued popup and stops any running pass; Block is left as it was.
            Reset();
		}
		#endregion

		#region IUnload Interface

		/// <summary>
		/// Removes every subscription made in StartService, including the two slot interface
		/// listeners when Client and those events exist.
		/// </summary>
		override protected void OnDestroy() {

	        //Events
	        this.Remove<QHSLobbyReadyEvent>(OnLobbyReadyEvent);
	        this.Remove<QHSDailyBonusFeatureData>(OnDailyBonusDataReceived);
	        this.Remove<TournamentInfoUpdateEvent>(OnTournamentsUpdate);
	        this.Remove<QHSStoreResponse>(OnStoreDataReceived);
	        this.Remove<QHSJackpotInfoUpdateEvent>(OnJackpotUpdate);
	        this.Remove<QHSMessagesFeatureData>(OnMessagesDataReceived);
	        this.Remove<QHSSpinResponse>(OnSpinResponseReceived);
	        this.Remove<QHSLevelUpFeatureData>(OnLevelUpDataReceived);
	        this.Remove<QHSSignOutEvent>(OnSignout);
                this.Remove<QHSBonusLinkFeatureData>(OnBonusLinkRecieved);
                this.Remove<QHSSlotGameService.LoadingSlotCompletedEvent>(OnLoadingSlotCompleted);
	        if (Client != null && Client.SlotsService.Interface.OnSpinStarted != null)
	        {
	            Client.SlotsService.Interface.OnSpinStarted.RemoveListener(OnSpinStarted);
	        }
	        if (Client != null && Client.SlotsService.Interface.OnSpinEnded != null)
	        {
	            Client.SlotsService.Interface.OnSpinEnded.RemoveListener(OnSpinEnded);
	        }

	        base.OnDestroy();
		}

		#endregion

		#region Pop ups public API

		/// <summary>
		/// Public API fro adding a popup to queue by screen params
		/// </summary>
		public void AddPopup(PopupPriority priority, StartScreenParams startScreenParams)
		{
            Log(string.Format("{0} adding to queue ({1})", LOG_TAG, priority));
            // Unmanaged priorities start their download, are enqueued and are shown at once
            // through ShowPopups, without waiting on Block or busy. All other priorities go
            // through AddPopupToQueue and a full pass.
            if (unmanagedPopups.Contains(priority))
            {
                //No need to await for someone to unblock the pop-ups
                StartCoroutine(DownloadPopup(startScreenParams));
                popups[priority].Enqueue(startScreenParams);
                //And then to display them
                StartCoroutine(ShowPopups(priority));
            }
            else
            { 
                StartCoroutine(AddPopupToQueue(priority, startScreenParams));
            }
		}

        /// <summary>
        /// Public API for adding a Store popup to queue (Theme will be determine on the Store Service
        /// </summary>
        public void AddPopup(StoreTypes storeType, string origin, string initiative, UnityEvent onOpenPopup = null, UnityEvent onClosedPopup = null)
		{
            PopupPriority popupPriority;
		    // Maps each supported store type to the priority of the same name. Any other
		    // StoreTypes value is logged and thrown before anything is queued.
		    switch (storeType)
		    {
		        case StoreTypes.SpecialOffer:
                    popupPriority = PopupPriority.SpecialOffer;
		            break;
		        case StoreTypes.BuyCoins:
                    popupPriority = PopupPriority.BuyCoins;
                    break;
		        case StoreTypes.OutOfCoins:
                    popupPriority = PopupPriority.OutOfCoins;
                    break;
                case StoreTypes.HotOffer:
                    popupPriority = PopupPriority.HotOffer;
                    break;
                case StoreTypes.HappyHour:
                    popupPriority = PopupPriority.HappyHour;
                    break;
                default:
		            var ex = new Exception("Ask for unsupported store popup - please add logic to handle this store");
		            LogException(ex);
                    throw ex;
		    }

		    // The theme comes from the cached store; with no cached store or no theme, the asset
		    // name stays empty.
		    var data = SGSingleton<SGGlobals>.Instance.GetClient<IQHSClient>().Stores.GetStoreFromCache(storeType);
		    var assetName = string.Empty;
		    if (data != null && data.Theme != null)
		    {
		        assetName = data.Theme.AssetName;
		    }
            var screenParams = new StartScreenParams(assetName, false, true)
            {
                Bundle = new Dictionary<string, object>()
		        {
                    {StoreTypeKey, storeType}
		        }
            };
		    // An empty or null origin throws after the params are built but before anything is
		    // queued, since ShowPopup needs the origin entry.
		    if (string.IsNullOrEmpty(origin))
		    {
		        var exception = new Exception("Ask for store popup with empty/null origin - please add origin");
		        LogException(exception);
		        throw exception;
		    }
            screenParams.Bundle.Add(StoreOrignKey, origin);
            screenParams.Bundle.Add(StoreinitiativeKey, initiative);
            // Null delegates are stored as well, and ShowPopup skips null entries.
            screenParams.Bundle.Add(OnOpenDelegateKey, onOpenPopup);
            screenParams.Bundle.Add(OnClosedDelegateKey, onClosedPopup);

            // No store priority is unmanaged, so this always goes through the queue and waits for
            // Block to clear.
            AddPopup(popupPriority, screenParams);
		}

        /// <summary>
        /// Public API for adding a Popup to queue with a specific pop up data
        /// </summary>
        public void AddPopup(PopupPriority priority, SGQHSPopupData popupData, UnityEvent onOpenPopup=null, UnityEvent onClosedPopup=null, bool doCache=false, bool asynchronous=false) 
		{
            // The popup's theme asset name picks the screen to open, and the template builders set
            // it to SystemPopup. The data itself travels in the bundle under PopupData.
            var screenParams = new StartScreenParams(popupData.Theme.AssetName, true, true, doCache, asynchronous);
            screenParams.Bundle = new Dictionary<string, object>();
            screenParams.Bundle.Add("PopupData", popupData);
            screenParams.Bundle.Add(OnOpenDelegateKey, onOpenPopup);
            screenParams.Bundle.Add(OnClosedDelegateKey, onClosedPopup);
            AddPopup(priority, screenParams);
		}

        private IEnumerator DownloadPopup(StartScreenParams screenParams)
        {
            DownloadCounter++;
            Log("Download Counters: " + DownloadCounter + ". after adding");
            var loadRequest = new QHSAssetLoadRequest(screenParams.AssetName);
            // Waits one frame at a time until the request reports Complete; the counter stays
            // raised until then.
            while (loadRequest.Complete == false)
            {
                yield return null;
            }
            DownloadCounter--;
            Log("Download Counter is: " + DownloadCounter + ". after removing");
        }

	    public bool IsPopupWaiting()
	    {
	        // Counts only the types the current screen supports. A LevelUp entry waiting on a
	        // screen whose list lacks LevelUp therefore gives false, and no pass starts for it.
	        foreach (var type in Enum.GetValues(typeof (PopupPriority)).Cast<PopupPriority>())
	        {
	            if (IsScreenSupportPopup(type) && popups[type].Count > 0)
	                return true;
	        }
	        return false;
	    }
        #endregion
    }
}
