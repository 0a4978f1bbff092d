/*
 * Asset-bundle version request carrying the slot asset version string under the same name as its
 * braced endpoint segment.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSSlotGameAssetBundleVersionServerRequest : QHSServerRequest
    {
        public QHSSlotGameAssetBundleVersionServerRequest(string slotAssetVersion) : base("/assets/versions/{slotAssetVersion}")
        {
            SlotAssetVersion = slotAssetVersion;
        }

        [JsonProperty("slotAssetVersion")]
        public string SlotAssetVersion {get; private set;}
    }
}
