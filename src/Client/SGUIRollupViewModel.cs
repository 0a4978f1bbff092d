using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUIRollupViewModel : SGUIViewModel<SGUIRollupViewModel>
    {
        private double m_value;

        private bool m_rollupEnabled;

        private double PausedValue { get; set; }

        /// <summary>
        /// The current rolling value. 
        /// 
        /// Warning: Ideally you don't want to set this value directly. Instead, calculate the amount you
        /// want to rollup to using any floats and then cast the final value to long. This accomplishes 
        /// two things: 
        /// 
        ///    1. It makes sure the granularity will always be a whole number which makes it easier to test
        ///       against rather than digging into lower decimals.
        /// 
        ///    2. It avoids issues of Unity UI text not working well with float rounding, as you can end up
        ///       with a value of 24999.99999999999 which will display as 24999 when setting the value again
        ///       you'll be off by small amounts.
        /// </summary>
        [JsonProperty("value")]
        public double Value
        {
            // While paused, reads return the last value written, so views keep showing the frozen
            // value.
            get { return Paused ? PausedValue : m_value; }
            set
            {
                // Writes during a pause are held aside and raise no update until the pause ends.
                if (Paused)
                {
                    PausedValue = value;
                }
                else if (value != Value)
                {
                    m_value = value;
                    Updated();
                }
            }
        }

        [JsonProperty("rollup_enabled")]
        public bool RollupEnabled
        {
            get { return m_rollupEnabled; }
            set
            {
                if (value != RollupEnabled)
                {
                    m_rollupEnabled = value;
                    Updated();
                }
            }
        }

        [JsonProperty("paused")]
        public override bool Paused
        {
            get { return base.Paused; }
            set
            {
                // The base setter notifies and pauses children before the held value is captured
                // or applied.
                bool wasPaused = base.Paused;
                base.Paused = value;
                if (value && !wasPaused)
                {
                    // Captures the current value so reads stay the same when the pause begins.
                    PausedValue = m_value;
                }
                else if (!value && wasPaused)
                {
                    // Applies the value written during the pause, which flags an update only if it
                    // differs.
                    Value = PausedValue;
                }
            }
        }
    }
}
