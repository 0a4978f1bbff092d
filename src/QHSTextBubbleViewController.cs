/*
 * Shows a text bubble through Animator triggers and ignores further show calls until
 * showTimeBlockInSeconds, 6 by default, has passed. HideBubble only fires the hide trigger and
 * does not end that block.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class QHSTextBubbleViewController : RENNOTIA.Client.QHS.QHSViewController
{
	private const string ANIMATOR_SHOW_TRIGGER = "Show";
	private const string ANIMATOR_HIDE_TRIGGER = "Hide";
	private Animator animator;

	private bool isShowing;

	[SerializeField]
	private float showTimeBlockInSeconds = 6f;

	private void Start()
	{
		animator = GetComponent<Animator>();
	}

	public void ShowBubble()
	{
		if (isShowing)
		{
			return;
		}

		isShowing = true;
		animator.SetTrigger(ANIMATOR_SHOW_TRIGGER);

		StartCoroutine(StopBlocking());
	}

	public void HideBubble()
	{
		animator.SetTrigger(ANIMATOR_HIDE_TRIGGER);
	}

	private IEnumerator StopBlocking()
	{
		yield return new WaitForSeconds(showTimeBlockInSeconds);
		isShowing = false;
	}
}
