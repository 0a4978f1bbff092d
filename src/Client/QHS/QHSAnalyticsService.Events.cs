/*
 * Defines analytics event payloads for spins, free spins, the store, the lobby, invites, the
 * social zone and support tickets. Each class copies values from game or store data in its
 * constructor into properties that Newtonsoft writes under the key in its JsonProperty attribute.
 * Classes marked OptIn serialize only attributed members. The others also serialize any public
 * member without an attribute. Some payloads build on another by inheritance: a completed-spin
 * payload extends the started-spin payload, and a store item payload extends the store impression
 * payload. Values copied in a constructor are not refreshed if the source data changes later.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    #region Client booting
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSFirstSpinStartedUpSightData : QHSUpSightEventJsonData
    {
        public QHSFirstSpinStartedUpSightData(QHSAnalyticsSpinStartedData data)
        {
            // The property is named bet_amount but is written under the key BetAmount, so renaming
            // it does not change the JSON.
            bet_amount = data.BetAmount;
            DefaultBetAmount = data.DefaultBetAmount;
        }

        [JsonProperty("BetAmount")]
        public long bet_amount { get; set; }

        [JsonProperty("DefaultBetAmount")]
        public long DefaultBetAmount { get; protected set; }

    }

    [JsonObject(MemberSerialization.OptIn)]
    public class QHSFirstSpinCompletedUpSightEventData : QHSFirstSpinStartedUpSightData
    {
        /// <summary>
        /// The completed-spin data goes to a base constructor that takes
        /// QHSAnalyticsSpinStartedData, so BetAmount and DefaultBetAmount come from the same
        /// object.
        /// </summary>
        public QHSFirstSpinCompletedUpSightEventData(QHSAnalyticsSpinCompletedData data) : base(data)
        {
            WinAmount = data.WinAmount;
        }

        [JsonProperty("WinAmount")]
        public long WinAmount { get; set; }
    }

    #endregion


    #region Slots

    [JsonObject(MemberSerialization.OptIn)]
    public class QHSFreeSpinsRoundStartedUpSightData : QHSUpSightEventJsonData
    {
        /// <summary>
        /// Free-spin payloads take plain values rather than a data object, so the caller chooses
        /// what goes into BetAmount and DefaultBetAmount.
        /// </summary>
        public QHSFreeSpinsRoundStartedUpSightData(long betAmount, long defaultBetAmount)
        {
            BetAmount = betAmount;
            DefaultBetAmount = defaultBetAmount;
        }

        [JsonProperty("BetAmount")]
        public long BetAmount { get; protected set; }

        [JsonProperty("DefaultBetAmount")]
        public long DefaultBetAmount { get; protected set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class QHSFreeSpinsRoundCompletedUpSightData : QHSUpSightEventJsonData
    {
        /// <summary>
        /// SpinTime is a long here but a double in the regular completed-spin payload, even though
        /// both use the same key.
        /// </summary>
        public QHSFreeSpinsRoundCompletedUpSightData(long winAmount, long spinTime, int numberOfBonusSpins, long defaultBetAmount)
        {
            WinAmount = winAmount;
            SpinTime = spinTime;
            NumberOfBonusSpins = numberOfBonusSpins;
            DefaultBetAmount = defaultBetAmount;
        }

        [JsonProperty("WinAmount")]
        public long WinAmount { get; protected set; }

        [JsonProperty("SpinTime")]
        public long SpinTime { get; protected set; }

        [JsonProperty("NumberOfBonusSpins")]
        public int NumberOfBonusSpins { get; protected set; }

        [JsonProperty("DefaultBetAmount")]
        public long DefaultBetAmount { get; protected set; }
    }

    #endregion

    #region Store
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSUpSightImperssionEventJsonData : QHSUpSightEventJsonData
    {
        public QHSUpSightImperssionEventJsonData(QHSStoreData storeData)
        {
            // Theme and Items must be non-null, or the constructor throws a
            // NullReferenceException. NumberOfItems is a count taken at construction, for example
            // 6 for a six-item store.
            AssetName = storeData.Theme.AssetName;
            StoreOrigin = storeData.StoreOrigin;
            ImpressionId = storeData.ImpressionId;
            NumberOfItems = storeData.Items.Length;
            Initiative = storeData.Initiative;                
        }
        
        /// <summary>
        /// ImpressionId comes from the store data, so every item event built from the same store
        /// shares the impression's id.
        /// </summary>
        [JsonProperty("ImpressionId")]
        public System.Guid ImpressionId { get; set; }
        
        [JsonProperty("Theme")]
        public string AssetName { get; set; }

        [JsonProperty("NumberOfItems")]
        public int NumberOfItems { get; set; }

        [JsonProperty("Origin")]
        public string StoreOrigin { get; set; }

        [JsonProperty("Initiative")]
        public string Initiative { get; set; }

    }

    [JsonObject(MemberSerialization.OptIn)]
    public class QHSUpSightStoreItemEventJsonData : QHSUpSightImperssionEventJsonData
    {
        /// <summary>
        /// Item events first copy all the impression fields through the base constructor, then add
        /// the item's credits and type.
        /// </summary>
        public QHSUpSightStoreItemEventJsonData(QHSStoreData storeData, QHSStoreItemData itemData) : base(storeData)
        {
            Credits = itemData.Credits;
            ItemType = itemData.Type;
        }

        [JsonProperty("ItemAmount")]
        public long Credits { get; set; }

        [JsonProperty("ItemType")]
        public long ItemType { get; set; }
    }

    #endregion //Store


    #region QHSSpin

    [JsonObject(MemberSerialization.OptIn)]
    public class QHSSpinStartedUpSightEventData : QHSUpSightEventJsonData {

        public QHSSpinStartedUpSightEventData(QHSAnalyticsSpinStartedData spinData)
        {
            SlotId = spinData.SlotId;
            BetAmount = spinData.BetAmount;
            LastBetAmount = spinData.LastBetAmount;
            // Sends the text form of SpinBetType rather than a number, so the JSON value follows
            // whatever ToString returns.
            BetType = spinData.SpinBetType.ToString();
            DefaultBetAmount = spinData.DefaultBetAmount;
            IsAutoSpin = spinData.IsAutoSpin;
        }


        [JsonProperty("BetAmount")]
        public long BetAmount { get; protected set; }

        [JsonProperty("LastBetAmount")]
        public long LastBetAmount { get; protected set; }

        [JsonProperty("DefaultBetAmount")]
        public long DefaultBetAmount { get; protected set; }


        [JsonProperty("BetType")]
        public string BetType { get; protected set; }

        [JsonProperty("IsAutoSpin")]
        public bool IsAutoSpin { get; protected set; }

        [JsonProperty("SlotId")]
        public int SlotId { get; protected set; }
    }
    
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSSpinCompletedUpSightEventData : QHSSpinStartedUpSightEventData
    {

        public QHSSpinCompletedUpSightEventData(QHSAnalyticsSpinCompletedData data) : base(data)
        {
            WinAmount = data.WinAmount;
            SpinDuration = data.SpinDuration;
            // Assigns the DefaultBetAmount declared in this class, which hides the base class
            // member of the same name. Both receive the same input value.
            DefaultBetAmount = data.DefaultBetAmount;
            IsJackpot = data.IsJackpot;
            IsEligible = data.IsBetQualify;
            JackpotPot = data.JackpotPot;
            // The win meter fields are set only when promo slot feature data exists. Otherwise
            // they keep their default of 0.
            if (data.promoSlotFeatureData != null) {
                // Dividing by 100f forces float division, so an UnLockXP of 250 gives 2.5.
                WinMeter = data.promoSlotFeatureData.UnLockXP / 100f;
                // UnLockXP is divided by UnLockXPTarget before the result is multiplied by 100f,
                // so the kind of division depends on the types of those two members.
                WinMeterPCG = data.promoSlotFeatureData.UnLockXP / data.promoSlotFeatureData.UnLockXPTarget * 100f;
            }
        }


        [JsonProperty("WinAmount")]
        public long WinAmount { get; set; }
        
        [JsonProperty("SpinTime")]
        public double SpinDuration { get; set; }

        [JsonProperty("DefaultBetAmount")]
        public long DefaultBetAmount { get; protected set; }

        /// <summary>
        /// These are public fields rather than properties. Newtonsoft still writes them because
        /// they carry JsonProperty.
        /// </summary>
        [JsonProperty("IsJackpot")]
        public bool IsJackpot;

        /// <summary>
        /// IsEligible is filled from IsBetQualify and written under the key Pbet.
        /// </summary>
        [JsonProperty("Pbet")]
        public bool IsEligible;

        [JsonProperty("JackpotPot")]
        public long JackpotPot;

        [JsonProperty("WinMeter")]
        public float WinMeter;

        [JsonProperty("WinMeterPCG")]
        public float WinMeterPCG;
    }

    #endregion


    #region Lobby
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSLobbyImpressionUpSightEventJsonData : QHSUpSightEventJsonData
    {
        public QHSLobbyImpressionUpSightEventJsonData(QHSAnalyticsLobbyImperssionEvent lobbyLoadedEvent)
        {
            LoadDuration = lobbyLoadedEvent.LoadDuration;
            SlotsCount = lobbyLoadedEvent.SlotsCount;
            TotalServerSlotsCount = lobbyLoadedEvent.TotalServerSlotsCount;
        }

        [JsonProperty("LoadingDurationInSec")]
        public long LoadDuration { get; set; }

        [JsonProperty("SlotsCount")]
        public int SlotsCount { get; set; }

        [JsonProperty("TotalServerSlotsCount")]
        public int TotalServerSlotsCount { get; set; }

        /// <summary>
        /// Newtonsoft calls ShouldSerialize plus the property name before writing LoadDuration. A
        /// duration of 0 or less, for example 0, leaves the LoadingDurationInSec key out of the
        /// JSON, while 3 writes it.
        /// </summary>
        public bool ShouldSerializeLoadDuration()
        {
            return LoadDuration > 0;
        }
    }
    #endregion

    //Invite friends
    public class QHSInviteFriendsImperssionJsonData : QHSUpSightEventJsonData {
        /// <summary>
        /// Makes a new Guid for every instance, because no id is passed in.
        /// </summary>
        public QHSInviteFriendsImperssionJsonData()
        {
            ImpressionId = System.Guid.NewGuid();
        }


        [JsonProperty("ImpressionId")]
        public System.Guid ImpressionId { get; set; }
    }

    public class QHSInviteFriendsLeaveJsonData : QHSUpSightEventJsonData {
        public QHSInviteFriendsLeaveJsonData(int inviteSent, bool isAll) {
            // Generates its own ImpressionId rather than receiving one, unlike the social zone
            // leave event, which takes the id as a parameter.
            this.ImpressionId = System.Guid.NewGuid();
            this.InviteSent = inviteSent;
            this.IsAll = isAll;
        }

        [JsonProperty("ImpressionId")]
        public System.Guid ImpressionId { get; set; }
        [JsonProperty("InviteSent")]
        public int InviteSent { get; set; }
        [JsonProperty("IsAll ")]
        public bool IsAll { get; set; }
    }

    //SocialZone
    public class QHSSocialZoneBaseJsonData : QHSUpSightEventJsonData {
        /// <summary>
        /// Holds the three waiting counters shared with the impression payload. Without OptIn,
        /// public members added later without an attribute would also be serialized.
        /// </summary>
        public QHSSocialZoneBaseJsonData(int GiftsWaiting, int HelpWaiting, int InviteCollectWaiting) {
            this.GiftsWaiting = GiftsWaiting;
            this.HelpWaiting = HelpWaiting;
            this.InviteCollectWaiting = InviteCollectWaiting;
        }

        [JsonProperty("GiftsWaiting")]
        public int GiftsWaiting { get; set; }
        [JsonProperty("HelpWaiting")]
        public int HelpWaiting { get; set; }
        [JsonProperty("InviteCollectWaiting")]
        public int InviteCollectWaiting { get; set; }

    }

    public class QHSSocialZoneImperssionJsonData : QHSSocialZoneBaseJsonData {
        /// <summary>
        /// The caller supplies the impression id. The leave payload also takes an id, so a caller
        /// can pass the same value to both events.
        /// </summary>
        public QHSSocialZoneImperssionJsonData(int giftAmount, int HelpWaitingAmount, int inviteCollectedAmount, System.Guid i_impressionId)
            : base(giftAmount, HelpWaitingAmount, inviteCollectedAmount) {
            ImpressionId = i_impressionId;
        }
        [JsonProperty("ImpressionId")]
        public System.Guid ImpressionId { get; set; }
    }

    public class QHSSocialZoneLeaveJsonData : QHSUpSightEventJsonData {
        /// <summary>
        /// Does not derive from the social zone base, so it has no waiting counts. It reports what
        /// is left and which actions happened, plus the impression id.
        /// </summary>
        public QHSSocialZoneLeaveJsonData(int giftAmountLeft, int HelpAmountLeft, bool isGiftsSent, bool isGiftsCollected, bool isInviteSent, bool isHelpRequested, bool isInviteCollected, System.Guid i_impressionId) {
            this.ImpressionId = i_impressionId;
            this.GiftsLeft = giftAmountLeft;
            this.HelpLeft = HelpAmountLeft;
            this.GiftsSent = isGiftsSent;
            this.GiftsCollected = isGiftsCollected;
            this.InviteSent = isInviteSent;
            this.HelpRequested = isHelpRequested;
            this.InviteCollected = isInviteCollected;
        }
        [JsonProperty("ImpressionId")]
        public System.Guid ImpressionId { get; set; }


        [JsonProperty("GiftsLeft")]
        public int GiftsLeft { get; set; }
        [JsonProperty("HelpLeft")]
        public int HelpLeft { get; set; }

        [JsonProperty("InviteSent")]
        public bool InviteSent { get; set; }

        [JsonProperty("GiftsCollected")]
        public bool GiftsCollected { get; set; }

        [JsonProperty("HelpRequested")]
        public bool HelpRequested { get; set; }

        [JsonProperty("GiftsSent")]
        public bool GiftsSent { get; set; }

        [JsonProperty("InviteCollected")]
        public bool InviteCollected { get; set; }
    }


    [JsonObject(MemberSerialization.OptIn)]
    public class QHSZenDeskOpenTicketUpSightData : QHSUpSightEventJsonData
    {
        public QHSZenDeskOpenTicketUpSightData(int ticketId)
        {
            TicketId = ticketId;
        }

        /// <summary>
        /// The value is written under the key TicketID, with a capital D, which differs from the
        /// property name.
        /// </summary>
        [JsonProperty("TicketID")]
        public int TicketId { get; set; }
    }
}
