/*
 * Acts as the app's root client: it holds the services filled from the configuration JSON, exposes
 * them through typed properties, and drives startup, scene reload and sign-out. Setup reads the
 * configuration asset and decides the development flag. InitializeConfiguredServices then wires
 * settings changes to audio, notification registration and preference saving, and creates the
 * app-data controller. DoLoad shows the first loader screen. SignOut clears account, social and
 * analytics state and reloads the current scene, and OnLevelWasLoaded starts DoLoad again after
 * each scene load.
 */
using static Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.QHSFacebookData;
using Newtonsoft.Json;
using RENNOTIA.Client;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


namespace RENNOTIA.Client.QHS
{
	public class QHSClient : SGClient<QHSClient>, IQHSClient
	{
        private SGUICanvasView m_canvas;

        /// <summary>
        /// The JsonProperty names are the configuration JSON keys that fill these private fields;
        /// the accessors below expose them to other classes without a public setter.
        /// </summary>
        [JsonProperty("CanvasAssetName", Order = -1)]
        private string m_canvasAssetName;

        [JsonProperty("FirstMVCAssetName", Order = 0)]
        private string m_firstMVCAssetName;

        [JsonProperty("Facebook", Order = 2)]
        private ISGFacebookService m_facebook;

        [JsonProperty("Account", Order = 3)]
        private IQHSAccountService mAccount;

        [JsonProperty("Biller", Order = 5)]
        private IQHSBillService mBiller;

        [JsonProperty("GooglePlus", Order = 7)]
        private RENNOTIA.Client.QHS.Services.GooglePlus.IGooglePlusService mGooglePlus;

        [JsonProperty("Analytics", Order = 9)]
        private IQHSAnalyticsService mAnalytics;

        [JsonProperty("Store", Order = 10)]
        private IQHSStoreService mStore;

        [JsonProperty("Popups", Order = 11)]
        private IQHSPopupService mPopups;

        [JsonProperty("Settings", Order = 12)]
        private RENNOTIA.Client.QHS.Settings.IQHSSettingsService mSettings;

        [JsonProperty("CampaignTracking", Order = 13)]
        private IQHSCampaignTrackingService mCampaignTracking;

        [JsonProperty("AppMonitor", Order = 14)]
        private IQHSMonitorService mMonitorService;

        [JsonProperty("SocialZone", Order = 15)]
        private IQHSSocialService mSocialService;

        [JsonProperty("Screens", Order = 16)]
        private IQHSScreensService mScreens;

        [JsonProperty("RateUs", Order = 17)]
        private IQHSRateUsService mRateUs;

        [JsonProperty("Audio", Order = 19)]
        private IQHSAudioService mAudio;

        [JsonProperty("Notification", Order = 20)]
        private IQHSNotificationService mNotification;

        [JsonProperty("Referrer", Order = 16)]
        private IQHSReferrerService mReferrerService;

        public SGUICanvasView Canvas
        {
            get
            {
                // The canvas is looked up once and cached until the stored reference compares
                // equal to null, which Unity's equality also reports for a destroyed object, so a
                // new scene's canvas is found again; the first lookup needs a GameObject tagged
                // "Canvas" carrying an SGUICanvasView.
                if (m_canvas == null)
                {
                    m_canvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<SGUICanvasView>();
                }
                return m_canvas;
            }
        }

        public QHSAppDataController AppData { get; private set; }

        private DateTime timeOfPause;

        protected string CanvasAssetName
        {
            get { return m_canvasAssetName; }
            private set { m_canvasAssetName = value; }
        }

        protected string FirstMVCAssetName
        {
            get { return m_firstMVCAssetName; }
            private set { m_firstMVCAssetName = value; }
        }

        public IQHSServerService ServerService
        {
            // The `as` cast here and in SlotsService yields null, not an exception, when the base
            // Server or Slots instance does not implement the QHS interface.
            get { return Server as IQHSServerService; }
        }

        public ISGFacebookService Facebook
        {
            get { return m_facebook; }
            private set { m_facebook = value; }
        }

        public IQHSAccountService Account
        {
            get { return mAccount; }
            private set { mAccount = value; }
        }

        public IQHSBillService Biller
        {
            get { return mBiller; }
            private set { mBiller = value; }
        }

        public RENNOTIA.Client.QHS.Services.GooglePlus.IGooglePlusService GooglePlus
        {
            get { return mGooglePlus; }
            private set { mGooglePlus = value; }
        }

        public IQHSSlotGameService SlotsService
        {
            get { return Slots as IQHSSlotGameService; }
        }

        public IQHSAnalyticsService Analytics
        {
            get { return mAnalytics; }
            private set { mAnalytics = value; }
        }

        public IQHSStoreService Stores
        {
            get { return mStore; }
            private set { mStore = value; }
        }

        public IQHSPopupService Popups
        {
            get { return mPopups; }
            private set { mPopups = value; }
        }

        public RENNOTIA.Client.QHS.Settings.IQHSSettingsService Settings
        {
            get { return mSettings; }
            private set { mSettings = value; }
        }

        public IQHSCampaignTrackingService CampaignTracking
        {
            get { return mCampaignTracking; }
        }

