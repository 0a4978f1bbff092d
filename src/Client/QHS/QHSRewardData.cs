/*
 * Reward read from JSON, whose enum members match the "reward_type" strings. SecondsLeft stores
 * UnixTimeNow(value), and its getter returns that minus UnixTimeNow(). Reading it therefore gives
 * a live countdown rather than the number set, with no clamp once it passes zero.
 */
using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSRewardData
	{
        private double m_secondsLeft = 0;

		public QHSRewardData() {
			Theme = new QHSMissionsAndRewardsDataTheme ();
		}

		public enum RewardType
		{
			bonus_wheel_win_multiplier,
			bonus_wheel_time_boost,
			spin_win_multiplier,
			xp_multiplier,
			coins
		}

		[JsonProperty("title")]
		public string Title { get; private set ;}

		[JsonProperty("message")]
		public string Message { get; private set ;}

		[JsonProperty("reward_type")]
		public RewardType Type { get; private set ;}

		[JsonProperty("reward_level")]
		public int RewardLevel { get; private set ;}

		[JsonProperty("win_value")]
		public double WinValue { get; private set ;}

		[JsonProperty("duration")]
		public long Duration { get; private set ;}

		/// <summary>
		/// The same property carries both the JSON value and the live countdown, so serializing
		/// this object writes the remaining time, not the value received.
		/// </summary>
		[JsonProperty("seconds_left")]
        public double SecondsLeft 
        {
            get {return m_secondsLeft - SGSingleton<SGUtils>.Instance.UnixTimeNow();}
            set { m_secondsLeft = SGSingleton<SGUtils>.Instance.UnixTimeNow(value); } 
        }

		[JsonProperty("span_value")]
		public float SpanValue { get; private set ;}

		[JsonProperty("pending")]
		public bool Pending { get; private set ;}
	
		[JsonProperty("theme")]
		public QHSMissionsAndRewardsDataTheme Theme { get; private set ;}
	}
}
