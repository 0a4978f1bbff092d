/*
 * Holds the contact form's inputs, submit button and loading indicator for QHSContactUsController,
 * which reads the field text and toggles the button and spinner.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	internal class QHSContactUsView : MonoBehaviour
	{
		[SerializeField]
		private InputField m_subject;

		[SerializeField]
		private InputField m_details;

		[SerializeField]
		private InputField m_name;

		[SerializeField]
		private InputField m_email;

		public InputField Subject { get { return m_subject; } }
		public InputField Details { get { return m_details; } }
		public InputField Name { get { return m_name; } }
		public InputField Email { get { return m_email; } }

		[SerializeField]
		private Button m_submit;

		public Button Submit { 
			get { return this.m_submit; }
		}

		[SerializeField]
		private GameObject m_loading;

		public GameObject Loading { 
			get { return this.m_loading; }
		}
	}
}
