/*
 * Game-settings reply carrying the settings, a uuid and an asset manifest, and implementing the
 * manifest-update and uuid event interfaces so it can serve as either event.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSGameSettingsResponse : QHSServerResponse, ISGAssetServiceManifestUpdateEvent, ISGUUIDEvent
    {
        public QHSGameSettingsData GameSettingsData
        {
            get { return m_gameSettingsData; }
            private set { m_gameSettingsData = value; }
        }

        /// <summary>
        /// The JSON attribute is on this private field, not on the property, so the deserializer
        /// writes here and GameSettingsData only reads it back.
        /// </summary>
        [JsonProperty("settings")]
        private QHSGameSettingsData m_gameSettingsData;

        [JsonProperty("uuid")]
        public string UUID { get; private set; }

        [JsonProperty("manifest")]
        public SGAssetServiceManifest Manifest { get; private set; }
    }
}
