/*
 * Shows a generic system popup from PopupData: a message and up to two buttons. A button is hidden
 * when its data is null; otherwise a tap runs its action and then closes the popup. ClosePopup
 * acts once per showing, guarded by IsDismissed. It disables both buttons, calls the close
 * callback with the cancel flag, and starts the exit animation, whose end closes the screen. The
 * device back button closes the popup as a cancel only when the data allows it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{

    public class QHSSystemPopupViewController : QHSPopupViewController
    {
        //Constants
        public const string AssetName = "SystemPopup";
        public const string KeyBundlePopupData = "PopupData";

        [SerializeField]
        private Text MainButtonText;

        [SerializeField]
        private Text OptionalButtonText;

        [SerializeField]
        private Text Message;

        [SerializeField]
        private Button MainButton;

        [SerializeField]
        private Button OptionalButton;

        [SerializeField]
        private Animator SystemPopupAnimator;

        //Public Functions

        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle) {
			// The base coroutine is started, not awaited, so it runs up to its first yield. Then
			// IsDismissed is reset, which lets ClosePopup act again for this data.
			StartCoroutine (base.OnCreateScreen (bundle));
			PopupData.IsDismissed = false;

            yield return null;
        }

        protected override void initClassParams()
        {
            if (string.IsNullOrEmpty(PopupData.Message))
            {
                Message.gameObject.SetActive(false);
            }
            else
            {
                Message.text = PopupData.Message;
            }

            if (PopupData.MainButtonData == null)
            {
                MainButton.gameObject.SetActive(false);
            }
            else
            {
                // Re-enabled because ClosePopup disables both buttons.
                MainButton.enabled = true;
                

                    //Add listeners
                if (PopupData.MainButtonData.OnAction != null)
                {
                    MainButton.onClick.AddListener(() =>
                    {
                        // The action runs with a null argument before the close, while the popup
                        // is still undismissed.
                        PopupData.MainButtonData.OnAction.Invoke(null);

                            ClosePopup(false);
                    });
                }
                else
                {
                    MainButton.onClick.AddListener(() => {
                            ClosePopup(false);
                    });
                }


                    //Set text
                if (!string.IsNullOrEmpty(PopupData.MainButtonData.Text))
                {
                    MainButtonText.text = PopupData.MainButtonData.Text;
                }
            }

            if (PopupData.OptionalButtonData == null)
            {
                OptionalButton.gameObject.SetActive(false);
            }
            else
            {
                OptionalButton.enabled = true;

                if (PopupData.OptionalButtonData.OnAction != null)
                {
                    OptionalButton.onClick.AddListener(() =>
                    {
                        PopupData.OptionalButtonData.OnAction.Invoke(null);

                            ClosePopup(false);
                    });
                }
                else
                {
                    OptionalButton.onClick.AddListener(() => {
                        ClosePopup(false);
                    });
                }


                //Set text
                if (!string.IsNullOrEmpty(PopupData.OptionalButtonData.Text))
                {
                    OptionalButtonText.text = PopupData.OptionalButtonData.Text;
                }
            }
        }

        public virtual void ClosePopup(bool isCanceled)
        {
            // Later calls in the same showing do nothing, for example a button tap followed by a
            // back press.
            if (PopupData.IsDismissed)
            {
                return;
            }
            PopupData.IsDismissed = true;
            MainButton.enabled = false;
            OptionalButton.enabled = false;

            // Gets the data and the cancel flag: false for button taps, true for the back button.
            if (PopupData.OnCloseAction!=null)
            {
            PopupData.OnCloseAction.Invoke(PopupData, isCanceled);
            }

            SystemPopupAnimator.SetBool("Exit", true);
        }

        protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
        {
            // A non-cancelable popup ignores the back button.
            if(PopupData.IsCancelable)
            {
            ClosePopup(true);
        }
        }

        //Private Functions
        private void OnExitAnimationFinished()
        {
            // The end of the exit animation completes the screen close that ClosePopup began.
            StartCoroutine(Client.Screens.CloseScreen(this));
        }
    }

}
