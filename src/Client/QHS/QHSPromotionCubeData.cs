/*
 * Promotion cube entry from JSON with version, id, asset and action. Version is read from the key
 * spelled "verison".
 */
using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public struct QHSPromotionCubeData
    {
        [JsonProperty("verison")]
        public int Version { get; private set; }
        [JsonProperty("id")]
        public int Id { get; private set; }
        [JsonProperty("asset_name")]
        public string AssetName { get; private set; }
        /// <summary>
        /// As a struct, every assignment copies it, so changing Action on a copy leaves the
        /// original as it was.
        /// </summary>
        [JsonProperty("action")]
        public PromotionCubeAction Action { get; set; }
    }
}
