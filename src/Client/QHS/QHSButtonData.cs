/*
 * Button description read from JSON, with label text and a list of QHSButtonActionData. It also
 * has an OnAction event set in code, whose argument type T is chosen by the owner, as
 * QHSMissionData does for its mission buttons.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	public class QHSButtonData<T> {
		public QHSButtonData() {
		}

		[JsonProperty ("text")]
		private string mText;
		public string Text {
			get {
				return mText;
			}
			set {
				mText = value;
			}
		}

		[JsonProperty ("actions")]
		private List<QHSButtonActionData> mActions;
		public List<QHSButtonActionData> Actions {
			get {
				return mActions;
			}
			set {
				mActions = value;
			}
		}

		public UnityEvent<T> OnAction{ get; set; }
	}
}
