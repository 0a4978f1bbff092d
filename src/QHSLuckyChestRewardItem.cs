/*
 * One reward view inside the reward popup. It fills its texts and optional timer from a reward,
 * opens through the Animator's open integer and closes through its close bool. Hide stores a
 * callback, and AfterAnimationTriggerEvent runs it when the hide animation ends; the popup uses
 * this to show its next reward.
 */
using static RENNOTIA.Client.QHS.Analytics;
using UnityEngine;
using RENNOTIA.Client.QHS;
using Facebook;
using System;
using RENNOTIA.Client.QHS.Services;
using UnityEngine.UI;
using UnityEngine.Events;

public class QHSLuckyChestRewardItem : QHSViewController
{
    /// <summary>
    /// The popup matches this against the reward type's string form, so it must equal that string
    /// exactly.
    /// </summary>
    [SerializeField] private string     rewardName;
    [SerializeField] private Text       rewardTitle;
    [SerializeField] private Text       rewardMassage;
    [SerializeField] private Text       rewardWinValue;
    [SerializeField] private QHSTimer   qhsTimer;

    private UnityAction afterHideAnimationEvent;

    public string GetRewardName()
    {
        return rewardName;
    }

    public void SetPopupData(string title, string massage, double winValue, long endingTime)
    {
        if (rewardTitle != null)
        {
            rewardTitle.text = title;
        }

        if (rewardMassage != null)
        {
            rewardMassage.text = massage;
        }

        if (rewardWinValue != null)
        {
            // The win value gets an X prefix, e.g. 3 shows as X3.
            rewardWinValue.text = String.Format("X{0}", winValue);
        }

        if (qhsTimer != null)
        {
            qhsTimer.SetTime(endingTime, null);
        }
    }

    public void Show(bool isFirst = false)
    {
        Animator anim = GetComponent<Animator>();
        if (isFirst)
        {
            anim.SetInteger("open", 1);
        }
        else
        {
            anim.SetInteger("open", 2);
        }
    }

    public void Hide(UnityAction callback = null)
    {
        Animator anim = GetComponent<Animator>();
        anim.SetBool("close",true);

        // A null callback keeps any callback stored earlier.
        if (callback != null)
        {
            afterHideAnimationEvent = callback;
        }
    }

    public void AfterAnimationTriggerEvent()
    {
        if (afterHideAnimationEvent != null)
        {
            afterHideAnimationEvent();
        }
    }
}
