/*
 * One purchasable store item from JSON. Id, cost, product id, credits and token are plain values.
 * The percent and flag members are nullable, so a key that is missing or null in the JSON reads as
 * null rather than 0 or false. All setters are private, so only deserialization fills them.
 */
using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSStoreItemData
    {
        [JsonProperty("id")]
        public int Id { get; private set; }
        [JsonProperty("cost")]
        public double Cost { get; private set; }
        [JsonProperty("type")]
        public int Type { get; private set; }
        [JsonProperty("base_credits")]
        public long BaseCredits { get; private set; }
        [JsonProperty("credits")]
        public long Credits { get; private set; }
        [JsonProperty("product_id")]
        public string ProductId { get; private set; }
        [JsonProperty("token")]
        public string Token { get; private set; }
        /// <summary>
        /// Null here means "not given", which differs from an explicit 0.
        /// </summary>
        [JsonProperty("percent_bonus")]
        public float? PercentBonus { get; private set; }
        [JsonProperty("percent_off")]
        public float? PercentOff { get; private set; }
        [JsonProperty("extra_percent")]
        public float? ExtraPercent { get; private set; }
        [JsonProperty("extra_multiplier")]
        public float? ExtraMultiplier { get; private set; }
        /// <summary>
        /// For these flags, null and false are different values; a check such as == true treats
        /// both as not set.
        /// </summary>
        [JsonProperty("best_value")]
        public bool? BestValue { get; private set; }
        [JsonProperty("most_popular")]
        public bool? MostPopular { get; private set; }
        [JsonProperty("limit_one")]
        public bool? LimitOne { get; private set; }
    }
}
