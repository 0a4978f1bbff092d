/*
 * Shows a forced-update popup for the given feature data, filling in the message when the data has
 * one, and reports an impression. The close handler reports a click and opens the data's download
 * URL, so ShowPopup must run first to store that data.
 */
using UnityEngine;
using RENNOTIA.Client.QHS;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	public class QHSMustUpdateViewController : QHSViewController  {

		private QHSMustUpdateFeatureData mustUpdateData;

		[SerializeField]
		private Text Message;

		//Public Functions

		public void HandleOnClosePopup()
		{
			Client.Analytics.ReportEvent(new QHSMustUpdateClickEvent(mustUpdateData));
			Application.OpenURL(mustUpdateData.DownloadUrl);
		}


		public void ShowPopup(QHSMustUpdateFeatureData mustUpdateFeatureData)
		{
			mustUpdateData = mustUpdateFeatureData;

			if (Message != null && !string.IsNullOrEmpty (mustUpdateData.Message) ) {
				Message.text = mustUpdateData.Message;
			}

			gameObject.SetActive(true);

			Client.Analytics.ReportEvent( new QHSMustUpdateImperssionEvent(mustUpdateData));
		}
            
	}
}
