/*
 * Shows a countdown in a Text component. SetTime fixes an end time and draws the first value, and
 * Update redraws about once a second until the end passes. It then fires the finish callback once
 * and can switch to a timeout color. SetTime should follow Awake, since drawing needs the Text
 * found there.
 */
using RENNOTIA.Client.QHS;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class QHSTimer : QHSViewController {

	[SerializeField]
	private string Prefix1 = "Only Available for";

	[SerializeField]
	private string Prefix2;

	[SerializeField]
	private string Prefix3;

	[SerializeField]
	private string Suffix1 = " d";

	[SerializeField]
	private string Suffix2 = " h";

	[SerializeField]
	private string Suffix3 = " m";

	[SerializeField]
	protected bool m_ChangeColorOnTimeout;

	[SerializeField]
	protected int m_TimeoutInSeconds = 0;

	[SerializeField]
	protected Color m_TimeoutColor;

	protected Text text;
	protected float timeSinceLastCalc;

	protected DateTime timeOfPause;
	protected DateTime endTime = default(DateTime);

	protected string chosenPrefix = string.Empty;
	protected string chosenFormatter = string.Empty;
	protected string chosenSuffix = string.Empty;

	/// <summary>
	/// Goes negative once the end time passes; before SetTime it measures from DateTime's default
	/// and gives a large negative number.
	/// </summary>
	public long? TotalSecondsRemaining { get { return (long)endTime.Subtract(DateTime.Now).TotalSeconds; }}

	protected UnityAction OnTimerFinishDelegate { get; set; }

	#region Protected Methods

	protected override void Awake()
	{
		base.Awake();
		text = GetComponent<Text>();
	}

	public void SetTime(long secondsTotal , UnityAction OnTimerFinish = null)
	{
		chosenPrefix = Prefix1;
		// A non-positive time just ends the timer: the callback is not stored and the text is left
		// unchanged.
		if(secondsTotal <= 0) {
			endTime = DateTime.Now;
			return;
		}
		OnTimerFinishDelegate = OnTimerFinish;
		endTime = DateTime.Now.Add(new TimeSpan(0,0,0,(int)secondsTotal));
		TypeTime(TimeSpan.FromSeconds(secondsTotal));
	}

	public void StopTimer()
	{
		OnTimerFinishDelegate = null;
		endTime = DateTime.Now;
	}

	protected virtual void TypeTime(TimeSpan timeSpan)
	{
		// Shows the two largest units. For example, 90061 seconds is 1 day 1 hour, giving the
		// prefix, 01:01 and Suffix1, while 3725 seconds gives 01:02 with Suffix2.
		if(timeSpan.Days > 0) {
			chosenSuffix = Suffix1;
			text.text = chosenPrefix + string.Format("{0:00}:{1:00}",timeSpan.Days, timeSpan.Hours) + Suffix1;
		}
		else if(timeSpan.Hours > 0) {
			chosenSuffix = Suffix2;
			text.text = chosenPrefix + string.Format("{0:00}:{1:00}",timeSpan.Hours, timeSpan.Minutes) + Suffix2;
		}
		else {
			chosenSuffix = Suffix3;
			text.text = chosenPrefix + string.Format("{0:00}:{1:00}",timeSpan.Minutes, timeSpan.Seconds) + Suffix3;
		}
	}

	#endregion //Protected Methods

	#region MonoBehaviour Methods
	
	protected void Update() 
	{
		timeSinceLastCalc += Time.deltaTime;
		
		// Accumulating Time.deltaTime makes the text update about once per second rather than
		// every frame.
		if(timeSinceLastCalc >= 1.0f) {
			timeSinceLastCalc = 0f;
			if(DateTime.Now > endTime) {
				if(OnTimerFinishDelegate != null) {
					// The delegate is cleared before the call so it fires once, and any new one
					// the callback sets through SetTime is kept.
					var temp = OnTimerFinishDelegate;
					OnTimerFinishDelegate = null;
					temp();
				}
				
				if(m_ChangeColorOnTimeout) {
					text.color = m_TimeoutColor;
				}
				return;
			}
			var timeSpan = endTime.Subtract(DateTime.Now);
			double totalSeconds = timeSpan.TotalSeconds;
			// The color switches once when the remaining time reaches m_TimeoutInSeconds; clearing
			// the flag stops it being applied again.
			if(totalSeconds <= m_TimeoutInSeconds && m_ChangeColorOnTimeout) {
				text.color = m_TimeoutColor;
				m_ChangeColorOnTimeout = false;
			}

			TypeTime(timeSpan);
		}
	}
	
	#endregion Monobehaviour Methods
}
