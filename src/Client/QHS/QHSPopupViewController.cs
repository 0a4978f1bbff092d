/*
 * Builds a server-driven popup screen. On creation it reads a QHSPopupData from the bundle, then
 * wires each button's OnAction event from its list of named actions. A "link" action adds a
 * listener that opens the URL from the action's params, and a "dismiss" action adds one that
 * reports the dismissal to the server with the player, popup and type ids. Subclasses extend setup
 * through initButtonActions and initClassParams, which run in that order before the base screen
 * creation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using System;

namespace RENNOTIA.Client.QHS
{
    public class QHSPopupViewController : QHSScreenViewController
    {
        public const string ButtonActionNameLink = "link";
        public const string ButtonActionNameDismiss = "dismiss";
        public const string ButtonActionParamURL = "url";
        public const string KeyBundlePopupData = "PopupData";

        protected QHSPopupData PopupData;


        /// <summary>
        /// Returns an empty list, unlike the base screen, so this view lists no popup priorities as
        /// supported.
        /// </summary>
        public override List<QHSPopupService.PopupPriority> SupportedPopups()
        {
            return new List<QHSPopupService.PopupPriority>() { };
        }

        /// <summary>
        /// The data must be read first, because initButtonActions relies on PopupData.
        /// </summary>
        protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle)
        {
            Log("QHSPopupViewController OnCreateScreen");
            ExtractData(bundle);
            initButtonActions();
            initClassParams();
            yield return base.OnCreateScreen(bundle);
        }

        private void ExtractData(Dictionary<string, object> bundle)
        {
            Log("QHSPopupViewController ExtractData");
            object value;
            // With no bundle or no PopupData key, PopupData keeps its earlier value and may still be
            // null, which makes initButtonActions throw.
            if (bundle != null && bundle.TryGetValue(KeyBundlePopupData, out value))
            {
                QHSPopupData temp = (QHSPopupData)value;
                // The reference check only skips reassigning the same object; the cast above
                // throws if the bundle value is not a QHSPopupData.
                if (temp != PopupData)
                {
                    PopupData = (QHSPopupData)value;
                }
            }
        }

        protected virtual void initButtonActions()
        {
            Log("QHSPopupViewController initButtonActions");
            foreach (QHSButtonData<QHSPopupData> button in PopupData.Buttons)
            {
                // Buttons that arrive without an event get a fresh one, so the AddListener calls
                // below have a target.
                if (button.OnAction == null)
                {
                    button.OnAction = new ButtonUnityEvent();
                }
                if (button.Actions != null)
                {
                    foreach (QHSButtonActionData action in button.Actions)
                    {
                        // Each action is checked against both names separately. A button listing
                        // both a link and a dismiss action gets two listeners, which run together
                        // when OnAction fires, and unknown names are ignored.
                        if (action.Name.Equals(ButtonActionNameLink))
                        {
                            string url;
                            if (action.ParamsDic != null && action.ParamsDic.TryGetValue(ButtonActionParamURL, out url))
                            {
                                // The lambda captures url, a fresh local for each action, so each
                                // link listener opens its own address.
                                button.OnAction.AddListener((QHSPopupData data) =>
                                {
                                    Log("QHSPopupViewController Application.OpenURL: " + url);

                                    Application.OpenURL(url);
                                });
                            }
                            else
                            {
                                // A link without a url param adds no listener. The problem is
                                // logged locally and reported as a handled exception, and setup
                                // goes on with the next action.
                                Exception ex = new Exception("No URL was found");
                                LogException(ex);
                                Client.Monitor.LogHandledException(ex);
                            }
                        }

                        if (action.Name.Equals(ButtonActionNameDismiss))
                        {
                            button.OnAction.AddListener((QHSPopupData data) =>
                            {
                                Log("QHSPopupViewController sendApprovalToServer");
                                sendApprovalToServer();
                            });
                        }
                    }
                }

            }
        }

        protected virtual void initClassParams()
        {
            Log("QHSPopupViewController initClassParams");
        }

        private void sendApprovalToServer()
        {
            // The success and failure callbacks only log, and the failure one also reports the
            // exception. PopupData is read when the click happens, so the ids sent are those held
            // at that moment.
            Client.ServerService.Send<QHSServerResponse>(
                new QHSDismissPopupRequest(Client.Account.PlayerId, PopupData.PopupId, PopupData.TypeId),
                null,
                (QHSServerResponse a) =>
                {
                    Log("QHSPopupViewController Dismiss A pproval sent To Server");
                },
                null,
                (Exception e) =>
                {
                    Log("QHSPopupViewController Dismiss Approval sent To Server Failed");
                    Client.Monitor.LogHandledException(e);
                }
            );
        }
    }
}
