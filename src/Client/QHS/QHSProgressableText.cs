/*
 * Renders progress as a percentage in a Text, multiplying each displayed value by 100 before
 * formatting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	class QHSProgressableText : QHSProgressable 
	{

		private Text m_textField;
		[SerializeField]
		private string m_formattedString = "{0:#,##0.00}%";

		protected Text TextField
		{
			get { return m_textField; }
			private set { m_textField = value; }
		}

		public string FormattedString
		{
			get { return m_formattedString; }
			set { m_formattedString = value; }
		}

		protected override void Awake()
		{
			base.Awake();
			TextField = GetComponent<Text>();
		}

		protected override float DisplayedValue
		{
			set
			{
				base.DisplayedValue = value;
				// With the default format, a displayed value of 0.256 shows as "25.60%", with two
				// decimals always kept.
				TextField.text = string.Format(FormattedString, value * 100.0f);
			}
		}
	}
}
