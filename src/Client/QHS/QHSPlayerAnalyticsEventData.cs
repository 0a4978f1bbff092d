/*
 * Player statistics read from and written to JSON under snake_case keys: session counts, play
 * days, spins, bets, purchase totals and last-login dates per platform. Most values sit in private
 * fields marked with JsonProperty and are exposed through plain get/set wrappers, while the login
 * dates and mFirstDepositDate are public fields. Counters start at 0 and most date strings start
 * at "none", so a key missing from the JSON leaves that default in place. ShallowClone gives an
 * independent copy, which QHSPlayerInfoData uses when it copies a player.
 */
using Newtonsoft.Json;
namespace RENNOTIA.Client.QHS
{
    public class QHSPlayerAnalyticsEventData
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("credits")]
        public long Credits { get; set; }
        [JsonProperty("level")]
        public int Level { get; set; }
        /// <summary>
        /// Session and day counters are unsigned, so they cannot hold negative values; assigning a
        /// negative number needs an explicit cast and wraps to a huge value.
        /// </summary>
        [JsonProperty("lifetime_sessions")]
        private ulong mLifetimeSession = 0;
        [JsonProperty("weekly_sessions")]
        private ulong mWeeklySession = 0;
        [JsonProperty("daily_sessions")]
        private ulong mDailySessions = 0;
        [JsonProperty("session_id")]
        private ulong mSessionId = 0;
        /// <summary>
        /// Unlike the other date fields, this one defaults to null, not "none", so an absent key
        /// reads back as null.
        /// </summary>
        [JsonProperty("registration_date")]
        private string mRegistrationDate = null;
        [JsonProperty("consecutive_days_played")]
        private ulong mConsecutiveDaysPlayed = 0;
        [JsonProperty("days_played_weekly")]
        private ulong mDaysPlayedWeekly = 0;
        [JsonProperty("days_played_monthly")]
        private ulong mDaysPlayedMonthly = 0;
        /// <summary>
        /// Spins and first deposit amount are signed long, while the other counters and amounts are
        /// ulong.
        /// </summary>
        [JsonProperty("total_lifetime_spins")]
        private long mTotalLifetimeSpins = 0;
        [JsonProperty("total_bets")]
        private ulong mTotalBets = 0;
        [JsonProperty("total_purchase_amount")]
        private ulong mTotalPurchaseAmount = 0;
        [JsonProperty("weekly_purchase_amount")]
        private ulong mWeeklyPurchaseAmount = 0;
        [JsonProperty("monthly_purchase_amount")]
        private ulong mMonthlyPurchaseAmount = 0;
        [JsonProperty("total_purchase_count")]
        private ulong mTotalPurchaseCount = 0;
        /// <summary>
        /// The keys here are written with a capital C ("weekly_purchase_Count"), and serialization
        /// writes them exactly that way.
        /// </summary>
        [JsonProperty("weekly_purchase_Count")]
        private ulong mWeeklyPurchaseCount = 0;
        [JsonProperty("monthly_purchase_Count")]
        private ulong mMonthlyPurchaseCount = 0;
        /// <summary>
        /// "none" is the value kept when the JSON does not carry a purchase date.
        /// </summary>
        [JsonProperty("last_purchase_date")]
        private string mLastPurchaseDate = "none";
        [JsonProperty("first_deposit_amount")]
        private long mFirstDepositAmount = 0;
        /// <summary>
        /// This field is public and is also wrapped by FirstDepositDate, so both names read and
        /// write the same value.
        /// </summary>
        [JsonProperty("first_deposit_date")]
        public string mFirstDepositDate = "none";
        [JsonProperty("android_hd_last_login_date")]
        public string AndroidHDLastLoginDate = "none";
        [JsonProperty("android_last_login_date")]
        public string AndroidLastLoginDate = "none";
        [JsonProperty("kindle_last_login_date")]
        public string KindleLastLoginDate = "none";
        [JsonProperty("ios_hd_last_login_date")]
        public string IOSHDLastLoginDate = "none";
        [JsonProperty("ios_last_login_date")]
        public string IOSLastLoginDate = "none";
        [JsonProperty("facebook_last_login_date")]
        public string FacebookLastLoginDate = "none";
        [JsonProperty("frequent_price_point")]
        public string FrequentPricePoint { get; set; }
        [JsonProperty("friends_permission")]
        public string FriendsPermission { get; set; }

        public ulong LifetimeSession { get { return this.mLifetimeSession; } set { this.mLifetimeSession = value; } }
        public ulong WeeklySession { get { return this.mWeeklySession; } set { this.mWeeklySession = value; } }
        public ulong DailySessions { get { return this.mDailySessions; } set { this.mDailySessions = value; } }
        public ulong SessionId { get { return this.mSessionId; } set { this.mSessionId = value; } }
        public string RegistrationDate { get { return this.mRegistrationDate; } set { this.mRegistrationDate = value; } }
        public ulong ConsecutiveDaysPlayed { get { return this.mConsecutiveDaysPlayed; } set { this.mConsecutiveDaysPlayed = value; } }
        public ulong DaysPlayedWeekly { get { return this.mDaysPlayedWeekly; } set { this.mDaysPlayedWeekly = value; } }
        public ulong DaysPlayedMonthly { get { return this.mDaysPlayedMonthly; } set { this.mDaysPlayedMonthly = value; } }
        public long TotalLifetimeSpins { get { return this.mTotalLifetimeSpins; } set { this.mTotalLifetimeSpins = value; } }
        public ulong TotalBets { get { return this.mTotalBets; } set { this.mTotalBets = value; } }
        public ulong TotalPurchaseAmount { get { return this.mTotalPurchaseAmount; } set { this.mTotalPurchaseAmount = value; } }
        public ulong WeeklyPurchaseAmount { get { return this.mWeeklyPurchaseAmount; } set { this.mWeeklyPurchaseAmount = value; } }
        public ulong MonthlyPurchaseAmount { get { return this.mMonthlyPurchaseAmount; } set { this.mMonthlyPurchaseAmount = value; } }
        public ulong TotalPurchaseCount { get { return this.mTotalPurchaseCount; } set { this.mTotalPurchaseCount = value; } }
        public ulong WeeklyPurchaseCount { get { return this.mWeeklyPurchaseCount; } set { this.mWeeklyPurchaseCount = value; } }
        public ulong MonthlyPurchaseCount { get { return this.mMonthlyPurchaseCount; } set { this.mMonthlyPurchaseCount = value; } }
        public string LastPurchaseDate { get { return this.mLastPurchaseDate; } set { this.mLastPurchaseDate = value; } }
        public long FirstDepositAmount { get { return this.mFirstDepositAmount; } set { this.mFirstDepositAmount = value;  } }
        public string FirstDepositDate { get { return this.mFirstDepositDate; } set { this.mFirstDepositDate = value; } }

        /// <summary>
        /// MemberwiseClone copies every field, and each one is a number or an immutable string. The
        /// clone therefore shares nothing that can change, and setting a property on it leaves the
        /// source untouched.
        /// </summary>
        public QHSPlayerAnalyticsEventData ShallowClone()
        {
            return (QHSPlayerAnalyticsEventData)MemberwiseClone();
        }
    }
}
