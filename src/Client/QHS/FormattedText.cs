/*
 * Formats each string assigned through its text property before display. It either applies a plain
 * format string, or parses a number, scales it by a power of ten, rounds it and may abbreviate
 * large values with a suffix. Since text is hidden with new rather than overridden, assignments
 * made through a plain Text reference skip formatting.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace RENNOTIA.Client.QHS
{
	public class FormattedText : Text
	{
		//Change the formatting for the text to be displayed here
		//For more information, please see MSDN on string formatting.

		[SerializeField]
		private bool m_isUseDecimalShift = false;
		[SerializeField]
		private int m_decimalShift = 0;
		[SerializeField]
		private bool m_activateLongNumberFormatting = false;
		[SerializeField]
		private int m_digitTrigger = 0;
		[SerializeField]
		private string m_stringFormat = "{0}";
		[SerializeField]
		private string m_textFieldSuffix = "K";

		public new string text
		{
			get
			{
				return base.text;
			}
			set
			{
				base.text = formatMyText(value);
			}
		}

		private string formatMyText(string myText)
		{
			try
			{
				if (m_isUseDecimalShift)
				{
					if (gameObject != null && myText != string.Empty)
					{
						// Parse number
						double tmpText = -1;
						// When the parse fails, TryParse sets tmpText to 0, so non-numeric input
						// is displayed as zero.
						double.TryParse(myText, out tmpText);

						// Decimal shift
						double numberAfterRounding = ApplyDecimalShiftAndRound(tmpText, m_decimalShift);

						if (m_activateLongNumberFormatting)
						{
							// Long number format
							myText = AddLongNumberFormatting(numberAfterRounding);
						}
						else
						{
							myText = string.Format(m_stringFormat, numberAfterRounding);
						}
					}
				}
				else
				{
					if (gameObject != null && myText != string.Empty)
					{
						myText = string.Format(m_stringFormat, myText);
					}
				}
			}
			catch (System.Exception exception)
			{
				myText = "0";
				Debug.LogError(exception.Message);
			}
			return myText;
		}

		private string AddLongNumberFormatting(double number)
		{
			string numberWithFormatText;
			// Example with digitTrigger 5: 123450 has 6 digits, so it is scaled by 10^-3 and
			// rounded to 123, giving "123K" with the default format. Zero or negative numbers give
			// an infinite or NaN digit count, fail the comparison and take the plain branch.
			double numberOfDigit = System.Math.Floor(System.Math.Log10(number) + 1);

			if (numberOfDigit >= m_digitTrigger)
			{
				double numberWithCustomDecimalShift = ApplyDecimalShiftAndRound(number, -3);
				numberWithFormatText = string.Format(m_stringFormat, numberWithCustomDecimalShift);
				numberWithFormatText += m_textFieldSuffix;
			}
			else
			{
				numberWithFormatText = string.Format(m_stringFormat, number);
			}
			return numberWithFormatText;
		}

		private double ApplyDecimalShiftAndRound(double number, int decimalShift)
		{
			double numberAfterDecimalShift = number * System.Math.Pow(10, (decimalShift));
			double numberAfterRounding = System.Math.Round(numberAfterDecimalShift);

			return numberAfterRounding;
		}
	}
}
