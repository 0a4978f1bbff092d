/*
 * Formats a countdown into its largest units for the store timer.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class QHSDynamicStoresTimer : QHSTimer
{
	protected override void TypeTime(TimeSpan timeSpan)
	{
		// Update the timer
		if (timeSpan.Days > 0) 
		{
			if (timeSpan.Days == 1)
				text.text = string.Format ("{0}{1} {2}{3} {4}{5}", timeSpan.Days, " Day", timeSpan.Hours, "h", timeSpan.Minutes, "m");
			else
				text.text = string.Format ("{0}{1} {2}{3} {4}{5}", timeSpan.Days, " Days", timeSpan.Hours, "h", timeSpan.Minutes, "m");
		} 
		else if (timeSpan.Hours > 0) 
		{
			text.text = string.Format ("{0}{1} {2}{3} {4}{5}", timeSpan.Hours,"h", timeSpan.Minutes,"m", timeSpan.Seconds,"s");
		} 
		else if (timeSpan.Minutes > 0) 
		{
			text.text = string.Format ("{0}{1} {2}{3}", timeSpan.Minutes,"m", timeSpan.Seconds,"s");
		} 
		else 
		{
			text.text = string.Format ("{0}{1}",timeSpan.Seconds," Seconds");
		}
	}
}
