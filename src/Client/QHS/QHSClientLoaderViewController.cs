/*
 * Drives the client's startup loading screen. Start resets the progress bar, runs the base
 * initialisation, opens the app-start monitor transaction and then runs DoLoading. DoLoading
 * chains coroutines in a fixed order: game settings, the pre-login asset load, the product list,
 * audio setup, login, the post-login lobby download and the hand-off to the main menu. Each step
 * reads currentProgress as its starting point and advances it by a fixed share through
 * SetProgress, and the shares add up to just under 1 before ProceedToMainMenu sets exactly 1.
 * Settings and asset failures raise an error popup whose button quits the app, and a must-update
 * message stops all loading coroutines.
 */
using RENNOTIA.Client.QHS;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    [RequireComponent(typeof(QHSClientLoaderView))]
    public class QHSClientLoaderViewController : QHSScreenViewControllerMV<QHSClientLoaderViewModel, QHSClientLoaderView>
    {
        public const string AssetName = "StartClientLoader";

        /// <summary>
        /// Monitor transaction name shared by BeginTransaction in Start and EndTransaction in
        /// ProceedToMainMenu, so both calls must use this same string.
        /// </summary>
        public const string TransactionAppStartName = "Application start";

        /// <summary>
        /// Asset name used for the pre-login load request and for the welcome popup instance
        /// created in LoginManual.
        /// </summary>
        [SerializeField]
        private string m_loginPopupAssetName;

        [SerializeField]
        private string m_lobbyAssetName;
        /// <summary>
        /// Shown by OnMustUpdateReceived when the client's version code is below the required
        /// minimum.
        /// </summary>
        [SerializeField]
        private QHSMustUpdateViewController mustUpdatePopup;

        /// <summary>
        /// Captured when loading starts and sent with the lobby impression event.
        /// </summary>
        private DateTime AppStartLoadingTimeStamp;

        protected string LoginPopupAssetName { get { return m_loginPopupAssetName; } }
        protected string LobbyAssetName { get { return m_lobbyAssetName; } }


        [SerializeField]
        private QHSProgressable progressText;

        [SerializeField]
        private QHSProgressable progressImage;
        

        /// <summary>
        /// Mirror of the last value passed to SetProgress; each step reads it as its starting
        /// point.
        /// </summary>
        private float currentProgress;
        /// <summary>
        /// Set only by LobbyCreated; PostLoginDownload waits on it before finishing.
        /// </summary>
        private bool lobbyLoaded;
        /// <summary>
        /// Filled by LobbyCreated and used by each track item's instantiation listener to attach
        /// the new track.
        /// </summary>
        private QHSLobbyTrackView lobbyTrackView;

        #region Lifecycle
        /// <summary>
        /// Left empty so the base initialisation runs from Start instead, after the progress bar
        /// has been reset.
        /// </summary>
        protected override void Awake()
        {
        }

        /// <summary>
        /// Runs as a coroutine so Unity waits on the whole loading chain. SetProgress(0f) comes
        /// before base.Awake so the bar and currentProgress start at zero.
        /// </summary>
        protected virtual IEnumerator Start()
        {
            SetProgress(0f);

            base.Awake();

            Client.Monitor.BeginTransaction(TransactionAppStartName);

            AppStartLoadingTimeStamp = DateTime.UtcNow;

            // Development builds show the build info panel and append the environment and
            // configuration file name to its labels.
            if (Client.IsDevelopmentBuild)
            {
                View.BuildInfo.SetActive(true);
                View.Env.text += Client.Environment.ToString();
                View.Config.text += Client.ConfigurationFileName;
            }

            // Registers OnMustUpdateReceived before loading begins, so a must-update message can
            // halt the chain at any step.
            Add<QHSMustUpdateFeatureData>(OnMustUpdateReceived);

            yield return StartCoroutine(DoLoading());
        }

        /// <summary>
        /// Only must-update and error popups are allowed while this screen is active.
        /// </summary>
        public override List<QHSPopupService.PopupPriority> SupportedPopups()
        {
            return new List<QHSPopupService.PopupPriority>() { QHSPopupService.PopupPriority.MustUpdate, QHSPopupService.PopupPriority.Error };
        }

        #endregion


        /// <summary>
        /// Back on the loader quits the application instead of navigating.
        /// </summary>
        protected override void OnBackPressed()
        {
            Application.Quit();
        }

        /// <summary>
        /// Steps run strictly one after another, except GetProductsList. It is started without
        /// yield, so it runs alongside audio setup, login and the lobby download.
        /// </summary>
        protected virtual IEnumerator DoLoading()
        {
            Log("Client Loader DoLoading");

            Exception error = null;
            
            yield return StartCoroutine(RequestGameSettings(error));
            
            yield return StartCoroutine(PreLoginDownload(error));


            StartCoroutine(GetProductsList(error));

            yield return StartCoroutine(Client.Audio.CreateAudioController());

            yield return StartCoroutine(LoginManual(error));

            yield return StartCoroutine(PostLoginDownload(error));

            yield return StartCoroutine(ProceedToMainMenu(error));
        }

        /// <summary>
        /// Sends the device id request and logs the outcome in its callbacks, but yields only one
        /// frame without waiting for the reply.
        /// </summary>
        protected virtual IEnumerator SaveGuestIdInServer(Exception error)
        {
            Client.ServerService.Send<QHSServerResponse>(new QHSSetDeviceIdRequest(), null, (response) =>
            {
                Log("UUID saved on server");
            }, null, (exception) =>
            {
                Log("UUID save on server failed");
            });

            yield return null;
        }

        /// <summary>
        /// Asks the server for a guest id only when the device UUID is null or equals the fixed
        /// GUID string compared here. Otherwise it just advances progress by its 0.001 share.
        /// </summary>
        protected virtual IEnumerator RequestGuestId(Exception error)
        {
            float startProgress = Model.Progress;
            float stepProgress = 0.001f;

            bool success = false;

            if (Client.Device.UUID == null || (Client.Device.UUID != null && Client.Device.UUID == "00000000-0000-0000-0000-000000000000"))
            {
                Log("Can't find UUID request from server " + Client.Device.UUID);

                Client.ServerService.Send<QHSGetGuestIdResponse>(new QHSGetGuestIdRequest(), null, (response) =>
                {
                    success = true;

                    // The reply overwrites the device UUID, which game settings and guest login
                    // later send.
                    Client.Device.UUID = response.UUID;
                },
                    null, (exception) =>
                    {
                        error = exception;
                    });

                // While waiting, progress creeps up by Lerp(0, step, deltaTime) per frame, capped
                // at the step's end. For example, at 0.02 s per frame a step of 0.001 gains
                // 0.00002 a frame.
                while (error == null && success == false)
                {
                    if (currentProgress < startProgress + stepProgress)
                    {
                        float addProgress;

                        addProgress = Mathf.Lerp(0, stepProgress, Time.deltaTime);
                        SetProgress(currentProgress + addProgress);
                    }

                    yield return null;
                }

                if (error != null)
                {
                    LogError(LogLevel.Critical, error);
                }
            }

            SetProgress(startProgress + stepProgress);

            yield return null;
        }

        /// <summary>
        /// Starts a load request for the login popup asset and maps the request's own progress onto
        /// a 0.1 share of the bar.
        /// </summary>
        private IEnumerator PreLoginDownload(Exception error)
        {
            Log("Client Loader PreLoginDownload start");

            float startProgress = currentProgress;
            float stepProgress = 0.1f;

            //Any pre login stuff we need to do here

            QHSAssetLoadRequest loadRequest = new QHSAssetLoadRequest(LoginPopupAssetName, false, false);

            while (loadRequest.Complete == false)
            {
                // Example: a start of 0.01 and request progress of 0.5 give Lerp(0.01, 0.11, 0.5)
                // = 0.06.
                SetProgress(Mathf.Lerp(startProgress, startProgress + stepProgress, loadRequest.Progress));
                yield return null;
            }

            SetProgress(startProgress + stepProgress);

            Log("Client Loader PreLoginDownload Ended");
        }

        /// <summary>
        /// Builds one load request holding the lobby, one track item per slot and each store theme.
        /// It hands the request to the screen service to open the lobby screen, closing this one.
        /// It finishes only after the request completes, popup downloads reach zero and
        /// LobbyCreated has run. Its 0.8 share is the largest part of the bar.
        /// </summary>
        private IEnumerator PostLoginDownload(Exception error)
        {
            Log("Client Loader PostLoginDownload start");

            float startProgress = currentProgress;
            float stepProgress = 0.8f;

            QHSAssetLoadRequest loadRequest = new QHSAssetLoadRequest(false);

            // LobbyCreated fills lobbyTrackView, which the track item listeners below use to
            // attach each instantiated track.
            loadRequest.AddItem(LobbyAssetName, true, true, 1).OnInstantiated.AddListener(LobbyCreated);
            foreach(var slot in Client.SlotsService.Slots)
            {
                // Asset names are the prefix plus the slot id; for example, slot id 7 gives
                // TrackItem_7.
                loadRequest.AddItem(string.Format("{0}{1}", "TrackItem_", slot.Value.Id), true, true, 1).OnInstantiated.AddListener((track, num) => lobbyTrackView.AddItem(track.GetComponent<QHSLobbyTrackItemView>()));
            }

            foreach(var store in Client.Stores.StoresCache)
            {
                if(store.Value.Theme != null)
                {
                    // Themes are added only when a store has one, and they are passed with
                    // different flags from the lobby and tracks.
                    loadRequest.AddItem(store.Value.Theme.AssetName, true, false, 0);
                }
            }


            // Any exception in the request raises the error popup, whose button quits the app.
            loadRequest.OnException.AddListener((a) =>
            {
                ShowErrorPopup();
            });

            StartCoroutine(Client.Screens.StartScreen<QHSLobbyController>(new StartScreenParams(LobbyAssetName, false, false, true, false) { CloseScreen = this }, loadRequest));

            while (!loadRequest.Complete)
            {
                SetProgress(Mathf.Lerp(startProgress, startProgress + stepProgress, loadRequest.Progress));
                yield return null;
            }
            Log("Client Loader: main load request complete");

            // Also waits until the popup service reports no pending downloads.
            while (Client.Popups.DownloadCounter != 0)
            {
                yield return null;
            }
            Log("Client Loader: popups load request complete");

            // This waits until the lobby instance has been registered by LobbyCreated.
            while (!lobbyLoaded)
            {
                yield return null;
            }

            Log("Client Loader PostLoginDownload end");
        }

        /// <summary>
        /// Instantiation callback for the lobby. It puts the controller at index 0 of the screen
        /// stack and in the screen cache, keeps its track view for the track item callbacks, then
        /// releases the wait in PostLoginDownload.
        /// </summary>
        public void LobbyCreated(GameObject lobbyGO, int num)
        {
            Client.Screens.AddScreenToStack(0, lobbyGO.GetComponent<QHSLobbyController>(), lobbyGO.name);
            Client.Screens.AddScreenToCache(lobbyGO.GetComponent<QHSLobbyController>());
            lobbyTrackView = lobbyGO.GetComponentInChildren<QHSLobbyTrackView>();
            lobbyLoaded = true;
            Log("Client Loader: lobby created");
        }

        /// <summary>
        /// Sends the device UUID to get the game settings. On reply, a non-empty CDN server address
        /// becomes the base of the client and slot asset bundle URLs, and the socket-download flag
        /// is copied over.
        /// </summary>
        protected virtual IEnumerator RequestGameSettings(Exception error)
        {
            float startProgress = currentProgress;
            float stepProgress = 0.01f;

            bool success = false;

            Client.ServerService.Send<QHSGameSettingsResponse>(new QHSGameSettingsRequest(Client.Device.UUID), null, (response) =>
            {
                success = true;

                if (!string.IsNullOrEmpty(response.GameSettingsData.CDNServer))
                {
                    // The CDN address is concatenated as is with the fixed folder suffix, so any
                    // separator between them must come from the address itself.
                    Client.AssetBundles.SetClientUrl(response.GameSettingsData.CDNServer + "AssetBundles2/Client/");
                    Client.AssetBundles.SetSlotUrl(response.GameSettingsData.CDNServer + "AssetBundles2/Slots/");
                }
                Client.AssetBundles.SocketDownload = response.GameSettingsData.UseSocketDownload;
            },
            null, (exception) =>
            {
                error = exception;
            });

            while (error == null && success == false)
            {
                if (currentProgress < startProgress + stepProgress)
                {
                    float addProgress;

                    addProgress = Mathf.Lerp(0, stepProgress, Time.deltaTime);
                    SetProgress(currentProgress + addProgress);
                }

                yield return null;
            }

            // On failure the error popup is shown and the coroutine stays in this loop, because
            // nothing clears error. The loader leaves only through the popup's quit button.
            if (error != null)
            {
                LogError(LogLevel.Critical, error);
                ShowErrorPopup();
                while (error != null)
                {
                    yield return null;
                }
            }
            // Sets currentProgress directly rather than through SetProgress, so the visible bar
            // keeps the value reached during the wait.
            currentProgress = startProgress + stepProgress;
            yield return null;
        }

        /// <summary>
        /// Builds the general error popup from its template, replaces the main button action with
        /// one that quits the application, and queues the popup at Error priority.
        /// </summary>
        private void ShowErrorPopup()
        {
            QHSPopupData data = QHSPopupService.Templates.GenerateGeneralErrorPopupData();
            data.MainButtonData.OnAction = new ButtonUnityEvent();
            data.MainButtonData.OnAction.AddListener((a) =>
            {
                Application.Quit();
            });
            Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, data);
        }

        /// <summary>
        /// Callback shapes Login uses to report its outcome to LoginManual.
        /// </summary>
        protected delegate void OnFail(Exception error);
        protected delegate void OnSuccess();

        /// <summary>
        /// Picks a login method and logs in. A saved login is reused unless forceWelcomeScreen is
        /// set. Otherwise, when auto-login is off or a retry is forced, the welcome popup asks the
        /// player, and failing both, guest login is used. A failed login restarts this coroutine
        /// with forceWelcomeScreen true and the login error, so the player chooses again.
        /// </summary>
        protected virtual IEnumerator LoginManual(Exception error, Analytics.RegistrationSource registrationSource = Analytics.RegistrationSource.None, bool forceWelcomeScreen = false)
        {
            Log("Client Loader LoginManual start");

            float startProgress = currentProgress;
            float stepProgress = 0.05f;

            LoginMethod loginMethod = LoginMethod.Guest;

            if (!forceWelcomeScreen && Client.Account.HasSavedLogin)
            {
                loginMethod = Client.Account.LoginMethod;
            }
            else if (forceWelcomeScreen || !Client.AppData.GameSettings.AutoLogin)
            {
                QHSAssetLoadRequest loadRequest = new QHSAssetLoadRequest(LoginPopupAssetName, true, false);

                while (!loadRequest.Complete)
                {
                    SetProgress(Mathf.Lerp(startProgress, startProgress + stepProgress, loadRequest.Progress));
                    yield return null;
                }

                // A failed popup load is reported to the monitor and the error popup is shown.
                if (loadRequest.Exception != null)
                {
                    Client.Monitor.LogHandledException(loadRequest.Exception);
                    ShowErrorPopup();
                }

                QHSWelcomePopupViewController welcome = Client.Assets.CreateInstance<QHSWelcomePopupViewController>(LoginPopupAssetName);

                // Retries leave the bar where it is.
                if (!forceWelcomeScreen)
                {
                    SetProgress(startProgress + stepProgress);
                }

                yield return null;

                // Model.Paused stays true while the player chooses in the welcome popup.
                Model.Paused = true;

                // The selection callback records the method, marks the registration source as the
                // welcome screen, destroys the popup and issues a further load request for the
                // popup asset. The last argument tells the popup whether an error was passed in.
                yield return StartCoroutine(welcome.SelectLoginMethod(selected =>
                {
                    loginMethod = selected;
                    registrationSource = Analytics.RegistrationSource.WelcomeScreen;
                    Destroy(welcome.gameObject);

                    new QHSAssetLoadRequest(LoginPopupAssetName, false, true);
                }, error != null
                ));

                Model.Paused = false;
            }
            else
            {
                SetProgress(startProgress + stepProgress);
            }

            Log(LogLevel.Testing, "Login with: " + loginMethod);
            yield return null;

            // Tri-state result: -1 while pending, 1 on success, 0 on failure.
            int loginSuccess = -1;
            Exception loginError = null;
            yield return StartCoroutine(Login(null, loginMethod, registrationSource, forceWelcomeScreen, onSuccess: () =>
            {
                loginSuccess = 1;
            }, onFail: (errorException) =>
            {
                loginError = errorException;
                loginSuccess = 0;
            }));

            // Advances the bar slowly while the result is pending, except on a retry.
            while (loginSuccess == -1)
            {
                if (!forceWelcomeScreen && currentProgress < startProgress + stepProgress)
                {
                    float addProgress;

                    addProgress = Mathf.Lerp(0, stepProgress, Time.deltaTime);
                    SetProgress(currentProgress + addProgress);
                }

                yield return null;
            }

            if (loginSuccess == 0)
            {
                // Each failure starts another welcome-screen pass carrying the failed login's
                // error.
                yield return StartCoroutine(LoginManual(loginError, registrationSource, true));
            }
        }

        /// <summary>
        /// Starts the account call matching loginMethod with shared callbacks and waits until one
        /// of them runs. On success it advances the bar (not on retries), registers notifications
        /// when both the config and the player setting allow it, and calls onSuccess. On failure it
        /// calls onFail. A method outside the three cases starts no call.
        /// </summary>
        protected virtual IEnumerator Login(Exception error, LoginMethod loginMethod, Analytics.RegistrationSource registrationSource, bool isRetry = false, OnSuccess onSuccess = null, OnFail onFail = null)
        {
            float startProgress = currentProgress;
            float stepProgress = 0.01f;

            bool success = false;

            // On success, a migrated account has its old folder removed, a coins store request is
            // sent without callbacks, and the player data goes to the monitor.
            UnityAction<QHSLoginResponse> successAction = (response) =>
            {
                if (Client.Account.HasMigrated)
                {
                    DeleteOldFolder();
                }
                success = true;
                Client.ServerService.Send<QHSStoreResponse>(new QHSStoreRequest(Client.Account.PlayerInfo.ID, StoreTypes.BuyCoins), null, null, null, null);
                Client.Monitor.SetPlayerData(response.Player);
            };

            // Failure rolls the bar back to where this login step began.
            UnityAction<Exception> failureAction = (exception) =>
            {
                SetProgress(startProgress);

                LogError(LogLevel.Critical, exception.Message);
                error = exception;
            };

            switch (loginMethod)
            {
                case LoginMethod.Facebook:
                    Client.Account.LoginAsFacebook<QHSLoginResponse>(new QHSFacebookLoginRequest(Client.Device.UUID), successAction, failureAction, registrationSource);
                    break;
                case LoginMethod.Email:
                    Client.Account.LoginAsEmail<QHSLoginResponse>(new QHSEmailLoginRequest(), successAction, failureAction, registrationSource);
                    break;
                case LoginMethod.Guest:
                    // Migrated guests go through the migration request instead of the normal guest
                    // login with the device UUID.
                    if (Client.Account.HasMigrated)
                    {
                        Client.Account.MigrateGuest<QHSLoginResponse>(new QHSGuestMigrationLoginRequest(), successAction, failureAction, registrationSource);
                    }
                    else
                    {
                        Client.Account.LoginAsGuest<QHSLoginResponse>(new QHSGuestLoginRequest(Client.Device.UUID), successAction, failureAction, registrationSource);
                    }
                    break;
                default:
                    break;
            }

            while (error == null && success == false)
            {
                yield return null;
            }

            if (error != null)
            {
                LogError(LogLevel.Critical, error);
                if (onFail != null)
                {
                    onFail(error);
                }
            }
            else
            {
                if (!isRetry)
                {
                    SetProgress(startProgress + stepProgress);
                }

                if (Client.AppData.ConfigData.Notifications.enabled && Client.Settings.Notifications.Value)
                {
                    Client.Analytics.RegisterNotifications();
                }

                if (onSuccess != null)
                {
                    onSuccess();
                }
            }
            yield return null;
        }

        /// <summary>
        /// Finds a fixed package folder name inside the persistent data path and keeps the part
        /// before it. It appends a second fixed relative path and deletes that directory with its
        /// contents if it exists. It returns at once when the name is absent.
        /// </summary>
        private void DeleteOldFolder()
        {
            string _path = Application.persistentDataPath;
            int _lastindex = _path.IndexOf("com.landelix.quickhitslots");
            if (_lastindex < 0)
            {
                return;
            }
            string _temp = _path.Substring(0, _lastindex);
            string _MediaPath = _temp + @"com.jaldalin/QuickHit";
            if (System.IO.Directory.Exists(_MediaPath))
            {
                System.IO.Directory.Delete(_MediaPath, true);
            }
        }

        /// <summary>
        /// Compares the server's products-list version with the one stored in PlayerPrefs. The
        /// stored default is -1, so the first run fetches whenever the server version is 0 or more.
        /// Example: stored 3 and server 4 fetches the list and initialises billing with it, and on
        /// success stores version 4 and the list as JSON; stored 4 and server 4 uses the stored
        /// list. Any fetch or billing failure falls back to the stored list.
        /// </summary>
        protected virtual IEnumerator GetProductsList(Exception error)
        {
            float startProgress = currentProgress;
            float stepProgress = 0.01f;
            bool finished = false;
            Log(string.Format("Checking if need to update the products list..."));
            int newProdVer = Client.AppData.GameSettings.ProductsListVersion;
            int curProdVer = PlayerPrefs.GetInt("products_list_version_key", -1);
            if (newProdVer > curProdVer)
            {
                Log(string.Format("Need to update, fetching new list from server... (current version: {0}, new version {1})", curProdVer, newProdVer));
                Client.ServerService.Send<QHSProductsListResponse>(new QHSProductsListRequest(), null, (response) =>
                {
                    Log(string.Format("Received updated list from server"));
                    Client.Biller.Initialise(response.ProductsList, () =>
                    {
                        string prListAsString = Newtonsoft.Json.JsonConvert.SerializeObject(response.ProductsList);
                        PlayerPrefs.SetInt("products_list_version_key", newProdVer);
                        PlayerPrefs.SetString("products_list_key", prListAsString);
                        PlayerPrefs.Save();
                        finished = true;
                    }, (e) =>
                    {
                        Log(string.Format("Failed to update from server useing the local list"));
                        InitilaztionFromLocalProductList();
                        finished = true;
                    });
                }, null, (exception) =>
                {
                    InitilaztionFromLocalProductList();
                    finished = true;
                    }
                );
            }
            else
            {
                Log(string.Format("Don't need to update, using the local list... (current version: {0}, new version {1})", curProdVer, newProdVer));
                InitilaztionFromLocalProductList();
                finished = true;
            }
            // Unlike the other steps, this wait advances Model.Progress directly rather than
            // currentProgress.
            while (finished == false)
            {
                if (Model.Progress < startProgress + stepProgress)
                {
                    Model.Progress += Mathf.Lerp(0f, stepProgress, Time.deltaTime);
                }

                yield return null;
            }
            SetProgress(startProgress + stepProgress);
            yield return null;
        }

        /// <summary>
        /// Initialises billing from the JSON list stored in PlayerPrefs; with no stored list, an
        /// error is logged and billing is not initialised. If the stored list fails, it fetches the
        /// list from the server and, on success, stores it with the current settings version. If
        /// that request itself fails, this method runs again from the stored list.
        /// </summary>
        protected void InitilaztionFromLocalProductList()
        {
            string prList = PlayerPrefs.GetString("products_list_key");
            if (string.IsNullOrEmpty(prList) == false)
            {
                List<string> prListFromJson = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(prList);
                Client.Biller.Initialise(prListFromJson, () =>
                {
                    Log(string.Format("Initialise succeeded using the local products list"));
                }, (e) =>
                {
                    LogWarning(string.Format("Failed to initialisese with the local list, fetching from server..."));
                    Client.ServerService.Send<QHSProductsListResponse>(new QHSProductsListRequest(), null, (response) =>
                    {
                        Client.Biller.Initialise(response.ProductsList, () =>
                        {
                            Log(string.Format("Received updated list from the server"));
                            string prListAsString = Newtonsoft.Json.JsonConvert.SerializeObject(response.ProductsList);
                            PlayerPrefs.SetInt("products_list_version_key", Client.AppData.GameSettings.ProductsListVersion);
                            PlayerPrefs.SetString("products_list_key", prListAsString);
                            PlayerPrefs.Save();
                        }, (eI) =>
                        {
                            LogError(string.Format("Failed to recover using the server's product list billing won't work"));
                        });
                    }, null, (exception) =>
                    {
                            InitilaztionFromLocalProductList();
                    });
                });
            }
            else
            {
                LogError(string.Format("Failed to use the local list billing won't work"));
            }
        }

        /// <summary>
        /// Sets the bar to 1 and starts the load screen on the client's coroutine runner, because
        /// this object is destroyed right after and its own coroutines would stop. It then sends
        /// the lobby impression, closes the app-start transaction opened in Start and destroys the
        /// loader.
        /// </summary>
        protected virtual IEnumerator ProceedToMainMenu(Exception error)
        {
            Log("Client Loader ProceedToMainMenu start");

            SetProgress(1f);

            Client.StartCoroutine(Client.Screens.CreateLoadScreen());

            BroadcastLobbyImpression();
            Client.Monitor.EndTransaction(TransactionAppStartName);
            Destroy(gameObject);
            yield break;
        }
        #region Analitics / Monitor

        /// <summary>
        /// Broadcast the lobby imperssion event
        /// </summary>
        private void BroadcastLobbyImpression()
        {
            // The event carries the after-login context, the start timestamp taken in Start, and
            // the loaded versus total server slot counts.
            QHSAnalyticsLobbyImperssionEvent event1 = new QHSAnalyticsLobbyImperssionEvent(QHSLobbyLoadContext.AfterLogin,
                AppStartLoadingTimeStamp,
                Client.SlotsService.Slots.Count,
                Client.SlotsService.TotalServerSlotsCount);
            Broadcast(event1);
        }
        
        #endregion

        /// <summary>
        /// When the minimum version is above the client's version code, stops every coroutine on
        /// this component, including the loading chain, and shows the must-update popup. For
        /// example, a minimum of 120 against 118 stops loading, while 118 against 120 only logs.
        /// </summary>
        protected virtual void OnMustUpdateReceived(QHSMustUpdateFeatureData mustUpdateFeatureData)
        {

            Log(string.Format("Must Update - Min Version:{0} Current Version: {1}", mustUpdateFeatureData.MinimumVersion, Client.VersionCode));
            if (mustUpdateFeatureData.MinimumVersion.Value > Client.VersionCode)
            {
                StopAllCoroutines();
                mustUpdatePopup.ShowPopup(mustUpdateFeatureData);
            }
        }

        /// <summary>
        /// Keeps both progress displays and currentProgress in step.
        /// </summary>
        private void SetProgress(float amount)
        {
            progressText.SetProgress(amount);
            progressImage.SetProgress(amount);
            this.currentProgress = amount;
        }
    }
}
