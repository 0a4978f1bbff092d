/*
 * Holds one player who asked for help. Name and id come from JSON, and FacebookTexture is filled
 * in separately.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSAskedForHelpData
    {
        [JsonProperty("first_name")]
        public string FirstName { get; set; }
        [JsonProperty("facebook_id")]
        public string FacebookId { get; set; }
        public Texture FacebookTexture { get; set; }
    }
}
