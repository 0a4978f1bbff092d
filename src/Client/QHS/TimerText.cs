/*
 * Fills a UI Text from a Unix timestamp, either as a local date formatted with TimeFormat or as a
 * countdown refreshed every frame until the target passes. Each countdown frame is built from
 * per-unit prefix, format and suffix settings. Inline "<color=#...>" tags then have their alpha
 * scaled by the text's own alpha, and "<scale=...>" tags become size tags based on the font size
 * chosen by best fit. The Countdown coroutine and SetTimeForCurrentTimeZone are the two entry
 * points; both read Time and write to the cached Text.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	public class TimerText : QHSMonoBehaviour
	{
		#region Variables
		/// <summary>
		/// Unix timestamp that both display paths convert through SGUtils.GetUnixDateTime.
		/// </summary>
		private double m_time;
		[SerializeField]
		private TimerText.DisplayType m_type;
		private Text mText;
		[SerializeField]
		private TimerText.UnitFormat mCountdownMillisecondsFormat;
		[SerializeField]
		private TimerText.UnitFormat mCountdownSecondsFormat;
		[SerializeField]
		private TimerText.UnitFormat mCountdownMinutesFormat;
		[SerializeField]
		private TimerText.UnitFormat mCountdownHoursFormat;
		[SerializeField]
		private TimerText.UnitFormat mCountdownDaysFormat;
		/// <summary>
		/// Maximum number of units shown, counted from the largest non-zero unit. Zero or one both
		/// show a single unit, because the check happens after each unit is added.
		/// </summary>
		[SerializeField]
		private int mCountdownMaximumTimeUnits;
		#endregion
		#region Properties
		/// <summary>
		/// Standard DateTime format string used only by SetTime; an invalid pattern makes ToString
		/// throw.
		/// </summary>
		[field: SerializeField]
		public string TimeFormat { get; private set; }
		public double Time
		{
			get { return this.m_time; }
			set
			{
				if (value != this.Time)
				{
					this.m_time = value;
				}
			}
		}
		public virtual TimerText.DisplayType Type
		{
			get { return this.m_type; }
		}
		#endregion
		#region Unity API
		protected override void Awake()
		{
			// Requires a Text component on the same object; without one, mText is null and every
			// later text update throws.
			this.mText = GetComponent<Text>();
			base.Awake();
		}
		#endregion
		#region Methods
		/// <summary>
		/// Converts Time using the machine's current time zone, then formats it.
		/// </summary>
		protected virtual void SetTimeForCurrentTimeZone()
		{
			TimeZone current = TimeZone.CurrentTimeZone;
			this.SetTime(SGSingleton<SGUtils>.Instance.GetUnixDateTime(this.Time, current));
		}
		private void SetTime(DateTime time)
		{
			this.mText.text = time.ToString(this.TimeFormat);
		}
		/// <summary>
		/// Recomputes the remaining time from UtcNow every frame instead of counting down locally,
		/// so it stays correct after frame stalls. The last pass runs once the remaining time is
		/// zero or less; UpdateCountdown then writes an empty string.
		/// </summary>
		protected virtual System.Collections.IEnumerator Countdown()
		{
			TimeSpan countdown;
			do
			{
				DateTime target = SGSingleton<SGUtils>.Instance.GetUnixDateTime(this.Time, null);
				DateTime current = DateTime.UtcNow;
				countdown = target - current;
				this.UpdateCountdown(countdown);
				yield return null;
			}
			while (countdown.TotalMilliseconds > 0);
		}
		/// <summary>
		/// Picks the largest defined unit whose value is at least one, then appends smaller units
		/// until the unit limit is reached or a smaller unit has no format. Example: 1 day 2 h 3
		/// min with days, hours and minutes defined and a limit of 2 encodes 1 then 2. If days were
		/// not defined, hours would take (int)TotalHours, 26, followed by 3 minutes.
		/// </summary>
		private void UpdateCountdown(TimeSpan countdown)
		{
			string countdownFormat = string.Empty;
			bool countdownDaysFormatDefined = this.mCountdownDaysFormat.IsDefined;
			bool countdownHoursFormatDefined = this.mCountdownHoursFormat.IsDefined;
			bool countdownMinutesFormatDefined = this.mCountdownMinutesFormat.IsDefined;
			bool countdownSecondsFormatDefined = this.mCountdownSecondsFormat.IsDefined;
			bool countdownMillisecondsFormatDefined = this.mCountdownMillisecondsFormat.IsDefined;
			int currentTimeUnits = 0;
			bool stop = false;
			// Days shows only when non-zero, and each branch below starts at a unit that is at
			// least one, so leading zero units are skipped.
			if (countdownDaysFormatDefined && countdown.Days > 0)
			{
				countdownFormat += this.mCountdownDaysFormat.Encode(countdown.Days);
				stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
				// The chain breaks at the first undefined unit: with minutes undefined, seconds
				// and milliseconds are not shown even if they are defined.
				if (!stop && countdownHoursFormatDefined)
				{
					countdownFormat += this.mCountdownHoursFormat.Encode(countdown.Hours);
					stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
					if (!stop && countdownMinutesFormatDefined)
					{
						countdownFormat += this.mCountdownMinutesFormat.Encode(countdown.Minutes);
						stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
						if (!stop && countdownSecondsFormatDefined)
						{
							countdownFormat += this.mCountdownSecondsFormat.Encode(countdown.Seconds);
							stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
							if (!stop && countdownMillisecondsFormatDefined)
							{
								countdownFormat += this.mCountdownMillisecondsFormat.Encode(countdown.Milliseconds);
								stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
							}
						}
					}
				}
			}
			else if (countdownHoursFormatDefined && countdown.TotalHours >= 1)
			{
				// The leading unit uses the total truncated to int, so time from larger units that
				// are not shown is folded into it.
				countdownFormat += this.mCountdownHoursFormat.Encode((int) countdown.TotalHours);
				stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
				if (!stop && countdownMinutesFormatDefined)
				{
					countdownFormat += this.mCountdownMinutesFormat.Encode(countdown.Minutes);
					stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
					if (!stop && countdownSecondsFormatDefined)
					{
						countdownFormat += this.mCountdownSecondsFormat.Encode(countdown.Seconds);
						stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
						if (!stop && countdownMillisecondsFormatDefined)
						{
							countdownFormat += this.mCountdownMillisecondsFormat.Encode(countdown.Milliseconds);
							stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
						}
					}
				}
			}
			else if (countdownMinutesFormatDefined && countdown.TotalMinutes >= 1)
			{
				countdownFormat += this.mCountdownMinutesFormat.Encode((int) countdown.TotalMinutes);
				stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
				if (!stop && countdownSecondsFormatDefined)
				{
					countdownFormat += this.mCountdownSecondsFormat.Encode(countdown.Seconds);
					stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
					if (!stop && countdownMillisecondsFormatDefined)
					{
						countdownFormat += this.mCountdownMillisecondsFormat.Encode(countdown.Milliseconds);
						stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
					}
				}
			}
			else if (countdownSecondsFormatDefined && countdown.TotalSeconds >= 1)
			{
				countdownFormat += this.mCountdownSecondsFormat.Encode((int) countdown.TotalSeconds);
				stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
				if (!stop && countdownMillisecondsFormatDefined)
				{
					countdownFormat += this.mCountdownMillisecondsFormat.Encode(countdown.Milliseconds);
					stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
				}
			}
			else if (countdownMillisecondsFormatDefined && countdown.TotalMilliseconds >= 1)
			{
				countdownFormat += this.mCountdownMillisecondsFormat.Encode((int) countdown.TotalMilliseconds);
				stop = ++currentTimeUnits >= this.mCountdownMaximumTimeUnits;
			}
			// Color runs first, then scale; each scans the whole string for its own tag.
			countdownFormat = this.FormatColor(countdownFormat);
			countdownFormat = this.FormatScale(countdownFormat);
			this.mText.text = countdownFormat;
		}
		/// <summary>
		/// Scales the alpha byte of each "&lt;color=#" tag by the Text's alpha. Example: alpha 255
		/// with a text alpha of 0.5 gives 127.5, truncated to 127.
		/// </summary>
		private string FormatColor(string formatted)
		{
			bool finished = false;
			int last = -1;
			do
			{
				int i = formatted.IndexOf("<color=#", last + 1);
				// IndexOf returns -1 when no tag remains, which is never greater than last, so the
				// loop ends. Each found tag is past last, so the search always moves forward.
				finished = (i <= last);
				if (!finished)
				{
					i = i + 8;
					last = i;
					// Reads exactly 8 characters after the '#', so each color tag in the formats
					// must have 8 hex digits.
					Color32 color = formatted.Substring(i, 8).ToColor();
					color.a = (byte) ((float) color.a * this.mText.color.a);
					formatted = formatted.Remove(i, 8);
					formatted = formatted.Insert(i, color.ToHex());
				}
			}
			while (!finished);
			return formatted;
		}
		/// <summary>
		/// Rewrites each "&lt;scale=N&gt;" as "&lt;size=S&gt;", where S is the best-fit font size
		/// times N, rounded. Example: best fit 40 with scale 0.5 gives "&lt;size=20&gt;". Closing
		/// scale tags become closing size tags.
		/// </summary>
		private string FormatScale(string formatted)
		{
			bool finished = false;
			int last = -1;
			do
			{
				int i = formatted.IndexOf("<scale=", last + 1);
				finished = (i <= last);
				if (!finished)
				{
					i += 7;
					int closeAngleBracket = formatted.IndexOf(">", i);
					last = i;
					float scale = 1f;
					float.TryParse(formatted.Substring(i, closeAngleBracket - i), NumberStyles.Float, CultureInfo.InvariantCulture, out scale);
					// fontSizeUsedForBestFit comes from the Text's last generated layout, so the
					// result depends on the previous render.
					int size = Mathf.RoundToInt((float)this.mText.cachedTextGenerator.fontSizeUsedForBestFit * scale);
					// Removes "<scale=" and the number but keeps the closing '>', which then
					// closes the inserted size tag.
					formatted = formatted.Remove(i - 7, 7 + closeAngleBracket - i);
					formatted = formatted.Insert(i - 7, "<size=" + size);
				}
			}
			while (!finished);
			formatted = formatted.Replace("</scale>", "</size>");
			return formatted;
		}
		#endregion
		#region Nested Types
		public enum DisplayType
		{
			Countdown = 0,
			CurrentTimezone = 1,
		}
		[Serializable]
		protected struct UnitFormat
	    {
	        #region Variables
	        [SerializeField]
	        private string m_prefix;

	        [SerializeField]
	        private string m_format;

	        [SerializeField]
	        private string m_suffix;
	        #endregion

	        #region Properties

	        public string Prefix
	        {
	            get
	            {
	                return m_prefix;
	            }
	        }

	        public string Format
	        {
	            get
	            {
	                return m_format;
	            }
	        }

	        public string Suffix
	        {
	            get
	            {
	                return m_suffix;
	            }
	        }

	        /// <summary>
	        /// A unit counts as defined when any one of prefix, format or suffix is non-empty. A
	        /// unit with all three empty is never shown.
	        /// </summary>
	        public bool IsDefined
	        {
	            get
	            {
					return !string.IsNullOrEmpty(this.Prefix)
						|| !string.IsNullOrEmpty(this.Format)
						|| !string.IsNullOrEmpty(this.Suffix);
	            }
	        }

	        #endregion

	        #region Methods
	        /// <summary>
	        /// Example: prefix "", format "00" and suffix "h" encode 5 as "05h". An empty format
	        /// uses the default integer text.
	        /// </summary>
	        public string Encode(int value)
	        {
	            return Prefix + value.ToString(Format) + Suffix;
	        }
	        #endregion
	    } 
		#endregion
	}
}
