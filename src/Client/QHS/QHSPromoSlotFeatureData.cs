/*
 * Deserialized promo-slot state: unlock XP progress and target, the game id to unlock, a
 * countdown, a time-till-unlock value, and extra data with a duration in minutes. Derived values
 * are computed in setters while the JSON is read: the countdown fixes EndTime, and the minutes fix
 * Hours. Only JsonProperty members are read because of OptIn.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    [JsonObject("promo_slot", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSPromoSlotFeatureData : SGRecordKeyObject
    {
        private double m_secondsRemaining = 0;

        public class QHSPromoSlotFeatureExtraData
        {
            private long m_Minutes = 0;
            
            [JsonProperty("minutes")]
            public long Minutes
            {
                get
                {
                    return m_Minutes;
                }
                set
                {
                    this.m_Minutes = value;
                    // Integer division truncates, so 150 minutes gives 2 hours and 59 gives 0.
                    this.Hours = value / 60;
                }
            }
            
            public long Hours { get; private set; }
        }

        public QHSPromoSlotFeatureData()
        {
            
        }
        
        [JsonProperty("unlock_xp")]
        public float UnLockXP { get; private set; }
        
        [JsonProperty("unlock_xp_target")]
        public float UnLockXPTarget { get; private set; }

        [JsonProperty("unlock_game_id")]
        public int UnlockGameID { get; private set;}

        /// <summary>
        /// The property is private, but JsonProperty still lets Json.NET set it. Each set stamps
        /// EndTime as local now plus the seconds; without the key, EndTime stays at the default
        /// DateTime.
        /// </summary>
        [JsonProperty("seconds_remaining")]
        private double SecondsRemaining
        {
            get
            {   
                return m_secondsRemaining;
            }
            set
            {
                m_secondsRemaining = value;
                EndTime = System.DateTime.Now.AddSeconds(value);
            }
        }

        public bool isOpen
        {
            get
            {
                // The slot counts as open only when UnLockXP is negative: -1 gives true, while 0
                // or any positive value gives false.
                if (UnLockXP >= 0)
                    return false;
                else
                    return true;
            }
        }

        [JsonProperty("TimeTillUnlock")]
        public long TimeTillUnlock
        {
            get;
            private set;
        }

		public System.DateTime EndTime {get; private set;}
        
        [JsonProperty("extra_data")]
        public QHSPromoSlotFeatureExtraData ExtraData
        {
            get;
            private set;
        }
    }
}
