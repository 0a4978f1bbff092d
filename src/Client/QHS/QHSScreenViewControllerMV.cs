using RENNOTIA.Client.QHS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Controller of a screen that can be opened from the "naviation stack".
    /// </summary>
    public class QHSScreenViewControllerMV<TModel, TView> : QHSViewController<TModel, TView>, IScreen 
        where TModel : SGUIViewModel < TModel>, new()
        where TView : SGUIView<TModel>
    {
        #region -----[ Properties ]-----

        protected bool IsPaused { get; set; }

        #endregion -----[ Properties ]-----

        #region -----[ Methods ]-----

        #region -----[ IScreen Implementation ]-----

        /// <summary>
        /// Creates the screen object.
        /// </summary>
        public void CreateScreen(Dictionary<string, object> bundle)
        {
            AddtoCanvas();
            IsPaused = false;
            StartCoroutine(OnCreateScreen(bundle));
        }

        /// <summary>
        /// Called after instantiation when screen is created.
        /// </summary>
        protected virtual IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {
            yield return null;
        }

        /// <summary>
        /// Called after resuming the screen.
        /// </summary>
        public void ResumeScreen(Dictionary<string, object> returnBundle)
        {
            IsPaused = false;
            StartCoroutine(OnResumeScreen(returnBundle));
        }

        /// <summary>
        /// Called after resuming the screen.
        /// </summary>
        protected virtual IEnumerator OnResumeScreen(Dictionary<string, object> returnBundle)
        {
            yield return null;
        }

        /// <summary>
        /// Called before pausing the screen, regardless if going to another screen or fading in place.
        /// </summary>
        public void PauseScreen()
        {
            IsPaused = true;
            StartCoroutine(OnPauseScreen());
        }

        /// <summary>
        /// Called before pausing the screen, regardless if going to another screen or fading in place.
        /// </summary>
        protected virtual IEnumerator OnPauseScreen()
        {
            yield return null;
        }

        public GameObject GetGameObjectOfScreen()
        {
            return gameObject;
        }

        /// <summary>
        /// Called on closing the screen once called into a navigation stack.
        /// </summary>
        public void CloseScreen()
        {
            IsPaused = true;
            StartCoroutine(InternalOnCloseScreen());
        }

        /// <summary>
        /// Called on closing the screen once called into a navigation stack.
        /// It will make no sense to return a value since the screen is already
        /// being destroyed.
        /// </summary>
        IEnumerator InternalOnCloseScreen()
        {
            // Waits for OnCloseScreen to finish before the object is destroyed.
            yield return StartCoroutine(OnCloseScreen());
            Destroy(gameObject);
            yield return null;
        }

        /// <summary>
        /// Called on closing the screen once called into a navigation stack.
        /// </summary>
        protected virtual IEnumerator OnCloseScreen()
        {            
            yield return null;
        }

        #endregion -----[ IScreen Implementation ]-----

        protected virtual void AddtoCanvas()
        {
            this.transform.SetParent(Client.Canvas.transform, false);
            this.transform.SetAsLastSibling();
        }

        public void DestroyGameObject()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Checked every frame; paused or closing screens ignore Escape, because IsPaused is set by
        /// pause and close.
        /// </summary>
        public virtual void Update ()
		{
            KeyPressedEventHandler();

		}

        private void KeyPressedEventHandler()
        {
			if (Input.GetKeyDown(KeyCode.Escape) && !IsPaused)
            {
                OnBackPressed();
            }
        }

        protected virtual void OnBackPressed()
        {
            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        /// <summary>
        /// Return a list of supported popups for this view
        /// </summary>
        public virtual List<QHSPopupService.PopupPriority> SupportedPopups()
        {
            List<QHSPopupService.PopupPriority> supportedPopup = new List<QHSPopupService.PopupPriority>() {
                QHSPopupService.PopupPriority.MustUpdate,
                QHSPopupService.PopupPriority.Error,
                QHSPopupService.PopupPriority.Info,
                QHSPopupService.PopupPriority.BonusLink,
                QHSPopupService.PopupPriority.Unlocked,
                QHSPopupService.PopupPriority.OutOfCoins,
                QHSPopupService.PopupPriority.Other
            };

            if (Client.AppData.ConfigData.DailyBonus.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.DailyBonus);
            }

            if (Client.AppData.ConfigData.LevelUp.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.LevelUp);
            }

            if (Client.AppData.ConfigData.Sale.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.SpecialOffer);
            }

            if (Client.AppData.ConfigData.Tournament.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.Tournament);
            }

            if (Client.AppData.ConfigData.Jackpot.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.JackpotWinner);
            }

            if (Client.AppData.ConfigData.Messages.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.MessageOfTheDay);
            }

            if (Client.AppData.ConfigData.Notifications.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.AllowNotification);
            }

            return supportedPopup;
        }
        #endregion -----[ Properties ]-----
    }
}
