/*
 * Game-settings request typed to expect a QHSGameSettingsResponse. The uuid is appended to the
 * path only when non-empty, so ab gives /game/settings/ab and null gives /game/settings. The body
 * reports the client's version code, repository, branch, slot asset version and manifest revision.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSGameSettingsRequest : QHSServerRequest<QHSGameSettingsResponse>, ISGAssetServiceManifestUpdateEvent
    {

        public QHSGameSettingsRequest(string uuid) : base("/game/settings" + (string.IsNullOrEmpty (uuid) ? string.Empty : "/" + uuid))
        {
            
        }

        /// <summary>
        /// These getters query Client each time serialization runs, so the body holds values
        /// current at send time, not at construction.
        /// </summary>
        [JsonProperty("version")]
        protected string Version
        {
            get{ return Client.VersionCode.ToString(); }
        }

        [JsonProperty("repository")]
        protected string Fork
        {
            get{ return Client.Fork; }
        }

        [JsonProperty("branch")]
        protected string Branch
        {
            get{ return Client.Branch; }
        }

        [JsonProperty("slot_version")]
        protected string SlotVersion
        {
            get{ return Client.Slots.SlotAssetVersion; }
        }

        [JsonProperty("revision")]
        protected int Revision
        {
            get{ return Client.Assets.ManifestRevision; }
        }

        [JsonProperty("manifest")]
        public SGAssetServiceManifest Manifest
        {
            get;  private set;
        }
    }
}
