/*
 * Base payload that every event data class above derives from. Its constructor takes the current
 * client from the global singleton. It copies a snapshot of player, settings, device, tournament,
 * promo slot and featured slot state into properties that Json.NET writes under the given keys.
 * Derived constructors run after it, so their own fields sit beside this snapshot. Values are read
 * once, at construction. Value and the chest, reward and MOTD properties are not set here.
 */
using System;
using System.Runtime.InteropServices;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS.Services;

public class QHSUpSightEventJsonData {
    /// <summary>
    /// Bound through P/Invoke to a native function linked into the app binary itself, which is what
    /// "__Internal" names.
    /// </summary>
    [DllImport("__Internal")]
    public static extern bool checkPushRemoteNotificationsEnabled();
    
    /// <summary>
    /// Needs a client with account data: client, Account.PlayerInfo, its EventData, Settings and
    /// SlotsService are dereferenced without null checks. If any is missing, NullReferenceException
    /// is thrown and no payload is created.
    /// </summary>
    public QHSUpSightEventJsonData() {
	    RENNOTIA.Client.QHS.IQHSClient client = RENNOTIA.SGSingleton<RENNOTIA.Client.SGGlobals>.Instance.GetClient<RENNOTIA.Client.QHS.IQHSClient>();
        RENNOTIA.Client.QHS.IQHSPlayerInfoData playerInfoData = client.Account.PlayerInfo;
        
        UserId = playerInfoData.ID;
        Bankroll = playerInfoData.Credits;
        Level = playerInfoData.Level.Value;
        LifetimeSessions = playerInfoData.EventData.LifetimeSession;
        WeeklySessions = playerInfoData.EventData.WeeklySession;
        DailySessions = playerInfoData.EventData.DailySessions;
        SessionId = playerInfoData.EventData.SessionId;
        RegistrationDate = playerInfoData.EventData.RegistrationDate;
        ConsecutiveDaysPlayed = playerInfoData.EventData.ConsecutiveDaysPlayed;
        DaysPlayedWeekly = playerInfoData.EventData.DaysPlayedWeekly;
        DaysPlayedMonthly = playerInfoData.EventData.DaysPlayedMonthly;
        TotalLifetimeSpins = playerInfoData.EventData.TotalLifetimeSpins;
        TotalBets = playerInfoData.EventData.TotalBets;
        // Each purchase amount and purchase count is cast to decimal, so all six are written to
        // JSON as decimal numbers.
        TotalPurchaseAmount = (decimal)playerInfoData.EventData.TotalPurchaseAmount;
        WeeklyPurchaseAmount = (decimal)playerInfoData.EventData.WeeklyPurchaseAmount;
        MonthlyPurchaseAmount = (decimal)playerInfoData.EventData.MonthlyPurchaseAmount;
        TotalPurchaseCount = (decimal)playerInfoData.EventData.TotalPurchaseCount;
        WeeklyPurchaseCount = (decimal)playerInfoData.EventData.WeeklyPurchaseCount;
        MonthlyPurchaseCount = (decimal)playerInfoData.EventData.MonthlyPurchaseCount;
        LastPurchaseDate = playerInfoData.EventData.LastPurchaseDate;
	    
        SoundStatus = client.Settings.Sound.Value;
        PushNotificationStatus = client.Settings.Notifications.Value;
        
	    // If the device service is not a QHSDeviceService, the as-cast yields null and the
	    // property access throws. That exception, or any other thrown here, is replaced by the
	    // AdvertiserID "-1".
	    try {
	        AdvertiserID = (client.Device as RENNOTIA.Client.QHS.QHSDeviceService).DeviceAdvertisingIdentifier;
	    } catch (Exception) {
	        AdvertiserID = "-1";
	    }

	    Version = client.Version;
        GuestId = playerInfoData.GuestId;
        LastLoginAndroidHD = playerInfoData.EventData.AndroidHDLastLoginDate;
        LastLoginAndroid = playerInfoData.EventData.AndroidLastLoginDate;
        LastLoginKindle = playerInfoData.EventData.KindleLastLoginDate;
        LastLoginIOSHD = playerInfoData.EventData.IOSHDLastLoginDate;
        LastLoginIOS = playerInfoData.EventData.IOSLastLoginDate;
        LastLoginFacebook = playerInfoData.EventData.FacebookLastLoginDate;
        // The login method is stored by its enum member name, via ToString.
        AccountType = playerInfoData.LoginMethod.ToString();
        FirstDepositAmount = playerInfoData.EventData.FirstDepositAmount;
        FirstDepositDate = playerInfoData.EventData.FirstDepositDate;
        // Stores the unfinished share of the level as a string. LevelProgress 0.25 gives (1 -
        // 0.25) * 100 = 75, written as "75".
        XPPercentageToNextLevel = ((1 - playerInfoData.LevelProgress.Value) * 100).ToString();
        FriendsPermission = playerInfoData.EventData.FriendsPermission;
        FrequentPricePoint = playerInfoData.EventData.FrequentPricePoint;		
        OpenSlots = client.SlotsService.CurrentAmountOfOpenSlots.ToString();
        OSVersion = UnityEngine.SystemInfo.operatingSystem;

        // Tournament fields are filled only when feature data exists. Otherwise TournamentId and
        // TournamentType stay 0, TournamentStatus and TournamentSeconds stay null, and
        // ActiveInTournament stays 0.
        RENNOTIA.Client.QHS.QHSTournamentInfoFeatureData tournamentFeatureData = client.SlotsService.Tournaments.TournamentInfoFeatureData;
        if (tournamentFeatureData != null) {
            TournamentType = tournamentFeatureData.Type;
            TournamentId = tournamentFeatureData.Id;
            
            // InProgress gives "Active" with the seconds remaining and ActiveInTournament 1 or 0.
            // CalculatingResults gives "AwaitingResults" and leaves TournamentSeconds null.
            // Pending gives "WaitingToStart" with the seconds until the next start. Any other
            // state leaves TournamentStatus null.
            if (client.SlotsService.Tournaments.CurrentState == RENNOTIA.Client.QHS.QHSTournamentsLogic.TournmamentStatus.InProgress) {
                TournamentStatus = "Active";
                TournamentSeconds = tournamentFeatureData.SecondsRemaining;
                if (client.SlotsService.Tournaments.IsUserInTournament) {
                    ActiveInTournament = 1;
                } else {
                    ActiveInTournament = 0;
                }
            } else if (client.SlotsService.Tournaments.CurrentState == RENNOTIA.Client.QHS.QHSTournamentsLogic.TournmamentStatus.CalculatingResults)
                TournamentStatus = "AwaitingResults";
            else if (client.SlotsService.Tournaments.CurrentState == RENNOTIA.Client.QHS.QHSTournamentsLogic.TournmamentStatus.Pending) {
                TournamentSeconds = tournamentFeatureData.NextStarts;
                TournamentStatus = "WaitingToStart";
            }
        }
        
        // promo slot
        if (client.SlotsService.PromoSlotFeatureData != null && client.SlotsService.IsSlotSupported(client.SlotsService.PromoSlotFeatureData.UnlockGameID)) {
            // Time left is EndTime minus the local DateTime.Now, in seconds. An EndTime 90 seconds
            // ahead gives 90, and one 30 seconds past gives -30.
            double timeLeftInSeconds = (client.SlotsService.PromoSlotFeatureData.EndTime - DateTime.Now).TotalSeconds;
            // A positive time with the slot closed is "Locked", a positive time with it open is
            // "Unlocked", and any negative time is "NotActive". At exactly 0 no branch matches, so
            // OpenPreviewSlot stays null.
            if (!client.SlotsService.PromoSlotFeatureData.isOpen && timeLeftInSeconds > 0) {
                OpenPreviewSlot = "Locked";                
            }
            else if (client.SlotsService.PromoSlotFeatureData.isOpen && timeLeftInSeconds > 0) {
                OpenPreviewSlot = "Unlocked";
            } 
            else if (timeLeftInSeconds < 0) {
                OpenPreviewSlot = "NotActive";
            }
                // The raw seconds are sent whatever the status, including negative values.
                OpenPreviewTimeLeft = timeLeftInSeconds;
            RENNOTIA.Client.QHS.IQHSSlotGameServiceSlotModel slotModel;
            // Uses the slot model's name when the unlock id is in the Slots map. Otherwise it
            // builds a label from the id, so a missing id 42 gives "none (42)".
            if (client.SlotsService.Slots.TryGetValue(client.SlotsService.PromoSlotFeatureData.UnlockGameID, out slotModel)) {
                PreviewSlot = slotModel.Name;                
            }
            else {
                PreviewSlot = "none (" + client.SlotsService.PromoSlotFeatureData.UnlockGameID + ")";
            }

			// MeterId comes from the app config's promo slot entry, not from the feature data
			// checked above.
			MeterId = client.AppData.ConfigData.PromoSlot.promoID;
		} 
		else {
            // Reached when there is no promo feature data or its unlock game is unsupported.
            // Status is "NotActive", while PreviewSlot stays null and OpenPreviewTimeLeft and
            // MeterId stay 0.
            OpenPreviewSlot = "NotActive";
        }

        // featured slots		
        if (client.SlotsService.FeatureSlotsListFeatureData != null &&
            client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList != null && 
            client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList.Length > 0 &&
            client.SlotsService.IsSlotSupported(client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID)) {

            // Only the first entry of featureSlotsList is looked at. Its name comes from Slots, or
            // from a "none (id)" label when the id is not mapped.
            RENNOTIA.Client.QHS.IQHSSlotGameServiceSlotModel featuredSlotModel;
            if (client.SlotsService.Slots.TryGetValue(client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID, out featuredSlotModel)) {
                Featured_Slot = featuredSlotModel.Name;
            }
            else {
                Featured_Slot = "none (" + client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID + ")";
            }
        }
        else {
            // Shared by all the failing checks: null feature data, a null or empty list, or an
            // unsupported first slot all produce this label.
            Featured_Slot = "Slot Not Supported";
        }
    }

