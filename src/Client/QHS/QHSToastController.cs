/*
 * Shows a toast panel, optionally with new text, and plays its animation; the panel stays visible
 * until OnToastAnimationFinished hides it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	public class QHSToastController : QHSViewController
	{
		public RectTransform toastMessagePanel;
		public Animator toastMessageAnimator;
        public Text toastMessage;
		/// <summary>
		/// Show toast
		/// </summary>
		/// <param name="message"></param>
        public void ShowToast (string message = null)
		{
            // A null or empty message keeps the previous text.
            if (!string.IsNullOrEmpty(message))
            {
                toastMessage.text = message;
            }
			toastMessagePanel.gameObject.SetActive (true);
			toastMessageAnimator.SetTrigger ("ShowToast");
		}

		public void OnToastAnimationFinished()
		{
			toastMessagePanel.gameObject.SetActive (false);
		}
	}
}
