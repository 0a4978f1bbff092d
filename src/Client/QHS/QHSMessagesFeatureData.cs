/*
 * Deserialized lobby message list. The constructor creates an empty list so LobbyMessages is not
 * null when the payload has no lobby key; otherwise Json.NET fills it from the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    [JsonObject ("messages", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSMessagesFeatureData : SGRecordKeyObject
    {
        public QHSMessagesFeatureData()
        {
            LobbyMessages = new List<QHSPopupData>();
        }

        [JsonProperty ("lobby")]
        public List<QHSPopupData> LobbyMessages
        {
            get;
            private set;
        }
    }
}
