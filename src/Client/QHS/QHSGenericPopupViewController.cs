using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	/// <summary>
	/// Popup built from a data object, with optional title, message and up to two buttons.
	/// </summary>
	public class QHSGenericPopupViewController : QHSPopupViewController
	{
		public const string AssetName = "GenericPopup";
		public const string KeyBundlePopupData = "PopupData";

		[SerializeField]
		private Text MainButtonText;
		[SerializeField]
		private Text OptionalButtonText;
		[SerializeField]
		private Text Message;
		[SerializeField]
		private Text Title;
		[SerializeField]
		private Button MainButton;
		[SerializeField]
		private Button OptionalButton;
		[SerializeField]
		private Animator SystemPopupAnimator;

		protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
		{
			// The base coroutine runs on its own without being awaited, and the dismissed flag is
			// reset right away.
			StartCoroutine(base.OnCreateScreen(bundle));
			tx.IsDismissed = false;
			yield return null;
		}

		protected override void initClassParams() {
			if (string.IsNullOrEmpty(tx.Title)){
				Title.gameObject.SetActive(false);
			}else{
				Title.text = tx.Title;
			}
			if (string.IsNullOrEmpty(tx.Message)){
				Message.gameObject.SetActive(false);
			}else
			{
				Message.text = tx.Message;
			}
			if (tx.MainButtonData == null) {
				MainButton.gameObject.SetActive (false);
			} else {
				MainButton.enabled = true;
				if (tx.MainButtonData.OnAction != null) {
					// Each button runs its own action, if any, before closing as not canceled.
					MainButton.onClick.AddListener (() => {
						tx.MainButtonData.OnAction.Invoke(tx);
						ClosePopup (false);
					});
				} else {
					MainButton.onClick.AddListener(() => {
						ClosePopup(false);
					});
				}
                if (!string.IsNullOrEmpty(tx.MainButtonData.Text)) {
                    MainButtonText.text = tx.MainButtonData.Text;
                }
			}
			if (tx.OptionalButtonData == null) {
				OptionalButton.gameObject.SetActive (false);
			} else {
				OptionalButton.enabled = true;
				if (tx.OptionalButtonData.OnAction != null) {
					OptionalButton.onClick.AddListener (() => {
						tx.OptionalButtonData.OnAction.Invoke(tx);
						ClosePopup (false);
					});
				} else {
					OptionalButton.onClick.AddListener(() => {
						ClosePopup(false);
					});
				}
				if (!string.IsNullOrEmpty(tx.OptionalButtonData.Text)) {
					OptionalButtonText.text = tx.OptionalButtonData.Text;
				}
			}
		}

		/// <summary>
		/// The close callback runs before the exit animation. The screen is only removed once that
		/// animation finishes.
		/// </summary>
		public virtual void ClosePopup(bool isCanceled)
		{
			if (tx.IsDismissed) {
				return;
			}
			tx.IsDismissed = true;
			MainButton.enabled = false;
			OptionalButton.enabled = false;
			if (tx.OnCloseAction != null)
			{
				tx.OnCloseAction.Invoke(tx, isCanceled);
			}

			SystemPopupAnimator.SetBool("Exit", true);
		}

		protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
		{
			// The back button closes the popup only when it is cancelable, and the close is then
			// reported as canceled.
			if (tx.IsCancelable)
			{
				ClosePopup(true);
			}
		}

		private void OnExitAnimationFinished()
		{
			StartCoroutine(Client.Screens.CloseScreen(this));
		}
	}
}
