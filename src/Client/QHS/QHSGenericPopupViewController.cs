/*
 * Builds a popup from PopupData: title, message and buttons are hidden when their data is empty,
 * and each button click runs its optional action, then closes. ClosePopup runs once per showing
 * because of the IsDismissed guard. It disables both buttons, passes the cancel flag to
 * OnCloseAction and starts the exit animation; the screen closes when that animation finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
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
			// The base coroutine is started but not awaited; IsDismissed is reset so that reused
			// PopupData can close again.
			StartCoroutine(base.OnCreateScreen(bundle));
			PopupData.IsDismissed = false;
			yield return null;
		}

		protected override void initClassParams() {
			if (string.IsNullOrEmpty(PopupData.Title)){
				Title.gameObject.SetActive(false);
			}else{
				Title.text = PopupData.Title;
			}
			if (string.IsNullOrEmpty(PopupData.Message)){
				Message.gameObject.SetActive(false);
			}else
			{
				Message.text = PopupData.Message;
			}
			if (PopupData.MainButtonData == null) {
				MainButton.gameObject.SetActive (false);
			} else {
				MainButton.enabled = true;
				if (PopupData.MainButtonData.OnAction != null) {
					// The action runs before the close, so it still sees IsDismissed as false.
					MainButton.onClick.AddListener (() => {
						PopupData.MainButtonData.OnAction.Invoke(PopupData);
						ClosePopup (false);
					});
				} else {
					MainButton.onClick.AddListener(() => {
						ClosePopup(false);
					});
				}
                // Empty text keeps the label's existing text.
                if (!string.IsNullOrEmpty(PopupData.MainButtonData.Text)) {
                    MainButtonText.text = PopupData.MainButtonData.Text;
                }
			}
			if (PopupData.OptionalButtonData == null) {
				OptionalButton.gameObject.SetActive (false);
			} else {
				OptionalButton.enabled = true;
				if (PopupData.OptionalButtonData.OnAction != null) {
					OptionalButton.onClick.AddListener (() => {
						PopupData.OptionalButtonData.OnAction.Invoke(PopupData);
						ClosePopup (false);
					});
				} else {
					OptionalButton.onClick.AddListener(() => {
						ClosePopup(false);
					});
				}
				if (!string.IsNullOrEmpty(PopupData.OptionalButtonData.Text)) {
					OptionalButtonText.text = PopupData.OptionalButtonData.Text;
				}
			}
		}

		public virtual void ClosePopup(bool isCanceled)
		{
			// A second click or back press after dismissal is ignored.
			if (PopupData.IsDismissed) {
				return;
			}
			PopupData.IsDismissed = true;
			MainButton.enabled = false;
			OptionalButton.enabled = false;
			if (PopupData.OnCloseAction != null)
			{
				PopupData.OnCloseAction.Invoke(PopupData, isCanceled);
			}

			SystemPopupAnimator.SetBool("Exit", true);
		}

		protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
		{
			// Back closes only cancelable popups, and reports it as canceled.
			if (PopupData.IsCancelable)
			{
				ClosePopup(true);
			}
		}

		/// <summary>
		/// Removes the screen only after the exit animation has played.
		/// </summary>
		private void OnExitAnimationFinished()
		{
			StartCoroutine(Client.Screens.CloseScreen(this));
		}
	}
}
