/*
 * Fields of the Android purchase JSON that QHSUnibillReceiptData parses from its "json" string.
 * Only marked members are mapped, and all setters are private, so values come only from
 * deserialization.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSUnibillerAndroidReceiptJsonData
    {
        [JsonProperty("orderId")]
        public string OrderId { get; private set; }
        [JsonProperty("packageName")]
        public string PackageName { get; private set; }
        [JsonProperty("purchaseTime")]
        public long PurchaseTime { get; private set; }
        [JsonProperty("purchaseState")]
        public int PurchaseState { get; private set; }
        [JsonProperty("purchaseToken")]
        public string PurchaseToken { get; private set; }
        [JsonProperty("developerPayload")]
        public string DeveloperPayload { get; private set; }
        [JsonProperty("productId")]
        public string ProductId { get; private set; }
    }
}