	// bankroll
    [Newtonsoft.Json.JsonProperty("PlayerId")]
    public int UserId { get; set; }

    [Newtonsoft.Json.JsonProperty("Bankroll")]
    public long Bankroll { get; set; }

    /// <summary>
    /// Level.Value is stored as an unsigned 64-bit number.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("Level")]
    public ulong Level { get; set; }

    [Newtonsoft.Json.JsonProperty("LifetimeSessions")]
    public ulong LifetimeSessions { get; set; }

    [Newtonsoft.Json.JsonProperty("WeeklySessions")]
    public ulong WeeklySessions { get; set; }

    [Newtonsoft.Json.JsonProperty("DailySessions")]
    public ulong DailySessions { get; set; }

    [Newtonsoft.Json.JsonProperty("SessionId")]
    public ulong SessionId { get; set; }

    [Newtonsoft.Json.JsonProperty("RegistrationDate")]
    public string RegistrationDate { get; set; }

    [Newtonsoft.Json.JsonProperty("ConsecutiveDaysPlayed")]
    public ulong ConsecutiveDaysPlayed { get; set; }

    [Newtonsoft.Json.JsonProperty("DaysPlayedWeekly")]
    public ulong DaysPlayedWeekly { get; set; }

    [Newtonsoft.Json.JsonProperty("DaysPlayedMonthly")]
    public ulong DaysPlayedMonthly { get; set; }

