using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Time is kept as a double and any change flags the model for its next update.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class SGUITimerViewModel<T> : SGUIViewModel<T> where T : SGUITimerViewModel<T>
    {
        private double m_time;

        /// <summary>
        /// Gets or sets the time.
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
        [JsonProperty("time"), SGTimer]
        public double Time
        {
            get { return m_time; }
            set
            {
                if (value != Time)
                {
                    m_time = value;
                    Updated();
                }
            }
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class SGUITimerViewModel : SGUITimerViewModel<SGUITimerViewModel>
    {
    }
}
