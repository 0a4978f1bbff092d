/*
 * Formats the lucky chest countdown with its two largest nonzero units, e.g. 1 day 5 hours shows
 * as 01d:05hrs and 2 minutes 7 seconds as 02m:07sec.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class QHSLuckyChestTimer : QHSTimer
{
    protected override void TypeTime (TimeSpan timeSpan)
    {
        if (timeSpan.Days > 0)
        {
            text.text = chosenPrefix + String.Format("{0:D2}d:{1:D2}hrs",  timeSpan.Days, timeSpan.Hours);
        }
        else if (timeSpan.Hours > 0)
        {
            text.text = chosenPrefix + String.Format("{0:D2}h:{1:D2}min",  timeSpan.Hours, timeSpan.Minutes);
        }
        else if (timeSpan.Minutes > 0)
        {
            text.text = chosenPrefix + String.Format("{0:D2}m:{1:D2}sec", timeSpan.Minutes, timeSpan.Seconds);
        }
        else if (timeSpan.Minutes == 0 && timeSpan.Seconds >= 0)
        {
            text.text = chosenPrefix + String.Format("{0:D2} seconds", timeSpan.Seconds);
        }
    }
}