        public IQHSMonitorService Monitor
        {
            get { return mMonitorService; }
        }

        public IQHSSocialService SocialService
        {
            get { return mSocialService; }
        }

        public IQHSScreensService Screens
        {
            get { return mScreens; }
        }

        public IQHSRateUsService RateUs
        {
            get { return mRateUs; }
        }

        private bool mIsDevelopmentBuild;
        [JsonProperty("isDevelopmentBuild", Order = 18)]
        public bool IsDevelopmentBuild
        {
            get
            {
                return mIsDevelopmentBuild;
            }
        }

        public IQHSAudioService Audio
        {
            get { return mAudio; }
            private set { mAudio = value; }
        }

        public IQHSNotificationService Notification 
        {
            get { return mNotification; }
            private set { mNotification = value; }        
        }

        private string mConfigurationFile;
        public string ConfigurationFileName
        {
            get
            {
                return mConfigurationFile;
            }
        }

        public IQHSReferrerService ReferrerService
        {
            get
            {
                return mReferrerService;
            }
        }

        public override ISGPlayer Player
        {
            get
            {
                // Delegates to the account service, whose PlayerInfo is null until its
                // StartService has created the player record.
                return Account.PlayerInfo;
            }
        }
        protected override void Setup(TextAsset configuration)
        {
            base.Setup(configuration);

            mConfigurationFile = configuration.name;
            // The flag is cleared only when the environment is Production and the asset is named
            // "QHSProductionConfiguration"; a Production environment with any other asset name, or
            // that asset outside Production, still counts as a development build.
            if((Environment != SGEnvironment.Production) || (mConfigurationFile != "QHSProductionConfiguration"))
            {
                mIsDevelopmentBuild = true;
            }
        }

		protected override void InitializeConfiguredServices()
		{
			base.InitializeConfiguredServices();
            Settings.Sound.OnChanged.AddListener(OnToggleSound);
            Settings.Notifications.OnChanged.AddListener(OnToggleNotification);
            Settings.JackpotWin.OnChanged.AddListener(OnToggleJackpot);

            // Applies the stored sound and jackpot values once at startup, because the listeners
            // added above react to changes; the notification value is not applied here, so
            // registration changes only when that setting is toggled.
            OnToggleSound(Settings.Sound.Value);
            OnToggleJackpot(Settings.JackpotWin.Value);

            // AppData stays null until this runs, and the account service reads its config data
            // through it.
            GameObject go = new GameObject("AppDataController");
            AppData = go.AddComponent<QHSAppDataController>();
		}

        public virtual IEnumerator DoLoad(bool overrideFirstMVCAsset = false, bool signout = false)
        {
            // Sign-out takes priority over overrideFirstMVCAsset; passing true for the override
            // alone skips the loader screen entirely, as the slot proxy does before opening its
            // own screen.
            if (signout)
            {
                Screens.ClearScreens();
                SignOut();
            }
            else if (!overrideFirstMVCAsset)
            {
                ((ISGLogging)Logger).Log("SleepBug: Client loader");
                // The coroutine waits until the loader screen named by FirstMVCAssetName has
                // finished starting.
                yield return StartCoroutine(Screens.StartScreen<QHSClientLoaderViewController>(new StartScreenParams(FirstMVCAssetName, false, false, false, false) {
                    }));
            }
            // doingReset is cleared on every path, including after sign-out.
            doingReset = false;
        }

        bool doingReset = false;

        /// <summary>
        /// Unity calls this after a scene loads; it restarts DoLoad with default arguments, which
        /// shows the loader screen again, for example after SignOut reloads the scene.
        /// </summary>
        void OnLevelWasLoaded(int level)
        {
            StartCoroutine(DoLoad());
        }

        protected override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// Each toggle handler acts on the new value and then persists all settings through
        /// SaveToPref.
        /// </summary>
        protected virtual void OnToggleSound(bool on)
        {
            Audio.Mute(on);
            Settings.SaveToPref();
        }

        protected virtual void OnToggleJackpot(bool on)
        {
            Settings.SaveToPref();
        }

        protected virtual void OnToggleNotification(bool on)
        {
            // Notification registration with analytics follows the setting: true registers, false
            // deregisters.
            if (on)
            {
                Analytics.RegisterNotifications();
            }
            else
            {
                Analytics.DeregisterNotifications();
            }
            Settings.SaveToPref();
        }

        public void SignOut()
        {
            // Facebook logout runs only when the SDK session is live and the account's saved login
            // method is Facebook.
            if (Facebook.IsLoggedIn && Account.LoginMethod == LoginMethod.Facebook)
            {
               ((ISGLogging)Logger).Log("Logged in to Facebook - logging out");
               Facebook.Logout();
            }

            // The saved login is deleted before in-memory data is cleared, and the scene reload
            // comes last, so the reloaded scene finds no saved login.
            Account.DeletePlayerLoginInfo();

            Account.ClearData();

            Analytics.DeregisterNotifications();
            SocialService.ClearData();
            Analytics.KillAnalyticService();

            Application.LoadLevel(Application.loadedLevelName);
        }
    }
}
