/*
 * Theme reference from JSON with a URL and an asset name.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSThemeData
    {
        public QHSThemeData()
        {
            // AssetName is "" when the JSON lacks "asset_name", while ThemeUrl stays null in that
            // case.
            this.AssetName = string.Empty;
        }

        [JsonProperty("theme_url")]
        public string ThemeUrl { get; private set; }
        [JsonProperty("asset_name")]
        public string AssetName { get; private set; }
    }
}
