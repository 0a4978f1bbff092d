/*
 * Purchase receipt sent through JSON, holding the store item, its store, product and user ids, and
 * the platform receipt data. OptIn means only marked members are read or written. Setting Json
 * keeps the raw string and also parses it with the QHSClient serializer into AndroidReceipt, so
 * that field is filled as a side effect of deserializing "json".
 */
using Newtonsoft.Json;
namespace RENNOTIA.Client.QHS
{
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSUnibillReceiptData
    {
        /// <summary>
        /// Unmarked under OptIn; it is reached only through Json.
        /// </summary>
        private string mRawAndroidJson;

        [JsonProperty("StoreItem")]
        public QHSStoreItemData Item{ get; set; }

        [JsonProperty("Store")]
        public QHSStoreData Store { get; set; }

        [JsonProperty("productId")]
        public string ProductId { get; set; }

        [JsonProperty("isSandBox")]
        public bool isSandBox { get; private set; }

        [JsonProperty("userId")]
        public string UserId { get; private set; }

        [JsonProperty("receiptId")]
        public string ReceiptId { get; private set; }

        /// <summary>
        /// Order 0, with Signature at Order 1, makes the raw json come before the signature when
        /// serialized.
        /// </summary>
        [JsonProperty("json", Order = 0)]
        public string Json
        {
            get
            {
                return this.mRawAndroidJson;
            }
            set
            {
                // A null value is ignored and leaves the earlier raw string and AndroidReceipt
                // unchanged.
                if (value != null)
                {
                    this.mRawAndroidJson = value;
                    // Requires the QHSClient singleton and its Serializer to exist whenever a
                    // non-null json value is assigned, including during deserialization.
                    this.AndroidReceipt = SGMonoBehaviourSingleton<QHSClient>.Instance.Serializer.Deserialize<QHSUnibillerAndroidReceiptJsonData>(this.mRawAndroidJson);
                }
            }
        }
        /// <summary>
        /// Not marked JsonProperty, so it is never written out; it comes back only by re-parsing
        /// Json.
        /// </summary>
        public QHSUnibillerAndroidReceiptJsonData AndroidReceipt { get; private set; }
        [JsonProperty("signature", Order = 1)]
        public string Signature { get; private set; }
        [JsonProperty("in_app")]
        public string IOSReceipt { get; set; }
    }
}
