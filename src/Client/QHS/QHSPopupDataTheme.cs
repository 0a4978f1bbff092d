/*
 * Popup styling read from JSON; only the name of the asset to use.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSPopupDataTheme
    {
        [JsonProperty("asset_name")]
        public string AssetName { get; set; }
    }
}
