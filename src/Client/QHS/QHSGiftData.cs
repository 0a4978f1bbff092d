/*
 * Describes one gift received from another player: the giver's name and id, the amount, its index
 * and whether it was gifted back.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSGiftData
    {
        [JsonProperty("giver_first_name")]
        public string FirstName { get; set; }
        [JsonProperty("giver_facebook_id")]
        public string FacebookId { get; set; }
        /// <summary>
        /// Has no JsonProperty, so it stays null until code outside deserialization assigns a
        /// loaded picture.
        /// </summary>
        public Texture FacebookTexture { get; set;}
        [JsonProperty("amount")]
        public int Amount { get; set; }
        [JsonProperty("gift_index")]
        public int Index { get; set; }
        [JsonProperty("gifted_back")]
        public bool GiftedBack { get; set; }
    }
}
