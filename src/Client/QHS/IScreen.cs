/*
 * Declares a screen's lifecycle: create and resume with key-value bundles, pause, close and
 * destroy its object, plus which popup priorities it accepts.
 */
namespace RENNOTIA.Client.QHS
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;

    public interface IScreen
    {
        void CreateScreen(Dictionary<string, object> bundle);

        void ResumeScreen(Dictionary<string, object> returnBundle);

        void PauseScreen();

        void CloseScreen();

        void DestroyGameObject();

        List<QHSPopupService.PopupPriority> SupportedPopups();

        GameObject GetGameObjectOfScreen();
    }
}
