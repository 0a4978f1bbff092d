/*
 * Base for store offers read from JSON: id, event, multiplier, store type, theme, items and
 * remaining time. With MemberSerialization.OptIn, only members marked JsonProperty are read or
 * written. ImpressionId, the expiry field, the row-multiplier flag, StoreOrigin and Initiative are
 * runtime state. TimeLeft is the only JSON value not kept as given: its setter turns it into
 * ExpireTime, and its getter derives it again from ExpireTime. Each concrete subclass only adds
 * its own JsonObject id and starts with Type Invalid through the base constructor.
 */
using System;
using Newtonsoft.Json;
using RENNOTIA;
namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// OptIn applies to this type's members. The id string passed here differs for each subclass
    /// below.
    /// </summary>
    [JsonObject("NOT_A REAL_KEY_QHSSTOREDATA", MemberSerialization = MemberSerialization.OptIn)]
    public abstract class QHSStoreData : SGRecordKeyObject
    {
        [JsonProperty("id")]
        private int mId;
        [JsonProperty("event_id")]
        private int mEventId;
        [JsonProperty("multiplier")]
        private int mMultiplier;
        [JsonProperty("type")]
        private StoreTypes mType;
        [JsonProperty("theme")]
        private QHSThemeData mTheme;
        [JsonProperty("items")]
        private QHSStoreItemData[] mItems;
        /// <summary>
        /// Not marked JsonProperty, so under OptIn it is neither read nor written.
        /// </summary>
        private Guid mImpressionId;
        private double m_expireTime = 0;
        /// <summary>
        /// Public, but unmarked, so under OptIn it never reaches JSON; it is set only by code at
        /// runtime.
        /// </summary>
        public bool isAtLeastOneRowMultiplierActive = false;

        public int Id { get { return this.mId; } }
        public int EventId { get { return this.mEventId; } }
        public int Multiplier { get { return this.mMultiplier; } }
        public StoreTypes Type
        {
            get
            {
                return this.mType;
            }
            private set
            {
                this.mType = value;
            }
        }
        public QHSThemeData Theme { get { return this.mTheme; } }
        public QHSStoreItemData[] Items { get { return this.mItems; } set { this.mItems = value; } }
        public Guid ImpressionId { get { return this.mImpressionId; } set { this.mImpressionId = value; } }

        /// <summary>
        /// Deserializing "time_left" goes through the setter and serializing goes through the
        /// getter.
        /// </summary>
        [JsonProperty("time_left")]
        public double TimeLeft
        {
            get
            {
                // If UnixTimeNow(x) is the current time plus x, setting 3600 and reading right
                // away gives about 3600, and later reads give less.
                return this.ExpireTime - SGSingleton<SGUtils>.Instance.UnixTimeNow(0d);
            }
            set
            {
                // Stores the result of UnixTimeNow with the given offset as ExpireTime; the
                // relative value itself is not kept.
                this.ExpireTime = SGSingleton<SGUtils>.Instance.UnixTimeNow(value);
            }
        }

        public double ExpireTime
        {
            get
            {
                return this.m_expireTime;
            }
            set
            {
                this.m_expireTime = value;
            }
        }
        public string StoreOrigin { get; set; }
        public string Initiative { get; set; }

        public QHSStoreData()
        {
            // Invalid stays in place when the JSON carries no "type" key.
            this.Type = StoreTypes.Invalid;
        }
    }

    /// <summary>
    /// These subclasses add no members and differ only in their JsonObject id; each calls the base
    /// constructor, so Type starts as Invalid.
    /// </summary>
    [JsonObject("buy_coins", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSBuyCoinsFeatureData : QHSStoreData
    {
        public QHSBuyCoinsFeatureData() : base() { }
    }

    [JsonObject("out_of_coins", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSOutOfCoinsFeatureData : QHSStoreData
    {
        public QHSOutOfCoinsFeatureData() : base() { }
    }

    [JsonObject("leadr_bar", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSLeadrBarFeatureData : QHSStoreData
    {
        public QHSLeadrBarFeatureData() : base() { }
    }

    [JsonObject("hot_offer", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSHotOfferFeatureData : QHSStoreData
    {
        public QHSHotOfferFeatureData() : base() { }
    }

    [JsonObject("timed_offer", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSTimedOfferFeatureData : QHSStoreData
    {
        public QHSTimedOfferFeatureData() : base() { }
    }
    [JsonObject("special_offer", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSSpecialOfferFeatureData : QHSStoreData
    {
        public QHSSpecialOfferFeatureData() : base() { }
    }

    [JsonObject("splash_sale", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSSplashSaleFeatureData : QHSStoreData
    {
        public QHSSplashSaleFeatureData() : base() { }
    }

    [JsonObject("first_time_buy", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSFirstTimeBuyersFeatureData : QHSStoreData
    {
        public QHSFirstTimeBuyersFeatureData() : base() { }
    }

    [JsonObject("happy_hour", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSHappyHourFeatureData : QHSStoreData
    {
        public QHSHappyHourFeatureData() : base() { }
    }
}
