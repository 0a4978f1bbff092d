/*
 * Mission state read from JSON, including three server countdowns: seconds_left,
 * claim_seconds_left and cool_down. Each countdown setter keeps the raw value and also passes it
 * to an Updated property, which stores SGUtils.UnixTimeNow(value). The Updated getter subtracts
 * UnixTimeNow() from that stored value, so reads give the time remaining measured from when the
 * value was set. The buttons, theme and info-button flag get client defaults in the constructor.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSMissionData
	{
        /// <summary>
        /// Member names match the "mission_status" strings, so renaming one breaks parsing of that
        /// status.
        /// </summary>
        public enum MissionStatus
        {
            new_mission,
            in_progress,
            completed,
            claimed,
            expired,
            hidden
        }
        
        private double mSecondsLeft = 0;
        private double mUpdatedSecondsLeft = 0;
        private double mClaimSecondsLeft = 0;
        private double mUpdatedClaimSecondsLeft = 0;
        private double mCoolDown = 0;
        private double mUpdatedCoolDown = 0;

		public QHSMissionData ()
		{
            ShowInfoButton = true;
            Buttons = new List<QHSButtonData<QHSMissionData>>(1);
            Theme = new QHSMissionsAndRewardsDataTheme();
		}

		[JsonProperty("title")]
		public string Title { get; private set; }

        [JsonProperty("cool_down_title")]
        public string CoolDownTitle { get; private set; }

		[JsonProperty("message")]
		public string Message { get; private set; }

		[JsonProperty("cool_down_message")]
		public string CoolDownMessage { get; private set; }

		[JsonProperty("end_date")]
		public string EndDate { get; private set; }

		[JsonProperty("mission_type")]
		public string MissionType { get; private set; }

		[JsonProperty("mission_status")]
		public MissionStatus Status { get; set; }

		[JsonProperty("reward_level")]
		public int RewardLevel { get; private set; }

		[JsonProperty("target_value")]
		public float TargetValue { get; private set; }

		[JsonProperty("current_value")]
		public float CurrentValue { get; private set; }

		[JsonProperty("duration")]
		public long Duration { get; private set; }

		[JsonProperty("qualifying_line_bet")]
		public float QualifyingLineBet { get; private set; }

		[JsonProperty("seconds_left")]
        public double SecondsLeft 
        { 
            get { return mSecondsLeft; }
            set 
            { 
                mSecondsLeft = value;
                // Passes value + 1, one second more than the claim countdown gets. The getter has
                // no clamp and goes negative after the deadline.
                UpdatedSecondsLeft = value + 1;
            } 
        }

        public double UpdatedSecondsLeft 
        { 
            get { return mUpdatedSecondsLeft - SGSingleton<SGUtils>.Instance.UnixTimeNow(); } 
            set { mUpdatedSecondsLeft = SGSingleton<SGUtils>.Instance.UnixTimeNow(value); }
        }

        [JsonProperty("claim_seconds_left")]
        public double ClaimSecondsLeft 
        {
            get { return mClaimSecondsLeft; }
            set 
            { 
                mClaimSecondsLeft = value;
                UpdatedClaimSecondsLeft = value;
            } 
        }

        /// <summary>
        /// Clamped: anything under 1 reads as 0, so 0.6 seconds left already shows 0.
        /// </summary>
        public double UpdatedClaimSecondsLeft 
        { 
            get
            { 
                double toReturn = mUpdatedClaimSecondsLeft - SGSingleton<SGUtils>.Instance.UnixTimeNow();
                if (toReturn < 1)
                    toReturn = 0;
                
                return toReturn;
            }
            set { mUpdatedClaimSecondsLeft = SGSingleton<SGUtils>.Instance.UnixTimeNow(value); }
        }


        /// <summary>
        /// Private, so only the serializer writes it; callers read UpdatedCoolDown.
        /// </summary>
        [JsonProperty("cool_down")]
        private double CoolDown 
        { 
            get { return mCoolDown; }
            set 
            { 
                mCoolDown = value;
                UpdatedCoolDown = value;
            } 
        }

        /// <summary>
        /// Reads -1 whenever the stored deadline has passed, so -5 becomes -1.
        /// </summary>
        public double UpdatedCoolDown 
        { 
            get
            { 
                double toReturn = mUpdatedCoolDown - SGSingleton<SGUtils>.Instance.UnixTimeNow();
                if (toReturn < 0)
                    toReturn = -1;
                
                return toReturn;
            }
            // A value of 0 or less is stored as is instead of as a timestamp. The getter then
            // subtracts the current Unix time from it, so a zero or negative cool_down reads as
            // -1.
            set 
            {
                if (value <= 0)
                    mUpdatedCoolDown = value;
                else
                    mUpdatedCoolDown = SGSingleton<SGUtils>.Instance.UnixTimeNow(value);
            }
        }

        [JsonProperty("theme")]
        public QHSMissionsAndRewardsDataTheme Theme { get; private set; }

        [JsonProperty("buttons")]
        public List<QHSButtonData<QHSMissionData>> Buttons { get; set; }

        public bool ShowInfoButton { get; set; }
	}
}