    /// <summary>
    /// The property name and JSON key differ: TotalLifetimeSpins is written as "TotalSpins", and
    /// TotalBets below as "TotalBet".
    /// </summary>
    [Newtonsoft.Json.JsonProperty("TotalSpins")]
    public long TotalLifetimeSpins { get; set; }

    [Newtonsoft.Json.JsonProperty("TotalBet")]
    public ulong TotalBets { get; set; }
	
    [Newtonsoft.Json.JsonProperty("TotalPurchaseAmount")]
    public decimal TotalPurchaseAmount { get; set; }

    [Newtonsoft.Json.JsonProperty("WeeklyPurchaseAmount")]
    public decimal WeeklyPurchaseAmount { get; set; }

    [Newtonsoft.Json.JsonProperty("MonthlyPurchaseAmount")]
    public decimal MonthlyPurchaseAmount { get; set; }

    [Newtonsoft.Json.JsonProperty("TotalPurchaseCount")]
    public decimal TotalPurchaseCount { get; set; }

    [Newtonsoft.Json.JsonProperty("WeeklyPurchaseCount")]
    public decimal WeeklyPurchaseCount { get; set; }

    [Newtonsoft.Json.JsonProperty("MonthlyPurchaseCount")]
    public decimal MonthlyPurchaseCount { get; set; }

    [Newtonsoft.Json.JsonProperty("LastPurchaseDate")]
    public string LastPurchaseDate { get; set; }

    /// <summary>
    /// The constructor leaves Value null, so it serializes as null unless it is assigned after
    /// construction.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("Value")]
    public string Value { get; set; }

	// device info
    [Newtonsoft.Json.JsonProperty("Version")]
    public string Version { get; set; }

    [Newtonsoft.Json.JsonProperty("AdvertiserID")]
    public string AdvertiserID { get; set; }

	// account info
    [Newtonsoft.Json.JsonProperty("GuestId")]
    public int GuestId { get; set; }

    [Newtonsoft.Json.JsonProperty("LastLoginAndroidHD")]
    public string LastLoginAndroidHD { get; set; }

    [Newtonsoft.Json.JsonProperty("LastLoginAndroid")]
    public string LastLoginAndroid { get; set; }

    [Newtonsoft.Json.JsonProperty("LastLoginKindle")]
    public string LastLoginKindle { get; set; }

