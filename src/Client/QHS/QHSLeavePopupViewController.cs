/*
 * Drives a leave-confirmation popup through the Animator's "Enter" and "Exit" bools and tracks
 * whether it is shown. OpenLeavePopup sets Enter, and either answer sets Exit. The exit
 * animation's end callback clears both bools and the shown flag, so the popup can open again.
 */
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    using UnityEngine;
    public class QHSLeavePopupViewController : QHSViewController {
        private bool m_isPopUpShown;

        private Animator SystemPopupAnimator;

        //Properties

        public bool IsPopUpShown
        {
            get { return m_isPopUpShown; }
            set { m_isPopUpShown = value; }
        }

        //Update & Main

        void Awake()
        {
            SystemPopupAnimator = gameObject.GetComponent<Animator>();

        }

        void Start () {
			InitializeController ();

		}

        private void InitializeController()
        {
            IsPopUpShown = false;
		}


        public void OpenLeavePopup()
        {
            IsPopUpShown = true;
            SystemPopupAnimator.SetBool("Enter", true);
        }

        // ui hooks

        public void OnYesClicked()
        {
            // Quit comes first. ClosePopup still sets Exit afterwards, which matters wherever Quit
            // does not end the app, such as in the Unity editor.
            Application.Quit ();
            ClosePopup ();
        }

        public void OnNoClicked()
        {
            ClosePopup ();
		}

        void ClosePopup()
        {
            SystemPopupAnimator.SetBool("Exit", true);
		}

        public void OnExitAnimationFinished()
        {
            IsPopUpShown = false;
            SystemPopupAnimator.SetBool("Enter", false);
            SystemPopupAnimator.SetBool("Exit", false);
        }
    }
}
