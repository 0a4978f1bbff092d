/*
 * Analytics service that drives two SDKs: Upsight for app-open, content requests and push
 * registration, and KontagentBinding for sessions and custom events. StartService subscribes to
 * lobby, slot and login messages, then initialises Upsight from the platform's token and secret.
 * wasUpsightInit records that outcome and gates the push calls. InitialiseAnalyticService opens a
 * Kontagent session per player with the key from GetApiKey. Pause, Dispose or KillAnalyticService
 * stop that session, and resume reopens it for a logged-in account. Message handlers wrap each
 * message in an event object and pass it to ReportEvent, which sends the event's name and
 * dictionary to KontagentBinding.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Client;
using UnityEngine;
using UnityEngine.Events;
using Newtonsoft.Json;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS.Services
{
    /**
     * Service for upsight analytics services
     *
     */
    public class QHSUpSightService : QHSMonoBehaviourService, IQHSAnalyticsService
    {
        /// <summary>
        /// Prefix put before every log line this service writes, so its entries can be picked out
        /// of the log.
        /// </summary>
        private const string LOG_TAG = "UpSight Event -";
        
        /// <summary>
        /// No code in this class assigns these settings. Because their setters are private and
        /// marked JsonProperty, Json.NET can fill them when the service object is deserialized, and
        /// Order fixes their position when it is serialized. A missing key leaves a string null and
        /// a bool false.
        /// </summary>
        [JsonProperty("Android HD App Token", Order = 0)]
        protected string AndroidHDAppToken { get; private set; }
        [JsonProperty("Android HD App Secret", Order = 1)]
        protected string AndroidHDAppSecret { get; private set; }

        [JsonProperty("Android SD App Token", Order = 2)]
        protected string AndroidSDAppToken { get; private set; }
        [JsonProperty("Android SD App Secret", Order = 3)]
        protected string AndroidSDAppSecret { get; private set; }

        /// <summary>
        /// The same project number is passed to both Android Upsight initialisations, SD and HD.
        /// </summary>
        [JsonProperty("android Gcm Project Number", Order = 4)]
        protected string AndroidGcmProjectNumber { get; private set; }

        [JsonProperty("ios HD App Token", Order = 5)]
        protected string IosHDAppToken { get; private set; }
        [JsonProperty("ios HD App Secret", Order = 6)]
        protected string IosHDAppSecret { get; private set; }

        [JsonProperty("ios SD App Token", Order = 7)]
        protected string IosSDAppToken { get; private set; }
        [JsonProperty("ios SD App Secret", Order = 8)]
        protected string IosSDAppSecret { get; private set; }

        /// <summary>
        /// The API keys from here through QAApiKey are the candidates GetApiKey chooses between for
        /// the Kontagent session.
        /// </summary>
        [JsonProperty("android_apikey", Order = 9)]
        protected string AndroidApiKey { get; private set; }

        [JsonProperty("android_HD_apikey", Order = 10)]
        protected string AndroidHDApiKey { get; private set; }

        [JsonProperty("ios_apikey", Order = 11)]
        protected string IOSApiKey { get; private set; }

        [JsonProperty("ios_HD_apikey", Order = 12)]
        protected string IOSHDApiKey { get; private set; }

        [JsonProperty("Kindle_Apikey", Order = 13)]
        protected string KindleApiKey { get; private set; }

        [JsonProperty("QA_Apikey", Order = 14)]
        protected string QAApiKey { get; private set; }

        /// <summary>
        /// When true, GetApiKey returns QAApiKey on every platform, ahead of the per-platform keys.
        /// </summary>
        [JsonProperty("QA_server", Order = 15)]
        protected bool QAmode { get; private set; }

        /// <summary>
        /// Passed unchanged to KontagentBinding.startSession as its test-mode argument.
        /// </summary>
        [JsonProperty("testmode", Order = 16)]
        protected bool TestMode { get; private set; }

        /// <summary>
        /// Read by InitialiseAnalyticService before each session start, to enable or disable
        /// Kontagent debug output.
        /// </summary>
        [JsonProperty("enabledebug", Order = 17)]
        protected bool EnableDebug { get; private set; }


        [JsonProperty("qa App Token", Order = 18)]
        protected string QaAppToken { get; private set; }
        [JsonProperty("qa App Secret", Order = 19)]
        protected string QaAppSecret { get; private set; }

        /// <summary>
        /// True only after Upsight.init has run in InitUpsightByAnalyticPlatform.
        /// RegisterNotifications, DeregisterNotifications and the launch requests in StartService
        /// do nothing while it is false.
        /// </summary>
        private bool wasUpsightInit = false;

        /// <summary>
        /// Listeners are registered before Upsight is initialised, so login, lobby and slot
        /// messages are handled even on platforms where Upsight is skipped.
        /// </summary>
        public override void StartService()
        {
            base.StartService();
            RegisterListeners();
            
            wasUpsightInit = InitUpsightByAnalyticPlatform();

            // Both the kindle check and wasUpsightInit guard the Upsight calls. With the current
            // platform switch, only android and androidHD reach requestAppOpen and the app_launch
            // content request.
            if (Client.Device.LegacyPlatform != SGLegacyPlatform.kindle && wasUpsightInit)
            {
                Upsight.requestAppOpen();
                Upsight.sendContentRequest("app_launch", true, true, null);
            }
        }
        
        /// <summary>
        /// Returns true only for android and androidHD, which pass the SD or HD token and secret
        /// plus the shared project number. Kindle and every other platform, iOS included, skip
        /// Upsight.init and return false.
        /// </summary>
        private bool InitUpsightByAnalyticPlatform()
        {
            SGLegacyPlatform platform = Client.Device.LegacyPlatform;

            switch (platform)
            {
                case SGLegacyPlatform.android:
                    Upsight.init(AndroidSDAppToken, AndroidSDAppSecret, AndroidGcmProjectNumber);
                    return true;
                case SGLegacyPlatform.androidHD:
                    Upsight.init(AndroidHDAppToken, AndroidHDAppSecret, AndroidGcmProjectNumber);
                    return true;
                case SGLegacyPlatform.kindle:
                    return false;
                default:
                    return false;
            }
        }

        public void RegisterNotifications()
        {
            if (wasUpsightInit)
            {
                Log(String.Format("{0} RegisterNotifications", LOG_TAG));
                Upsight.registerForPushNotifications();
            }
        }

        public void DeregisterNotifications()
        {
            if (wasUpsightInit)
            {
                Log(String.Format("{0} DeregisterForPushNotifications", LOG_TAG));
                Upsight.deregisterForPushNotifications();
            }
        }

        /// <summary>
        /// Starts a Kontagent session for playerId. Debug output is set from EnableDebug first. The
        /// session then starts with the key from GetApiKey, the TestMode flag and the id as a
        /// decimal string, so 1234 becomes "1234".
        /// </summary>
        public void InitialiseAnalyticService(int playerId)
        {
            if (EnableDebug)
            {
                KontagentBinding.enableDebug();
            }
            else
            {
                KontagentBinding.disableDebug();
            }
            // Stopping before starting means a call made while a session is open replaces that
            // session instead of starting a second one on top of it.
            KontagentBinding.stopSession();
            KontagentBinding.startSession(GetApiKey(),
                TestMode,
                playerId.ToString(),
                false);

            // Device information is sent only when the account's LoginMethod is something other
            // than Facebook.
            if (Client.Account.LoginMethod != LoginMethod.Facebook)
                KontagentBinding.sendDeviceInformation();
            
        }

        protected void RegisterListeners()
        {
            // Removing first means a repeated call takes the earlier subscriptions off before
            // adding the three handlers again.
            UnregisterListeners();

            Log(String.Format("{0} RegisterListeners", LOG_TAG));
            Add<QHSAnalyticsLobbyImperssionEvent>(ReportLobbyLoadedEvent, uint.MaxValue);
            Add<QHSAnalyticsSlotSelectedEvent>(ReportSlotSelectedEvent, uint.MaxValue);
            Add<QHSLoginResponse>(OnLoginResponse, 0);
        }

        protected void UnregisterListeners()
        {
            Log(String.Format("{0} UnregisterListeners", LOG_TAG));
            Remove<QHSAnalyticsLobbyImperssionEvent>(ReportLobbyLoadedEvent);
            Remove<QHSAnalyticsSlotSelectedEvent>(ReportSlotSelectedEvent);
            Remove<QHSLoginResponse>(OnLoginResponse);
        }
        
        /// <summary>
        /// QAmode takes precedence over the platform. Otherwise each of the five listed platforms
        /// maps to its own key, and any other platform value yields null, which
        /// InitialiseAnalyticService passes on to startSession.
        /// </summary>
        private string GetApiKey()
        {
            SGLegacyPlatform platform = Client.Device.LegacyPlatform;

            if (QAmode)
            {
                return QAApiKey;
            }

            switch (platform)
            {
                case SGLegacyPlatform.android:
                    return AndroidApiKey;
                case SGLegacyPlatform.androidHD:
                    return AndroidHDApiKey;
                case SGLegacyPlatform.kindle:
                    return KindleApiKey;
                case SGLegacyPlatform.iOS:
                    return IOSApiKey;
                case SGLegacyPlatform.iOSHD:
                    return IOSHDApiKey;
            }

            return null;
        }

        /// <summary>
        /// On pause the Kontagent session is stopped. On resume it is restarted only if the account
        /// is logged in, and Upsight receives an app-open request on every non-kindle platform.
        /// </summary>
        public void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus){
                KillAnalyticService();
            }else{
                if(Client != null && Client.Account.IsLoggedIn)
                    InitialiseAnalyticService(Client.Account.PlayerInfo.ID);
                if (Client.Device.LegacyPlatform != SGLegacyPlatform.kindle)
                {
                    Upsight.requestAppOpen();
                }
            }
        }

        //This event can be called manually but it is better to add it to the listeners
        public void ReportEvent(IQHSAnalyticEvent analyticEvent)
        {
            // Leaves a breadcrumb, builds the event's dictionary, logs it as JSON and sends it as
            // a Kontagent custom event. Any exception from these steps, including one thrown by
            // BuildDictionary, goes to LogHandledException instead of reaching the caller.
            try
                {
                    Client.Monitor.LeaveBreadcrumb(String.Format("Upsight report event {0}", analyticEvent.EventName));
                    Dictionary<String, String> dictionary = analyticEvent.BuildDictionary();
                    Log(String.Format("{0} Event Name: {1} \n Dictionary: {2}", LOG_TAG, analyticEvent.EventName, JsonConvert.SerializeObject(dictionary), GetHashCode()));
                    KontagentBinding.customEvent(analyticEvent.EventName, dictionary);
                }
                catch (Exception ex)
                {
                    Client.Monitor.LogHandledException(ex);
                }
        }

        public void OnLoginResponse(QHSLoginResponse response)
        {
            // Reports through Client.Analytics rather than calling this instance's ReportEvent, so
            // the login event goes to whichever service that property returns.
            Client.Analytics.ReportEvent(new QHSLoginUpSightEvent());
        }

        public void ReportLobbyLoadedEvent(QHSAnalyticsLobbyImperssionEvent evt)
        {
            // Wraps the lobby message in its Upsight event type and reports it immediately.
            ReportEvent(new QHSLobbyImpressionUpsightEvent(evt));
        }

        public void ReportSlotSelectedEvent(QHSAnalyticsSlotSelectedEvent evt)
        {
            // Only the selected slot's asset is carried into the event, and evt.SlotData must be
            // non-null.
            ReportEvent(new QHSSlotIconSelectedUpSightEvent(evt.SlotData.SlotAsset));
        }

        /// <summary>
        /// The new keyword hides the base Dispose instead of overriding it, so this version runs
        /// only when called through a QHSUpSightService reference. It disposes the base first and
        /// then stops the Kontagent session.
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
            KillAnalyticService();
        }

        public void KillAnalyticService()
        {
            // Pause and Dispose both end the session through this method, and
            // InitialiseAnalyticService also stops before it starts, so stopping more than once is
            // part of the normal flow.
            KontagentBinding.stopSession();
        }

        protected override void OnDestroy()
        {
            // The three message handlers are removed before the base teardown runs.
            UnregisterListeners();
            base.OnDestroy();
        }
    }

    /// <summary>
    /// Event object with data.
    /// </summary>
    public class FreeSpinStartedPayoutEventData
    {
        /// <summary>
        /// Sets win amount, spin time and bonus spin count alongside the slot and default bet, and
        /// leaves BetAmount at 0.
        /// </summary>
        public FreeSpinStartedPayoutEventData(
            long winAmount,
            String slotName,
            long defaultBetAmount,
            long spinTime,
            int numberOfBonusSpins)
        {
            SlotName = slotName;
            DefaultBetAmount = defaultBetAmount;
            WinAmount = winAmount;
            SpinTime = spinTime;
            NumberOfBonusSpins = numberOfBonusSpins;
        }
        
        /// <summary>
        /// Sets only the bet, slot and default bet, and leaves WinAmount, SpinTime and
        /// NumberOfBonusSpins at 0.
        /// </summary>
        public FreeSpinStartedPayoutEventData(
            long betAmount,
            String slotName,
            long defaultBetAmount)
        {
            BetAmount = betAmount;
            SlotName = slotName;
            DefaultBetAmount = defaultBetAmount;
        }

        public long BetAmount { get; set; }

        public String SlotName { get; set; }

        public long WinAmount { get; set; }

        public long DefaultBetAmount { get; set; }

        
        public long SpinTime { get; set; }
        
        public int NumberOfBonusSpins { get; set; }
    }
}
