/*
 * Controls a button overlay through Animator parameters. It fades in with an optional pulse, fades
 * out with the pulse off and an optional immediate trigger, and raises a click event to listeners.
 * The Animator is fetched in Start, so these methods depend on Start having run.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class QHSButtonOverlayViewController : RENNOTIA.Client.QHS.QHSViewController
{
	private const string ANIMATOR_PULSE_BOOL = "Pulse";
	private const string ANIMATOR_SHOW_BOOL = "Show";
	private const string ANIMATOR_FADEOUT_IMMEDIATE_TRIGGER = "FadeOutImmediate";

	private Animator animator;

	public event Action OnButtonClicked;

	private void Start()
	{
		animator = GetComponent<Animator>();
	}

	public void FadeIn(bool pulse)
	{
		SetPulse(pulse);
		animator.SetBool(ANIMATOR_SHOW_BOOL, true);
	}

	public void FadeOut(bool immediate)
	{
		SetPulse(false);
		animator.SetBool(ANIMATOR_SHOW_BOOL, false);
		if (immediate)
		{
			animator.SetTrigger(ANIMATOR_FADEOUT_IMMEDIATE_TRIGGER);
		}
	}

	public void SetPulse(bool enabled)
	{
		animator.SetBool(ANIMATOR_PULSE_BOOL, enabled);
	}

	public void ButtonClicked()
	{
		if (OnButtonClicked != null)
		{
			OnButtonClicked();
		}
	}
}
