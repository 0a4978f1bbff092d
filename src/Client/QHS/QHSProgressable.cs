/*
 * Moves a displayed progress value toward a target at a constant rate, either over frames in a
 * coroutine or all at once. Subclasses override the DisplayedValue setter to render each step, so
 * every change goes through that property.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	class QHSProgressable : QHSMonoBehaviour 
	{
		[SerializeField]
		private float m_smoothTime;

		private Coroutine runningCoroutine;
		private float m_displayedValue;
		private float m_targetValue;

		public float SmoothTime
		{
			get { return m_smoothTime; }
			set { m_smoothTime = value; }
		}

		protected virtual float DisplayedValue
		{
			get { return m_displayedValue; }
			set { m_displayedValue = value; }
		}

		protected virtual float TargetValue
		{
			get { return m_targetValue; }
			set { m_targetValue = value; }
		}

		public bool IsFinished { get { return DisplayedValue == TargetValue; } }

		protected override void Awake()
		{
			base.Awake();
		}

		protected void Start()
		{
			// Writing zero here makes a subclass render its empty state before any progress is
			// set.
			if (TargetValue <= 0.0f)
			{
				DisplayedValue = 0.0f;
			}			
		}

		public virtual void DoSetProgress(UnityAction callback=null, bool animate=true)
		{
			if (runningCoroutine != null)
			{
				StopCoroutine(runningCoroutine);
			}
			if (SmoothTime > 0.0f && animate)
			{
				runningCoroutine = StartCoroutine(SetProgressCoroutine(callback));
			}
			else
			{
				DisplayedValue = TargetValue;
			}
		}

		protected virtual IEnumerator SetProgressCoroutine(UnityAction callback = null)
		{
			while (!(DisplayedValue == TargetValue))
			{
				if (DisplayedValue < TargetValue)
				{
					// Each frame moves by dt/SmoothTime, capped at 1, so crossing the full 0..1
					// range takes SmoothTime seconds (a SmoothTime of 0.5 s at 60 fps gives about
					// 0.033 per frame). The clamp stops exactly on the target, so the equality
					// check ends the loop.
					DisplayedValue = Mathf.Clamp(
						DisplayedValue + Mathf.Lerp(0.0f, 1.0f, Time.deltaTime / SmoothTime),
						DisplayedValue,
						TargetValue
					);
				}
				else
				{
					DisplayedValue = Mathf.Clamp(
						DisplayedValue - Mathf.Lerp(0.0f, 1.0f, Time.deltaTime / SmoothTime),
						TargetValue,
						DisplayedValue
					);
				}
				yield return null;
			}

			// The callback runs only when an animated move reaches exactly 1; the immediate path
			// in DoSetProgress never calls it.
			if (TargetValue == 1.0f && callback != null)
			{
				callback();
			}
		}

		public void SetProgress(float target, UnityAction callback=null, bool animate=true)
		{
			TargetValue = target;
			DoSetProgress(callback, animate);
		}

		public static void SetProgress(Component comp, float target)
		{
			comp.GetComponent<QHSProgressable>().SetProgress(target);
		}

		public void ResetProgress()
		{
			if (runningCoroutine != null)
			{
				StopCoroutine(runningCoroutine);
			}
			DisplayedValue = 0.0f;
		}
	}
}