    [Newtonsoft.Json.JsonProperty("LastLoginIOSHD")]
    public string LastLoginIOSHD { get; set; }

    [Newtonsoft.Json.JsonProperty("LastLoginIOS")]
    public string LastLoginIOS { get; set; }

    [Newtonsoft.Json.JsonProperty("LastLoginFacebook")]
    public string LastLoginFacebook { get; set; }

    [Newtonsoft.Json.JsonProperty("AccountType")]
    public string AccountType { get; set; }

    [Newtonsoft.Json.JsonProperty("FirstDepositAmount")]
    public long FirstDepositAmount { get; set; }

    [Newtonsoft.Json.JsonProperty("FirstDepositDate")]
    public string FirstDepositDate { get; set; }

    [Newtonsoft.Json.JsonProperty("OpenSlots")]
    public string OpenSlots { get; set; }

    [Newtonsoft.Json.JsonProperty("FrequentPricePoint")]
    public string FrequentPricePoint { get; set; }

    [Newtonsoft.Json.JsonProperty("XPPercentageToNextLevel")]
    public string XPPercentageToNextLevel { get; set; }

    [Newtonsoft.Json.JsonProperty("OSVersion")]
    public string OSVersion { get; set; }

    [Newtonsoft.Json.JsonProperty("FriendsPermission")]
    public string FriendsPermission { get; set; }

    [Newtonsoft.Json.JsonProperty("TournamentId")]
    public int TournamentId { get; set; }

    [Newtonsoft.Json.JsonProperty("TournamentStatus")]
    public string TournamentStatus { get; set; }

    /// <summary>
    /// Nullable, so states that have no seconds figure serialize as JSON null rather than 0.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("TournamentSeconds")]
    public long? TournamentSeconds { get; set; }

    /// <summary>
    /// 1 only when a tournament is in progress and the user is taking part in it; 0 in every other
    /// case.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("ActiveInTournament")]
    public int ActiveInTournament { get; set; }
	
    [Newtonsoft.Json.JsonProperty("TournamentType")]
    public int TournamentType { get; set; }

    [Newtonsoft.Json.JsonProperty("OpenPreviewSlot")]
    public string OpenPreviewSlot { get; set; }

    /// <summary>
    /// Signed seconds until the promo slot's end time, negative once that time has passed; 0 when
    /// there is no supported promo slot.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("OpenPreviewTimeLeft")]
    public double OpenPreviewTimeLeft { get; set; }

    [Newtonsoft.Json.JsonProperty("PreviewSlot")]
    public string PreviewSlot { get; set; }

    [Newtonsoft.Json.JsonProperty("MeterId")]
    public int MeterId { get; set; }

    [Newtonsoft.Json.JsonProperty("Featured_Slot")]
    public string Featured_Slot { get; set; }
   
    [Newtonsoft.Json.JsonProperty("SoundStatus")]
    public bool SoundStatus { get; set; }

    [Newtonsoft.Json.JsonProperty("PushNotificationStatus")]
    public bool PushNotificationStatus { get; set; }

    /// <summary>
    /// The chest, reward boost and MOTD properties from here to the end are not set by the
    /// constructor, so they keep their type defaults (null or 0) unless assigned afterwards.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("ChestStatus")]
    public string ChestStatus { get; set; }

    [Newtonsoft.Json.JsonProperty("ChestClock")]
    public double ChestClock { get; set; }

    /// <summary>
    /// Written under the key "Chest_progressBar", which differs from the property name.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("Chest_progressBar")]
    public float ChestProgressBar { get; set; }

    [Newtonsoft.Json.JsonProperty("ChestMissionType")]
    public string ChestMissionType { get; set; }

    [Newtonsoft.Json.JsonProperty("ChestMissionValue")]
    public float ChestMissionValue { get; set; }

    [Newtonsoft.Json.JsonProperty("ChestMissionDuration")]
    public long ChestMissionDuration { get; set; }

    [Newtonsoft.Json.JsonProperty("Reward_win_boost")]
    public double Reward_win_boost { get; set; }
  
    [Newtonsoft.Json.JsonProperty("Reward_WOF_boost")]
    public double Reward_WOF_boost { get; set; }

    [Newtonsoft.Json.JsonProperty("Reward_XP_boost")]
    public double Reward_XP_boost { get; set; }

    [Newtonsoft.Json.JsonProperty("MOTDMissionType")]
    public string MOTDMissionType { get; set; }

    [Newtonsoft.Json.JsonProperty("MOTDMissionValue")]
    public float MOTDMissionValue { get; set; }

    [Newtonsoft.Json.JsonProperty("MOTDMissionDuration")]
    public long MOTDMissionDuration { get; set; }
}
