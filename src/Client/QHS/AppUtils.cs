/*
 * Routes a user's help request. When the account may contact support, a ContactUs screen carrying
 * the context in its Bundle is queued as a popup. Otherwise, when the support page is allowed, the
 * request is logged and reported to analytics, and the configured support URL opens in the
 * platform browser. When neither is allowed, nothing happens.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    class AppUtils
    {
        public static void ContactUsOrSupport(IQHSClient client, QHSSupportContext context) 
        {
            if (client.Account.CanContactUs())
            {
                StartScreenParams screenParams = new StartScreenParams("ContactUs", false, false, false, false);
                screenParams.Bundle = new Dictionary<string, object>();
                screenParams.Bundle.Add("Context", context);

                client.Popups.AddPopup(QHSPopupService.PopupPriority.Other, screenParams);
            }
            else if (client.Account.CanAccessSupportPage())
            {
                client.Logger.Log("New upsight event for user help created. context:" + context.ToString());
                client.Analytics.ReportEvent(new QHSUserHelpUpSightEvent(context));
                string url = client.AppData.GameSettings.SupportPageURL;
                Application.OpenURL(url);
            }
        }
    }
}
