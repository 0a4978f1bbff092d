/*
 * Result of a purchase check: the product id plus the player data returned with it.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSVerifyPurchaseData
    {
        [JsonProperty("product_id")]
        public string ProductId { get; private set; }
        [JsonProperty("player")]
        public QHSPlayerInfoData Player { get; private set; }
    }
}
