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
			// The base coroutine runs on its own and isn't awaited. IsDismissed is reset right
			// away, before the popup is closed again.
			StartCoroutine (base.OnCreateScreen (bundle));
			tx.IsDismissed = false;

            yield return null;
        }

        /// <summary>
        /// Each button left without data is hidden. A button with data always closes the popup
        /// after running its optional action.
        /// </summary>
        protected override void initClassParams()
        {
            if (string.IsNullOrEmpty(tx.Message))
            {
                Message.gameObject.SetActive(false);
            }
            else
            {
                Message.text = tx.Message;
            }

            if (tx.MainButtonData == null)
            {
                MainButton.gameObject.SetActive(false);
            }
            else
            {
                MainButton.enabled = true;
                

                    //Add listeners
                if (tx.MainButtonData.OnAction != null)
                {
                    MainButton.onClick.AddListener(() =>
                    {
                        // The action runs before ClosePopup, so it happens before OnCloseAction is
                        // called with isCanceled false.
                        tx.MainButtonData.OnAction.Invoke(null);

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
                if (!string.IsNullOrEmpty(tx.MainButtonData.Text))
                {
                    MainButtonText.text = tx.MainButtonData.Text;
                }
            }

            if (tx.OptionalButtonData == null)
            {
                OptionalButton.gameObject.SetActive(false);
            }
            else
            {
                OptionalButton.enabled = true;

                if (tx.OptionalButtonData.OnAction != null)
                {
                    OptionalButton.onClick.AddListener(() =>
                    {
                        tx.OptionalButtonData.OnAction.Invoke(null);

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
                if (!string.IsNullOrEmpty(tx.OptionalButtonData.Text))
                {
                    OptionalButtonText.text = tx.OptionalButtonData.Text;
                }
            }
        }

        /// <summary>
        /// isCanceled is true only for a device back press. Button clicks pass false.
        /// </summary>
        public virtual void ClosePopup(bool isCanceled)
        {
            if (tx.IsDismissed)
            {
                return;
            }
            tx.IsDismissed = true;
            MainButton.enabled = false;
            OptionalButton.enabled = false;

            if (tx.OnCloseAction!=null)
            {
            tx.OnCloseAction.Invoke(tx, isCanceled);
            }

            SystemPopupAnimator.SetBool("Exit", true);
        }

        protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
        {
            // A popup that isn't cancelable ignores the back key, so the player has to press a
            // button.
            if(tx.IsCancelable)
            {
            ClosePopup(true);
        }
        }

        //Private Functions
        private void OnExitAnimationFinished()
        {
            StartCoroutine(Client.Screens.CloseScreen(this));
        }
    }

}
