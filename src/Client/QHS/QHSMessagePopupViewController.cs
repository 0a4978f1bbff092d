/*
 * Shows a popup filled from PopupData (title, message, footer, an optional main button and an
 * optional countdown) and reports an impression and a click to analytics. OnCreateScreen starts
 * the base creation coroutine, clears the dismissed flag and reports the impression, while
 * initClassParams hides each assigned text or button whose data is empty and wires the main
 * button's click. Each of the three button handlers records which button was pressed and then
 * calls ClosePopup. ClosePopup reports the click, marks the data dismissed, runs the close
 * callback and sets the animator's Exit flag. The screen itself is closed only when
 * OnExitAnimationFinished runs.
 */
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS {
    /// <summary>
    /// A popup with a single text message for the player.
    /// </summary>
    public class QHSMessagePopupViewController : QHSPopupViewController {
        #region Constants

        public const string AssetName = "MOTDPopup";
        public const string KeyBundlePopupData = "PopupData";
        #endregion

        /// <summary>
        /// Only the value stored in m_eButtonClicked uses these; it is passed to the click event
        /// that ClosePopup reports.
        /// </summary>
        public enum eMessageOfTheDayButtons
        {
            Close,
            Right,
            Left,
        }

        #region Inspector Properties

        [SerializeField]
        private Animator SystemPopupAnimator;
        [SerializeField]
        private Image TimerImageObject;
        [SerializeField]
        private QHSTimer Timer;
        [SerializeField]
        private Button MainButton;
        [SerializeField]
        private Button CloseButton;
        [SerializeField]
        private Text MainButtonText;
        [SerializeField]
        private Text TitleText;
        [SerializeField]
        private Text MainMessageText;
        [SerializeField]
        private Text TimeIntervalMessageText;

        #endregion
        /// <summary>
        /// Starts as Close, so a back-button close, which does not set this field, reports Close
        /// unless a button handler set it first.
        /// </summary>
        private eMessageOfTheDayButtons m_eButtonClicked = eMessageOfTheDayButtons.Close;

        protected override System.Collections.IEnumerator OnCreateScreen (Dictionary<string, object> bundle)
        {
            Log("QHSMessagePopupViewController OnCreateScreen");

            // The base coroutine is started rather than yielded, so this method goes on once the
            // base reaches its first yield and does not wait for the rest of it.
            StartCoroutine(base.OnCreateScreen(bundle));
            
            // ClosePopup returns at once while IsDismissed is true, so a PopupData object that was
            // dismissed before would otherwise make every close do nothing.
            PopupData.IsDismissed = false;
 
            //notify UpSight about the popup impression
            Client.Analytics.ReportEvent(new Assets.Sources.SG.Client.QHS.Services.Analytics.UpSight.Events.QHSMessageOfTheDayImpressionUpSightEvent(PopupData.Title, Timer == null ? 0 : Timer.TotalSecondsRemaining, PopupData.PopupId));

            yield return null;
        }

        /// <summary>
        /// Each inspector reference is checked before use, so an unassigned one is skipped, and an
        /// empty string or missing button data hides that element instead of showing a blank.
        /// </summary>
        protected override void initClassParams() {

            if (TitleText) {
                if (string.IsNullOrEmpty(PopupData.Title)) {
                    TitleText.gameObject.SetActive(false);
                } else {
                    TitleText.text = PopupData.Title;
                }
            }

            if (MainMessageText) {
                if (string.IsNullOrEmpty(PopupData.Message)) {
                    MainMessageText.gameObject.SetActive(false);
                } else {
                    MainMessageText.text = PopupData.Message;
                }
            }

            if (TimeIntervalMessageText) {
                if (string.IsNullOrEmpty(PopupData.Footer)) {
                    TimeIntervalMessageText.gameObject.SetActive(false);
                } else {
                    TimeIntervalMessageText.text = PopupData.Footer;
                }
            }

            if (MainButton) {
                if (PopupData.MainButtonData == null) {
                    MainButton.gameObject.SetActive(false);
                } else {
                    // ClosePopup disables the button, so it is enabled again whenever the popup is
                    // set up with button data.
                    MainButton.enabled = true;

                    //setup button click on action (if exist)
                    if (PopupData.MainButtonData.OnAction != null) {
                        // With an OnAction, the action receives the PopupData first, and
                        // OnMainButtonClicked then closes the popup.
                        MainButton.onClick.AddListener(() => {
                            PopupData.MainButtonData.OnAction.Invoke(PopupData);
                            OnMainButtonClicked();
                        });
                    } else {  //or add custom main button click handler
                        MainButton.onClick.AddListener(() => {
                            OnMainButtonClicked();
                        });
                    }

                    //setup button text if needed
                    if (MainButtonText && !string.IsNullOrEmpty(PopupData.MainButtonData.Text)) {
                        // An empty button text keeps whatever text the button label already has.
                        MainButtonText.text = PopupData.MainButtonData.Text;
                    }

                }
            }

            //setup the timer
            if (Timer) {
                // The countdown starts only for a positive SecondsLeft; a null, zero or negative
                // value hides the timer image instead, if that image is assigned.
                if (PopupData.SecondsLeft != null && PopupData.SecondsLeft.Value > 0)  {
                    Timer.SetTime((long)PopupData.SecondsLeft, OnTimerFinished);

                } else if(TimerImageObject) {

                    TimerImageObject.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Called when the main button is clicked.
        /// </summary>
        public virtual void OnMainButtonClicked()
        {
            // The main button is recorded as Left.
            m_eButtonClicked = eMessageOfTheDayButtons.Left;
            ClosePopup(false);
        }

        public void OnCloseButtonClicked()
        {
            m_eButtonClicked = eMessageOfTheDayButtons.Close;
            ClosePopup(false);
        }

        public void OnOptionalButtonClicked()
        {
            // The optional button is recorded as Right.
            m_eButtonClicked = eMessageOfTheDayButtons.Right;
            ClosePopup(false);
        }

        /// <summary>
        /// Close the popup.
        /// </summary>
        /// <param name="isCanceled">true if the player hit the close button.  False if they clicked one of the provided buttons.</param>
        public virtual void ClosePopup(bool isCanceled)
        {
            // This guard makes a second close do nothing, so the click is reported and
            // OnCloseAction runs only once per showing.
            if (PopupData.IsDismissed) {
                return;
            }
            // Disabling the main button stops further clicks while the exit animation plays.
            if (MainButton) {
                MainButton.enabled = false;
            }
            // The click event reads m_eButtonClicked, which the calling handler set just before.
            updateClickUpSight();

            PopupData.IsDismissed = true;

            // isCanceled is true only on the back-button path; the button handlers pass false.
            if (PopupData.OnCloseAction != null) {
                PopupData.OnCloseAction.Invoke(PopupData, isCanceled);
            }

            // Setting Exit starts the exit animation, and the screen is closed later, in
            // OnExitAnimationFinished.
            SystemPopupAnimator.SetBool("Exit", true);
        }

        /// <summary>
        /// Called when the device's back button is pressed.
        /// </summary>
        protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt) {
            // A popup that is not cancelable ignores the device back button entirely.
            if (PopupData.IsCancelable) {
                ClosePopup(true);
            }
        }

        private void OnExitAnimationFinished() {
            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        private void OnTimerFinished() {
            Log("OnTimerFinished");
        }



        private void updateClickUpSight() {
            Client.Analytics.ReportEvent(new Assets.Sources.SG.Client.QHS.Services.Analytics.UpSight.Events.QHSMessageOfTheDayClickUpSightEvent(PopupData.Title, Timer == null ? 0 : Timer.TotalSecondsRemaining, PopupData.PopupId, m_eButtonClicked));
        }
    }
}
