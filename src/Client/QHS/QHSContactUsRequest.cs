/*
 * Builds a contact-us request whose PostData carries the form fields, the caller's version, and
 * the client's platform, operating system and device model. The outer request keeps the player id
 * under a JSON name that matches the braced endpoint segment. The nested data object holds the
 * full payload, and because it is OptIn, only its JsonProperty-marked private fields are written.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSContactUsRequest : QHSServerRequest
    {
        [JsonProperty("playerId")]
        private int playerId;

        public QHSContactUsRequest(string subject, string details, string name, string email, int playerId, string version): base("/zendesk/add_ticket/{playerId}")
        {
            this.playerId = playerId;
            // Platform comes from the client's device service as text; OS and device model are
            // filled inside the data constructor.
            PostData = new QHSContactUsRequestData(subject, details, name, email, playerId, version, Client.Device.LegacyPlatform.ToString());
        }

        [JsonObject(MemberSerialization.OptIn)]
        public class QHSContactUsRequestData : Object
        {
            [JsonProperty("subject")]
            private string subject;

            [JsonProperty("body")]
            private string details;

            [JsonProperty("name")]
            private string name;

            [JsonProperty("email")]
            private string email;

            [JsonProperty("playerId")]
            private int playerId;

            [JsonProperty("version")]
            private string version;

            [JsonProperty("OSVersion")]
            private string OSVersion;

            [JsonProperty("device")]
            private string device;

            [JsonProperty("platform")]
            private string platform;

            public QHSContactUsRequestData(string subjectData, string detailsData, string nameData, string emailData, int playerIdData, string versionData, string platformData)
            {
                subject = subjectData;
                // Each newline character is replaced by the two characters backslash and n, so a
                // multi-line body becomes a single line of text. A null detailsData throws
                // NullReferenceException here.
                details = detailsData.Replace ("\n", "\\n");
                name = nameData;
                email = emailData;
                playerId = playerIdData;
                version = versionData;
                platform = platformData;     
                // Both values are read from Unity's SystemInfo at construction time, not passed in
                // by the caller.
                OSVersion = SystemInfo.operatingSystem;
                device = SystemInfo.deviceModel;
            }
        }

    }
}
