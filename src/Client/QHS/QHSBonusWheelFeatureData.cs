/*
 * Deserialized bonus-wheel state: the stop position, the array of stop points, bonus credits, the
 * last collect time as text, and a countdown. When seconds_remaining is received it also fixes an
 * absolute EndTime, so later code can compare against the clock instead of tracking the countdown.
 * The private setters are still written by Json.NET because their properties carry JsonProperty.
 */
using Newtonsoft.Json;
using RENNOTIA.Client.QHS;
using System;

namespace RENNOTIA.Client.QHS
{
    [JsonObject("bonus_wheel", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSBonusWheelFeatureData : SGRecordKeyObject
    {
        /// <summary>
        /// Where the wheel should stop.
        /// </summary>
        [JsonProperty("stop_position")]
        public int StopPosition{ get; private set; }

        private double m_secondsRemaining = 0;
        [JsonProperty("seconds_remaining")]
        public double SecondsRemaining
        {
            get{
                return m_secondsRemaining;
            }
            // Each set stamps EndTime as local now plus the value, so EndTime reflects when the
            // JSON was read: receiving 90 yields an EndTime 90 seconds after that moment. Without
            // the key, EndTime keeps the default DateTime.
            set{
                m_secondsRemaining = value;
                EndTime = System.DateTime.Now.AddSeconds(value);
            }
        }

        [JsonProperty("stop_points")]
        public int[] StopPoints
        {
            get;
            private set;
        }

        [JsonProperty("bonus_credits")]
        public long BonusCredits
        {
            get;
            private set;
        }

        [JsonProperty("last_collect_time")]
        public string LastCollectTime
        {
            get;
            private set;
        }

        public DateTime EndTime 
		{
			get;
			private set;
		}

        public override string ToString()
        {
            return string.Format("[QHSBonusWheelFeatureData: StopPosition={0}, StopPoints={1}, BonusCredits={2}, Time={3}]", StopPosition, StopPoints, BonusCredits, SecondsRemaining);
        }
    }
}
