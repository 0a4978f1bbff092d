/*
 * Keeps the player's login state and moves it between the server, the Facebook SDK and
 * PlayerPrefs. StartService must run first: it registers the player record with the server
 * service, subscribes OnLoginResponse, creates the LoginDetails table, and restores the saved
 * login method and player id. Each Login or Migrate method sets IsConnecting, sends a request
 * through the server service, and passes the result to OnLogin, which persists the method and id,
 * or to OnLoginError. OnLoginResponse then reacts to every login response with profile fetching,
 * analytics start-up, campaign tracking and guest-upgrade bookkeeping.
 */
using static RENNOTIA.Client.QHS.Analytics;
using static Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.QHSFacebookData;
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using RENNOTIA;
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS.Services.Account
{
    public class QHSAccountService : QHSMonoBehaviourService, IQHSAccountService
    {
        #region Fields

        #region - Secure -
        public bool HasMigrated
        {
            get;
            set;
        }
        #endregion

        #region --- bools ---
        public bool IsLoggedIn
        {
            get;
            private set;
        }
        #endregion --- bools --

        #region --- int ---
        /// <summary>
        /// PlayerId is -1 when nothing is saved and after DeletePlayerLoginInfo.
        /// </summary>
        public int PlayerId
        {
            get;
            private set;
        }

        #endregion

        #region --- Objects ---

        public LoginMethod LoginMethod
        {
            get { return mLoginMethod; }
            private set  { mLoginMethod = value; }
        }

        private LoginMethod mLoginMethod = LoginMethod.None;

        #endregion

        #endregion

        #region Properties

        private const string LOG_TAG = "AccountServices -";

        /// <summary>
        /// PlayerPrefs keys; the login-details keys name entries in LoginDetails, which
        /// ParseLoginDetails fills from the migration file.
        /// </summary>
        private const string KeyPlayerId = "PlayerId";
        private const string KeyPlayerLoginMethod = "PlayerLoginMethod";
        private const string KeyPlayerLoginMethodUsed = "PlayerLoginMethodsUsed";
        private const string KeyLoginDetailsAccountId = "Account id";
        private const string KeyLoginDetailsLoginName = "Login name";
        private const string KeyLoginDetailsPassword = "Password";
        private const string KeyLoginDetailsSignature = "Signature";

        private QHSPlayerInfoData RealPlayerInfo;

        public bool HasLoggedInWith(LoginMethod method)
        {
            // The key is the prefix plus the enum name, for example
            // "PlayerLoginMethodsUsedFacebook"; SavePlayerLogin writes 1 there and
            // DeletePlayerLoginInfo never removes it, so the answer survives sign-out.
            return PlayerPrefs.GetInt(KeyPlayerLoginMethodUsed + method.ToString(), 0) > 0;
        }

        public QHSPlayerInfoData GetPlayerInfoCopy()
        {
            // Returns a new QHSPlayerInfoData built from the live record, not the record
            // registered with the server service.
            return new QHSPlayerInfoData(RealPlayerInfo);
        }

        public bool IsSocialPlatformConnected
        {
            get
            {
                // Only Facebook and Google count as social logins; Guest does not.
                return (LoginMethod == LoginMethod.Facebook || LoginMethod == LoginMethod.Google);
            }
        }

        public bool HasSavedLogin
        {
            get
            {
                return LoginMethod != LoginMethod.None;
            }
        }

        public bool IsConnecting
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds key-value pairs parsed from the migration file and stays empty unless
        /// ParseLoginDetails runs; the email and migration requests read their values from it.
        /// </summary>
        private Dictionary<string, string> LoginDetails
        {
            get;
            set;
        }

        public bool IsSawSpecialOffer
        {
            get;
            set;
        }

        /// <summary>
        /// A snapshot of the player record taken just before a Facebook login, so OnLoginResponse
        /// can see the previous login method and ID; ClearData sets it back to null.
        /// </summary>
        private QHSPlayerInfoData PrvPlayerInfo
        {
            get;
            set;
        }

        /// <summary>
        /// PlayerPrefs key for the ID of the guest account a player upgraded from; it is restored
        /// into GuestId on every login response.
        /// </summary>
        private const string PrvGuestIdKey = "PrvGuestIdKey";

        public IQHSPlayerInfoData PlayerInfo
        {
            get
            {
                return RealPlayerInfo;
            }
        }

        private void GetMyProfileInfo()
        {
            Dictionary<string, string> query = new Dictionary<string, string>();
            // The response is handled asynchronously by SetMyProfileInfo.
            Client.Facebook.API("me/", Facebook.HttpMethod.GET, SetMyProfileInfo);
        }

        private void SetMyProfileInfo(FBResult result)
        {
            // Only a result with no error text updates the profile and sends device data; a failed
            // result changes nothing.
            if (String.IsNullOrEmpty(result.Error))
            {
                RealPlayerInfo.Me = Client.Serializer.Deserialize<FBProfileJsonData>(result.Text);

                Dictionary<string, string> parameters = new Dictionary<string, string>();
                
                // Gender is reduced to one letter: "male" gives "m", "female" gives "f", and any
                // other value, including null, stays "u".
                string tGender = "u"; // u = (unknow), m = male, f = female
                if (Client.Account.PlayerInfo.Me.Gender == "male")
                    tGender = "m";
                else if (Client.Account.PlayerInfo.Me.Gender == "female")
                    tGender = "f";
                
                parameters.Add("g", tGender);
                // The app-friend count is sent as text under "f", so 12 friends gives "12".
                parameters.Add("f", Client.SocialService.AmountOfAppFriends.ToString());
                
                KontagentBinding.sendDeviceInformation(parameters);
            }
        }

        public QHSRegistrationIncentiveFeatureData RegistrationIncentiveFeature
        {
            get;
            private set;
        }

        #endregion Properties

        #region Methods

        #region --- AMonoBehaviour ---

        public override void StartService()
        {
            base.StartService();

            // The same RealPlayerInfo instance is created as a QHSPlayerInfoData record and then
            // passed again to be added as an SGPlayer record.
            RealPlayerInfo = Client.ServerService.AddRecord<QHSPlayerInfoData>();
            Client.ServerService.AddRecord<SGPlayer>(RealPlayerInfo);
            RegistrationIncentiveFeature = Client.ServerService.AddRecord<QHSRegistrationIncentiveFeatureData>();

            // OnLoginResponse is subscribed to every QHSLoginResponse here, and OnDestroy removes
            // it.
            this.Add<QHSLoginResponse>(OnLoginResponse, 0);

            // LoginDetails must exist before any login method reads it; LoadPlayerLogin restores
            // the saved method and id, so HasSavedLogin reflects them from startup.
            LoginDetails = new Dictionary<string, string>();
            LoadPlayerLogin();
        }

        #endregion AMonoBehaviour

        #region --- IQHSAccountService ---

        public void LoginAsEmail<T>(IEmailLoginRequest serverRequest, UnityAction<T> onSuccess, UnityAction<Exception> onError, RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse
        {
            // IsConnecting stays true until OnLogin or OnLoginError clears it.
            IsConnecting = true;

            string email;
            string password;
            string accountId;

            // A missing entry leaves its local null; each value is URL-escaped before it is set on
            // the request.
            LoginDetails.TryGetValue(KeyLoginDetailsAccountId, out accountId);
            LoginDetails.TryGetValue(KeyLoginDetailsLoginName, out email);
            LoginDetails.TryGetValue(KeyLoginDetailsPassword, out password);

            serverRequest.AccountId = WWW.EscapeURL(accountId);
            serverRequest.Email = WWW.EscapeURL(email);
            serverRequest.Password = WWW.EscapeURL(password);
            serverRequest.Referrer = Client.ReferrerService.ReferrerURLSafe;
            // Email login is recorded as Guest, both on the player record and in the saved login.
            RealPlayerInfo.LoginMethod = LoginMethod.Guest;
            Client.ServerService.Send<T>(serverRequest, null, response =>
            {
                OnLogin(LoginMethod.Guest, response.PlayerId);
                if (onSuccess != null)
                {
                    onSuccess.Invoke(response);
                }
            }, null, e =>
            {
                OnLoginError(onError, e);
            });
        }

        public void LoginAsGuest<T>(ILoginServerRequest serverRequest, UnityAction<T> onSuccess, UnityAction<Exception> onError, RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse
        {
            IsConnecting = true;
            RealPlayerInfo.LoginMethod = LoginMethod.Guest;
            serverRequest.Referrer = Client.ReferrerService.ReferrerURLSafe;
            Client.ServerService.Send<T>(serverRequest, null, response =>
            {
                Log(string.Format("{0} LoginAsGuest - response", LOG_TAG));
                // A null response stops here, so OnLogin, the device-id request and onSuccess are
                // all skipped.
                if (response == null) return;
                Log(string.Format("{0} pre SavePlayerLogin {1}- response", LOG_TAG, response.PlayerId));
                OnLogin(LoginMethod.Guest, response.PlayerId);

                // The device-id request goes out only after the login is saved, and only when the
                // UUID config asks for server storage; no callback waits for its response.
                if(Client.AppData.ConfigData.UUIDConfig.SaveInServer)
                {
                    Client.ServerService.Send<QHSServerResponse>(new QHSSetDeviceIdRequest());
                }

                if (onSuccess != null)
                {   
                    onSuccess.Invoke(response);
                }
            }, null, e =>
            {
                OnLoginError(onError, e);
            });
        }

        public void MigrateGuest<T>(IGuestMigrationLoginRequest serverRequest, UnityAction<T> onSuccess, UnityAction<Exception> onError, RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse
        {
            IsConnecting = true;

            string accountId;
            string signature;
            LoginDetails.TryGetValue(KeyLoginDetailsAccountId, out accountId);
            LoginDetails.TryGetValue(KeyLoginDetailsSignature, out signature);

            // The stored account id and signature are sent as they are, without the URL escaping
            // used on the email path.
            serverRequest.AccountId = accountId;
            serverRequest.Signature = signature;
            serverRequest.Referrer = Client.ReferrerService.ReferrerURLSafe;
            Client.ServerService.Send<T>(serverRequest, null, response =>
            {
                if (response == null) return;

                OnLogin(LoginMethod.Guest, response.PlayerId);
                // On this path the record's login method is set after OnLogin rather than before
                // sending.
                RealPlayerInfo.LoginMethod = LoginMethod.Guest;
                if (onSuccess != null)
                {
                    onSuccess.Invoke(response);
                }
            }, null, e =>
            {
                OnLoginError(onError, e);
            });
        }

        /// <summary>
        /// Performs a plain Facebook login with the same arguments; no other step is added.
        /// </summary>
        public void SwitchToFacebook<T>(IQHSFacebookLoginServerRequest serverRequest, UnityAction<T> onSuccess, UnityAction<Exception> onError, RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse
        {
            // login the server
            LoginAsFacebook(serverRequest, onSuccess, onError, registrationSource);
        }

        public void LoginAsFacebook<T>(IQHSFacebookLoginServerRequest request, UnityAction<T> onSuccess, UnityAction<Exception> onError, RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse
        {
            IsConnecting = true;

            request.Referrer = Client.ReferrerService.ReferrerURLSafe;
            // The snapshot is taken after RegistrationSource is set, so PrvPlayerInfo carries the
            // new source but the old login method and ID.
            RealPlayerInfo.RegistrationSource = registrationSource;
            PrvPlayerInfo = new QHSPlayerInfoData(RealPlayerInfo);

            // Three asynchronous stages run in order: SDK login, the app-friend list, then the
            // server request; a failure at any stage goes to OnLoginError and ends the chain.
            StartCoroutine(Client.Facebook.DoLogin(
                () =>
                {
                    request.AccessToken = Client.Facebook.AccessToken;
                    request.Id = Client.Facebook.Id.ToString();
                    RealPlayerInfo.FacebookId = Client.Facebook.UserId;
                    RealPlayerInfo.LoginMethod = LoginMethod.Facebook;

                    Client.SocialService.InitAppFriendList(() =>
                    {
                        request.PlayingFriendsNumber = Client.SocialService.AmountOfAppFriends;
                        // The key is Md5Sum of the Facebook user id followed by the friend count,
                        // so user "123" with 4 friends hashes the string "1234".
                        request.Key = string.Concat(Client.Facebook.UserId, request.PlayingFriendsNumber).Md5Sum();
                        Client.ServerService.Send<QHSLoginResponse>(request, null, response =>
                        {
                            OnLogin(LoginMethod.Facebook, response.PlayerId);

                            if (onSuccess != null)
                            {
                                onSuccess.Invoke(response as T);
                            }
                        }, null, e =>
                        {
                            OnLoginError(onError, e);
                        });
                    }, e =>
                    {
                        OnLoginError(onError, e);
                    });
                }, 
                e =>
                {
                    OnLoginError(onError, e);
                }));
        }

        private void OnLogin(LoginMethod loginMethod, int playerId)
        {
            // The login is saved first, then IsConnecting is switched off and IsLoggedIn on.
            SavePlayerLogin(loginMethod, playerId);
            IsConnecting = false;
            IsLoggedIn = true;
        }

        private void OnLoginError(UnityAction<Exception> onError, Exception e)
        {
            IsConnecting = false;
            if (onError != null)
            {
                onError.Invoke(e);
            }
            else
            {
                // Without an error handler the exception is rethrown from inside the server or SDK
                // callback that reported it.
                throw e;
            }
        }

        private void SavePlayerLogin(LoginMethod loginMethod, int playerId)
        {
            LoginMethod = loginMethod;
            PlayerId = playerId;
            // The enum is stored as its integer value, and PlayerPrefs.Save writes all three keys
            // to disk immediately.
            PlayerPrefs.SetInt(KeyPlayerLoginMethod, (int)loginMethod);
            PlayerPrefs.SetInt(KeyPlayerId, playerId);
            PlayerPrefs.SetInt(KeyPlayerLoginMethodUsed + loginMethod.ToString(), 1); // remember which login methods used
            PlayerPrefs.Save();

            Log(string.Format("{0} SavePlayerLogin playerid: {1} login method: {2}", LOG_TAG, PlayerId, loginMethod));
        }

        private void LoadPlayerLogin()
        {
            Log(string.Format("{0} LoadPlayerLogin", LOG_TAG));

            // Missing keys fall back to -1 for both the method and the id, and the -1 method is
            // cast straight to LoginMethod.
            LoginMethod = (LoginMethod)PlayerPrefs.GetInt(KeyPlayerLoginMethod, -1);
            PlayerId = PlayerPrefs.GetInt(KeyPlayerId, -1);

            Log(string.Format("{0} LoadPlayerLogin {1}", LOG_TAG, PlayerId));
        }

        public void DeletePlayerLoginInfo()
        {
            Log(string.Format("{0} DeletePlayerLoginInfo", LOG_TAG));
            IsLoggedIn = false;
            LoginMethod = LoginMethod.None;
            // In-memory state and the two saved keys are cleared; the used-method flags and the
            // previous guest ID stay in PlayerPrefs.
            RealPlayerInfo.FriendsImage = null;
            PlayerId = -1;
            PlayerPrefs.DeleteKey(KeyPlayerLoginMethod);
            PlayerPrefs.DeleteKey(KeyPlayerId);
            PlayerPrefs.Save();

            Log("Deleted player info");
        }

        public void LoginToSocialPlatform(LoginMethod loginMethod, UnityAction loginSuccess, UnityAction<Exception> onError)
        {
            Exception facebookError = null;
            // If the SDK already has a session, loginSuccess runs at once; otherwise FB.Login
            // starts, and its callback invokes loginSuccess when the result has no error.
            if (FB.IsInitialized)
            {
                if (FB.IsLoggedIn)
                {
                    if (loginSuccess != null)
                    {
                        loginSuccess.Invoke();
                    }
                }
                else
                {
                    Facebook.FacebookDelegate myDelegate = (result) =>
                    {
                        if (result.Error != null)
                        {
                            facebookError = new SGFacebookException(null, result.Error);
                        }
                        else if (loginSuccess != null)
                        {
                            loginSuccess.Invoke();
                        }
                    };
                    FB.Login(string.Empty, myDelegate);
                }
            }
            else
            {
                // An uninitialized SDK is reported at once, through onError when given and
                // otherwise by throwing.
                facebookError = new SGFacebookException(null, "Facebook was not initialized.");
            }

            if (facebookError != null)
            {
                if (onError != null)
                {
                    onError.Invoke(facebookError);
                }
                else
                {
                    throw facebookError;
                }
            }
        }

        protected virtual void OnLoginResponse(QHSLoginResponse loginResponse)
        {
            // For Facebook logins the profile is requested in the background while the rest of
            // this handling runs.
            if (PlayerInfo.LoginMethod == LoginMethod.Facebook)
            {
                GetMyProfileInfo();
            }

            Client.Analytics.InitialiseAnalyticService(loginResponse.PlayerId);

            // GuestId is restored on every response and defaults to 0 when no upgrade was ever
            // saved.
            RealPlayerInfo.GuestId = PlayerPrefs.GetInt(PrvGuestIdKey, 0);
            RealPlayerInfo.IsNew = loginResponse.IsNew;
               

            Log("user is new? " + loginResponse.IsNew);
            Log("rate us interval " + Client.AppData.ConfigData.RateUs.intervalDays);

            if (PlayerInfo.IsNew)
            {
                // New players send one campaign event token per legacy platform; platforms not
                // listed send nothing.
                switch (Client.Device.LegacyPlatform)
                {
                    case SGLegacyPlatform.android:
                    case SGLegacyPlatform.androidHD:
                        Client.CampaignTracking.TrackEvent("ADJUST_EVENT_TOKEN_ANDROID");
                        break;
                    case SGLegacyPlatform.iOS:
                        Client.CampaignTracking.TrackEvent("ADJUST_EVENT_TOKEN_IOS");
                        break;
                    case SGLegacyPlatform.iOSHD:
                        Client.CampaignTracking.TrackEvent("ADJUST_EVENT_TOKEN_IOSHD");
                        break;
                }

                // Upgrading from guest to another login stores the guest record's ID on the player
                // and in PlayerPrefs, so later sessions restore it at the GuestId step above;
                // PrvPlayerInfo is read only when the current method is not Guest.
                if (PlayerInfo.LoginMethod != LoginMethod.Guest && PrvPlayerInfo.LoginMethod == LoginMethod.Guest)
                {
                    RealPlayerInfo.GuestId = PrvPlayerInfo.ID;
                    PlayerPrefs.SetInt(PrvGuestIdKey, PrvPlayerInfo.ID);
                    PlayerPrefs.Save();
                }

                if(PlayerInfo.LoginMethod == LoginMethod.Facebook)
                {
                    QHSPlayerInfoData prevProfile = PrvPlayerInfo;
                    QHSPlayerInfoData NewProfile = RealPlayerInfo;

                    // The registration event is built from the pre-login snapshot, not the updated
                    // record.
                    Client.Analytics.ReportEvent(new QHSFBRegistrationUpSightEvent(prevProfile));  
       
                    long facebookBonus = RegistrationIncentiveFeature.GetBonus(LoginMethod.Facebook);
                    // The coins event is reported only for a positive Facebook bonus, so a bonus
                    // of 0 reports nothing.
                    if (PlayerInfo.LoginMethod == LoginMethod.Facebook && facebookBonus > 0)
                    {
                        Client.Analytics.ReportEvent(new QHSCoinsSourceUpSightEvent(CoinsSource.ConnectIncentive, RealPlayerInfo.LoginMethod, facebookBonus));
                    }
                }
            }
        }

        public void SetPlayerImage(Texture2D image)
        {
            // Instantiate stores a clone of the texture, so the caller's own instance can be
            // changed or destroyed afterwards.
            RealPlayerInfo.FriendsImage = Instantiate(image) as Texture2D;
        }

        public void ClearData()
        {
            IsSawSpecialOffer = false;
            PrvPlayerInfo = null;
        }

        public bool CanContactUs()
        {
            bool enabled = Client.AppData.ConfigData.Zendesk.enabled;
            // Contact needs the feature flag and at least one purchase;
            // CanContactUsOnPurchaseFailure drops the purchase check.
            return enabled && PlayerInfo.EventData.TotalPurchaseCount != 0;
        }

        public bool CanContactUsOnPurchaseFailure()
        {
            return Client.AppData.ConfigData.Zendesk.enabled;
        }   

        public bool CanAccessSupportPage()
        {
            bool enabled = Client.AppData.ConfigData.Zendesk.enabled;
            // A null or empty support URL counts as unavailable.
            return enabled && Client.AppData.GameSettings.SupportPageURL != null && Client.AppData.GameSettings.SupportPageURL.Length > 0;
        }

        #endregion

        #region --- OnDestroy ---

        protected override void OnDestroy()
        {
            // Unsubscribing before base teardown keeps login responses from reaching a destroyed
            // service.
            Remove<QHSLoginResponse>(OnLoginResponse);
            base.OnDestroy();
        }
        #endregion DestroyKill

        private void DoClientMigration()
        {
            // Returns early when no file is found or when the file has no "Login method" entry;
            // otherwise the stored number is cast to LoginMethod, and a non-numeric value makes
            // int.Parse throw.
            string loginFile = ReadAndDecryptLoginFile();
            if (loginFile == null)
                return;

            ParseLoginDetails(loginFile);

            string loginMethod;

            LoginDetails.TryGetValue("Login method", out loginMethod);

            if (string.IsNullOrEmpty(loginMethod))
                return;

            LoginMethod = (LoginMethod)(int.Parse(loginMethod));
        }

        protected void ParseLoginDetails(string loginFile)
        {
            // The text is a '|'-separated list of key=value entries split at the first '=', so
            // "Login name=a=b" stores "a=b"; a repeated key keeps its last value.
            string[] lines = loginFile.Split('|');

            foreach(string line in lines)
            {
                int sepPos = line.IndexOf("=");
                string key = line.Substring(0, sepPos);
                string value = line.Substring(sepPos + 1);

                LoginDetails[key] = value;
            }
        }

        protected virtual string ReadAndDecryptLoginFile()
        {
            Log("Migration: Starting migration");

            string path = Application.persistentDataPath;
            // The data path must contain the fixed folder name searched for; everything before it
            // is kept, and the migration file's relative path is appended in its place.
            int pos = path.IndexOf("com.landelix.quickhitslots");
            if (pos < 0)
            {
                Log("Migration: Login file not found. No need for migration");
                return null;
            }
            string migrationFolder = path.Substring(0, pos) + "com.jaldalin/QuickHit/login.dragon";
            if (!RENNOTIA.Foundation.DeviceIO.File.Exists(migrationFolder))
            {
                Log("Migration: Login file not found. No need for migration");
                return null;
            }

            byte[] comp = System.IO.File.ReadAllBytes(migrationFolder);
            // The first two bytes are dropped, and the rest is decoded as UTF-8 and passed to
            // QHSCryptography.Decrypt.
            byte[] comp1 = new byte[comp.Length - 2];
            for (int indexy = 0; indexy < comp1.Length; indexy++) { comp1[indexy] = comp[indexy + 2]; }

            return QHSCryptography.Decrypt(System.Text.Encoding.UTF8.GetString(comp1));
        }
        #endregion

    }
}
