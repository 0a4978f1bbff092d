/*
 * Shows a number in a Text in one of two modes. SetTarget rolls the number toward a target along a
 * curve in a coroutine. StartCounting makes Update add a fixed amount per period each frame,
 * including time the app spent paused, read from the added QHSAppPauseDetector. All writes go
 * through RollupValue, which keeps the unscaled value and displays it multiplied by
 * 10^DecimalShift.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	[RequireComponent(typeof(Text))]
	public class QHSCountable : QHSMonoBehaviour
	{

		private Text m_textField;
		[SerializeField]
		private float m_minTime;
		[SerializeField]
		private float m_maxTime;
		[SerializeField]
		private double m_preferedStep;
		[SerializeField]
		private AnimationCurve m_curve = AnimationCurve.Linear(0, 0, 1, 1);
		[SerializeField]
		private string m_formattedString = "{0}";
		[SerializeField]
		private int m_decimalShift = 0;

		private double m_rollupValue;
		private double m_rollupStartValue;

		private double DeltaIncrease = 0;
		private double DeltaIncreaseTime = 0;
		private double DeltaStartValue = 0;

		private QHSAppPauseDetector pauseDetector;

		private double TargetValue;
		private bool RollupEnabled;
		private Mode workMode;
		private Coroutine rollupCoroutine;

		private enum Mode
		{
			MODE_STOPPED,
			MODE_TARGET_IN_TIME,
			MODE_INC_PER_TIME
		}

		protected Text TextField
		{
			get { return m_textField; }
			private set { m_textField = value; }
		}

		public Color Color
		{
			get { return TextField.color; }
			set { TextField.color = value; }
		}

		public float MinTime
		{
			get { return m_minTime; }
			private set { m_minTime = value; }
		}

		public float MaxTime
		{
			get { return m_maxTime; }
			private set { m_maxTime = value; }
		}

		public double PreferedStep
		{
			get { return m_preferedStep; }
			private set { m_preferedStep = value; }
		}

		public AnimationCurve Curve
		{
			get { return m_curve; }
			private set { m_curve = value; }
		}

		public string FormattedString
		{
			get { return m_formattedString; }
			set { m_formattedString = value; }
		}

		public int DecimalShift
		{
			get { return m_decimalShift; }
			set { m_decimalShift = value; }
		}

		protected double RollupValue
		{
			get { return m_rollupValue; }
			set
			{
				m_rollupValue = value;
				// Example: a value of 12.5 with DecimalShift 2 and format "{0}" shows "1250",
				// while the stored value stays 12.5.
				TextField.text = string.Format(FormattedString, System.Math.Pow(10, DecimalShift) * value);
			}
		}

		protected double RollupStartValue
		{
			get { return m_rollupStartValue; }
			set { m_rollupStartValue = value; }
		}
		protected override void Awake()
		{
			base.Awake();
			pauseDetector = gameObject.AddComponent<QHSAppPauseDetector>();
			TextField = GetComponent<Text>();
			RollupEnabled = true;
			workMode = Mode.MODE_STOPPED;
		}

		protected virtual void Rollup()
		{
			// Any previous roll is stopped first, so two coroutines never write the value at once.
			// In counting mode nothing new starts, and with animation disabled the value jumps
			// straight to the target.
			if (rollupCoroutine != null)
			{
				StopCoroutine(rollupCoroutine);
			}
			if (RollupEnabled)
			{
				if (workMode == Mode.MODE_TARGET_IN_TIME)
				{
					rollupCoroutine = StartCoroutine(RollupCoroutine());
				}
			}
			else
			{
				RollupValue = TargetValue;
			}
		}

		public void Update()
		{
			if (workMode == Mode.MODE_INC_PER_TIME)
			{
				double lastPauseDuration = pauseDetector.GetLastPauseDurationAndClear();

				// did we just return from pause ?
				double add = ((lastPauseDuration + Time.deltaTime) * DeltaIncrease / DeltaIncreaseTime);


				RollupValue += add;
			}
		}

		protected virtual IEnumerator RollupCoroutine()
		{
			RollupStartValue = RollupValue;
			float deltaTime = Time.deltaTime;

			double delta = TargetValue - RollupStartValue;
			// The duration is the distance divided by PreferedStep, clamped to MinTime..MaxTime.
			// Going from 0 to 100 with a step of 50 takes 2 s. A zero step with a nonzero distance
			// gives infinity, which is clamped to MaxTime.
			float requiredTime = Mathf.Abs((float)(delta / PreferedStep));

			if (requiredTime < MinTime)
			{
				requiredTime = MinTime;
			}
			else if (requiredTime > MaxTime)
			{
				requiredTime = MaxTime;
			}

			// Elapsed time starts at one frame's delta, so the first frame already advances. The
			// loop also ends early if the curve lands on the target, and the final assignment
			// snaps exactly to it.
			while (deltaTime < requiredTime && RollupValue != TargetValue)
			{
				float percent = deltaTime / requiredTime;
				RollupValue = RollupStartValue + delta * Curve.Evaluate(percent);

				yield return null;

				deltaTime += Time.deltaTime;
			}
			RollupValue = TargetValue;
		}



		#region API methods
		public void SetTarget(double target)
		{
			SetTarget(target, true);
		}

		public void SetTarget(double target, bool animate)
		{
			workMode = Mode.MODE_TARGET_IN_TIME;
			TargetValue = target;
			RollupEnabled = animate;
			Rollup();
		}

		public bool IsAlreadyCountingFrom(double startValue)
		{
			return workMode == Mode.MODE_INC_PER_TIME && DeltaStartValue == startValue;
		}

		public void StartCounting(
			double startValue,
			double offset,
			double delta,
			double time = 1)
		{
			workMode = Mode.MODE_INC_PER_TIME;
			DeltaIncrease = delta;
			DeltaIncreaseTime = time;
			DeltaStartValue = startValue;
			RollupEnabled = true;


			RollupValue = startValue + offset;

			Rollup();
		}

		/// <summary>
		/// Only the per-frame increments stop. The displayed value stays, and a target coroutine
		/// that is already running is not stopped.
		/// </summary>
		public void StopCounting()
		{
			workMode = Mode.MODE_STOPPED;
		}
		#endregion

		#region GET methods
		public double GetTarget()
		{
			return TargetValue;
		}

		public Text GetTextComponent()
		{
			return TextField;
		}
		#endregion

		#region STATIC methods
		public static void SetTarget(Component comp, double target)
		{
			comp.GetComponent<QHSCountable>().SetTarget(target);
		}
		#endregion

	}
}
