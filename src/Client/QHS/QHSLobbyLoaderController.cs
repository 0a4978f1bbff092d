using static RENNOTIA.Client.QHS.Analytics;
using System.Collections.Generic;
using RENNOTIA.Client.QHS.Services;
using UnityEngine;
using UnityEngine.Events;
using System;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// QHS lobby loader controller. This screen is supposed to only instantiate a qhs lobby prefab for the ui to appear.
    /// We decided to do this for the case that we have additional UI popping up from the lobby, we can destroy it on the qhslobbycontroller's destruction.
    /// </summary>
    public class QHSLobbyLoaderController : QHSScreenViewController
    {
        public const string AssetName = "LobbyLoader";

        public override List<QHSPopupService.PopupPriority> SupportedPopups()
        {
            return new List<QHSPopupService.PopupPriority>();
        }

        void Start()
        {
            DoGotoLobby();
        }

        /// <summary>
        /// The slot interface is unloaded and reset before the lobby screen is started.
        /// </summary>
        void DoGotoLobby()
        {
            Log("DoGotoLobby");
            Client.SlotsService.Interface.Unload();
            Client.SlotsService.Interface.Reset();
            StartCoroutine(Client.Screens.StartScreen<QHSLobbyController>(new StartScreenParams(QHSLobbyController.AssetName, false, false, false, false)));
            // This runs right after the StartScreen coroutine is started, not after it completes.
            LobbyCreated();
        }

        public void LobbyCreated()
        {
            BroadcastLobbyLoaded();
            StartCoroutine(Client.Screens.CloseScreen(this));
        }

        protected virtual void BroadcastLobbyLoaded()
        {
            // Always reports the load context as back from a slot. It needs Slots to be non-null.
            var lobbyData = new QHSAnalyticsLobbyImperssionEvent(QHSLobbyLoadContext.BackFromSlot, DateTime.UtcNow, Client.SlotsService.Slots.Count, Client.SlotsService.TotalServerSlotsCount);
            Broadcast(lobbyData);
        }

        protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
        {
            Log("Back is disabled while lobby loader");
        }
    }
}
