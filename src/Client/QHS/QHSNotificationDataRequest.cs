/*
 * Local-notification fetch request whose path embeds the player id directly; for example, 42 gives
 * /local_notifications/get_local_notifications/42.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSNotificationDataRequest : QHSServerRequest
    {
        public QHSNotificationDataRequest(int playerID) : base(string.Format("/local_notifications/get_local_notifications/{0}", playerID))
        {
            
        }
    }
}
