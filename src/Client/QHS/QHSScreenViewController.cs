using RENNOTIA.Client.QHS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Base (or abstract) UI Screen View Controller class.
    /// </summary>
    public abstract class QHSScreenViewController : QHSViewController, IScreen
    {
        #region -----[ Properties ]-----

        /// <summary>
        /// Set by pause and close, cleared by create and resume.
        /// </summary>
        protected bool IsPaused { get; set; }

        #endregion -----[ Properties ]-----

        #region -----[ Methods ]-----

        #region -----[ IScreen Implementation ]-----

        /// <summary>
        /// Creates the screen object.
        /// </summary>
        public void CreateScreen(Dictionary<string, object> bundle)
        {
            // The screen is parented to the client canvas and drawn on top before its create
            // coroutine starts.
            AddtoCanvas();
            IsPaused = false;
            ScreenData.Bundle = bundle;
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
            // Waits for the subclass close coroutine to end before the object is destroyed; a
            // close that never ends leaves the screen alive.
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

        /// <summary>
        /// Parents with worldPositionStays false so the screen keeps its layout values, and moves
        /// it last so it draws above the earlier screens.
        /// </summary>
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
        /// The back-button handler is registered on enable and removed on disable, so only active
        /// screens react to it.
        /// </summary>
        protected virtual void OnEnable()
        {
            Add<OnDeviceBackPressedEvent>(OnDeviceBackPressed, uint.MaxValue);
        }

        protected virtual void OnDisable()
        {
            Remove<OnDeviceBackPressedEvent>(OnDeviceBackPressed);
        }

        /// <summary>
        /// Closes this screen even while IsPaused is true, since no pause check is made.
        /// </summary>
        protected virtual void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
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
                QHSPopupService.PopupPriority.BuyCoins,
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
                supportedPopup.Add(QHSPopupService.PopupPriority.HotOffer);
                supportedPopup.Add(QHSPopupService.PopupPriority.HappyHour);
            }

            if (Client.AppData.ConfigData.Tournament.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.Tournament);
            }

            if (Client.AppData.ConfigData.Jackpot.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.JackpotWinner);
            }

            if (Client.AppData.ConfigData.Missions.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.LuckyChestIntroduction);
            }

            if (Client.AppData.ConfigData.Rewards.enabled)
            {
                supportedPopup.Add(QHSPopupService.PopupPriority.LuckyChestRewards);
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
