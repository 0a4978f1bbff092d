/*
 * Event carrying a notifications popup action string, set only through its constructor.
 */
using System;

namespace RENNOTIA.Client.QHS
{
    public class QHSNotificationsPopupActionReceivedEvent
    {
        public string Action { get; private set; }

        public QHSNotificationsPopupActionReceivedEvent(string action)
        {
            Action = action;
        }
    }
}
