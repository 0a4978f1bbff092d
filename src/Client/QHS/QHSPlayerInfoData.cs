/*
 * Full player record built on QHSBasePlayerInfoData. It adds spins, last game, purchase count, an
 * analytics block, login and registration info, and the profile object Me. LevelProgress is
 * derived from Xp and NextLevelXp. Listeners attached in both constructors recompute it whenever
 * either value changes, so it stays in step without callers setting it. The copy constructor
 * rebuilds LevelProgress and re-attaches the listeners on the new instance, then copies the
 * remaining members and clones EventData.
 */
using static RENNOTIA.Client.QHS.Analytics;
using Newtonsoft.Json;

using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSPlayerInfoData : QHSBasePlayerInfoData, ISGPlayer, IQHSBasePlayerInfoData, IQHSPlayerInfoData
    {
        [JsonProperty("GuestId")]
        public int GuestId { get; set; }
        [JsonProperty("total_lifetime_spins")]
        private long mTotalLifetimeSpins;
        [JsonProperty("last_game_id")]
        private int mLastGameId;
        [JsonProperty("total_purchase_count")]
        private uint mTotalPurchaseCount;
        [JsonProperty("event_data")]
        private QHSPlayerAnalyticsEventData mEventData;


        public QHSPlayerInfoData() : base()
        {
            // The change events are created before the listeners are added below, because
            // AddListener on a null event would throw.
            this.Level          = new SGUIntPropertyChangedEvent();
            this.Xp             = new SGLongPropertyChangedEvent();
            this.NextLevelXp    = new SGLongPropertyChangedEvent();
            this.LevelProgress  = new SGFloatPropertyChangedEvent();

            // Binds progress to Xp and NextLevelXp; later assignments to either value go through
            // OnXpUpdated or OnNextLevelXpUpdated.
            this.Xp.OnChanged.AddListener(this.OnXpUpdated);
            this.NextLevelXp.OnChanged.AddListener(this.OnNextLevelXpUpdated);
            this.LoginMethod = LoginMethod.None;
            this.RegistrationSource = RegistrationSource.None;
        }

        public QHSPlayerInfoData(QHSPlayerInfoData data)
            : base((QHSBasePlayerInfoData)data)
        {
            // A new LevelProgress event keeps the copy's progress listeners separate from the
            // source's.
            this.LevelProgress = new SGFloatPropertyChangedEvent();
            // The source's progress value is copied as is, not recomputed from Xp.
            this.LevelProgress.Value = data.LevelProgress.Value;

            // Listeners are attached to this instance's Xp and NextLevelXp, so the copy's progress
            // follows its own values.
            this.Xp.OnChanged.AddListener(this.OnXpUpdated);
            this.NextLevelXp.OnChanged.AddListener(this.OnNextLevelXpUpdated);
            
            this.LoginMethod    = data.LoginMethod;
            this.RegistrationSource = data.RegistrationSource;
            this.IsNew = data.IsNew;

            // A missing EventData stays null. Otherwise the clone lets edits on the copy's
            // analytics leave the source unchanged.
            if (data.EventData != null)
                this.EventData  = data.EventData.ShallowClone();

            this.LastGameId     = data.LastGameId;
            this.TotalLifetimeSpins = data.TotalLifetimeSpins;
            this.TotalPurchaseCount = data.TotalPurchaseCount;
            this.Me             = data.Me;
        }

        public long TotalLifetimeSpins { get { return this.mTotalLifetimeSpins; } set { this.mTotalLifetimeSpins = value; } }
        public int LastGameId { get { return this.mLastGameId; } set { this.mLastGameId = value; } }
        public uint TotalPurchaseCount { get { return this.mTotalPurchaseCount; } set { this.mTotalPurchaseCount = value; } }
        public QHSPlayerAnalyticsEventData EventData { get { return this.mEventData; } set { this.mEventData = value; } }
        public bool IsNew { get; set; }
        public SGFloatPropertyChangedEvent LevelProgress { get; private set; }

        private LoginMethod mLoginMethod;
        public LoginMethod LoginMethod { get { return this.mLoginMethod; } set { this.mLoginMethod = value; } }

        public RegistrationSource RegistrationSource { get; set; }

        private Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.QHSFacebookData.FBProfileJsonData me;
        public Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.QHSFacebookData.FBProfileJsonData Me { get { return this.me; } set { this.me = value; } }

        /// <summary>
        /// Virtual, so a subclass can replace how progress is derived; both handlers write the same
        /// LevelProgress event.
        /// </summary>
        protected virtual void OnXpUpdated(long xp)
        {
            // Uses the new xp with the current threshold: xp 250 with NextLevelXp 1000 gives 0.25.
            // Float division by 0 does not throw; it yields Infinity, or NaN when xp is also 0.
            this.LevelProgress.Value = (float)xp / (float)this.NextLevelXp.Value;
        }

        protected virtual void OnNextLevelXpUpdated(long nextLevelXp)
        {
            // Uses the current Xp with the new threshold: Xp 300 and nextLevelXp 1200 give 0.25.
            this.LevelProgress.Value = (float)this.Xp.Value / (float)nextLevelXp;
        }
    }
}
