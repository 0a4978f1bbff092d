/*
 * Holds local notification definitions as a map from string keys to arrays of entries, each with
 * an id, title, text and integer timer. Opt-in serialization on the outer type binds only the
 * mapping field.
 */
using Newtonsoft.Json;
using System.Collections.Generic;


namespace RENNOTIA.Client.QHS
{
    [JsonObject("local_notifications", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSNotificationResponse : SGRecordKeyObject
    {

        [JsonProperty("mapping")]
        public Dictionary<string, QHSNotificationDataInstance[]> NotificationsDataInstances;

    }

    /// <summary>
    /// This type is not marked opt-in, but each of its fields already carries an explicit JSON
    /// name.
    /// </summary>
    public class QHSNotificationDataInstance 
    {
        [JsonProperty("id")]
        public string NotificationID;

        [JsonProperty("title")]
        public string Title;

        [JsonProperty("text")]
        public string Text;

        [JsonProperty("timer")]
        public int Timer;
    }
}
