namespace RENNOTIA.Client.QHS
{
    using System;
    using UnityEngine.Events;
    using Newtonsoft.Json;

    /// <summary>
    /// Receipt verification request; each store fills only its own receipt fields.
    /// </summary>
    public interface IQHSVerifyPurchaseRequest : ISGAsyncRequest, ISGServerRequest
    {
        /// <summary>
        /// Not tagged for JSON, unlike the fields below, which carry explicit wire names.
        /// </summary>
        QHSStoreItemData Item { get; set; }

        /// <summary>
        /// The Product-Id (sku)
        /// </summary>
        [JsonProperty("productID")]
        string ProductId { get; set; }

        /// <summary>
        /// Google Play receipt
        /// </summary>
        [JsonProperty("data")]
        string AndroidReceipt { get; set; }

        /// <summary>
        /// Google Play Receipt Signature
        /// </summary>
        [JsonProperty("signature")]
        string AndroidSignature { get; set; }

        /// <summary>
        /// Amazon User-Id
        /// </summary>
        [JsonProperty("userID")]
        string AmazonUserId { get; set; }

        /// <summary>
        /// Amazon Receipt-Id
        /// </summary>
        [JsonProperty("purchaseToken")]
        string AmazonReceiptId { get; set; }

        /// <summary>
        /// IOS receipt
        /// </summary>
        [JsonProperty("receipt")]
        string IOSReceipt { get; set; }

        /// <summary>
        /// Purchase token received Date UTC
        /// When the purchase token is created (according to device system clock).
        /// Represented as an ISO-8601 string.
        /// </summary>
        [JsonProperty("created_at")]
        string CreatedAt { get; set; }

        /// <summary>
        /// Used only when device_id is not deviceUniqueID
        /// String that identifies the device_id format that the app sends (e.g. advertisingID).
        /// </summary>
        [JsonProperty("device_id_format")]
        string DeviceIdFormat { get; set; }

        /// <summary>
        /// Used only when we don't save the token on device (in the current app version)
        /// If the device is not supported, pass advertisingID
        /// Currently must be string (UTF8 or unicode).
        /// </summary>
        [JsonProperty("device_id")]
        string DeviceId { get; set; }

    }
}
