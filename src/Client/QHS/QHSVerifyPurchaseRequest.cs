/*
 * Purchase-verification request that wraps a store item and carries receipt details for several
 * stores through plain get/set properties. Only when sendToken is true does it add the item token
 * and a key hashed from the player id and that token; otherwise both stay null. The player id is
 * appended straight to the path.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSVerifyPurchaseRequest : QHSServerRequest, ISGAsyncRequest, ISGServerRequest, IQHSVerifyPurchaseRequest
    {
        private QHSStoreItemData mItem;
        private string mAndroidReceipt;
        private string mAmazonUserId;
        private string mAmazonReceiptId;
        private string mAndroidSignture;
        private string mProductId;
        private string mCreatedDate;
        private string mDeviceIdFormat;
        private string mDeviceId;
        private string mIOSReceipt;

        public QHSVerifyPurchaseRequest (QHSStoreItemData item, int playerId, bool sendToken) : base ("/shop/verify/mobile/" + playerId)
        {
            // item.Token is read only in this branch; a null item with sendToken true throws
            // NullReferenceException here, while a null item without the token is simply stored.
            if (sendToken)
            {
                Key = GenerateKey (playerId, item.Token);
                Token = item.Token;
            }

            mItem = item;
        }

        [JsonProperty ("key")]
        protected string Key
        {
            get;
            private set;
        }

        [JsonProperty ("token")]
        protected string Token
        {
            get;
            private set;
        }

        protected string GenerateKey (int playerID, string token)
        {
            // The player id is appended as decimal text: id 42 with token abc hashes the prefix
            // followed by 42abc. A null token contributes nothing to the concatenation.
            string stringToHash = "SERVER_KEY_SALT_PLACEHOLDER" + playerID + token;
            return stringToHash.Md5Sum ();
        }

        /// <summary>
        /// Item and the receipt fields below carry no JsonProperty attribute. They are set after
        /// construction through these setters and simply mirror their backing fields.
        /// </summary>
        public QHSStoreItemData Item
        {
            get{ return mItem; }
            set{ mItem = value; }
        }

        public string AndroidReceipt 
        {
            get{ return mAndroidReceipt; }
            set{ mAndroidReceipt = value; }
        }

        public string AmazonUserId 
        {
            get{ return mAmazonUserId; }
            set{ mAmazonUserId = value; }
        }

        public string AmazonReceiptId 
        {
            get{ return mAmazonReceiptId; }
            set{ mAmazonReceiptId = value; }
        }

        public string AndroidSignature 
        {
            get{ return mAndroidSignture; }
            set{ mAndroidSignture = value; }
        }

        public string ProductId 
        {
            get{ return mProductId; }
            set{ mProductId = value; }
        }

        public string IOSReceipt 
        {
            get{ return mIOSReceipt; }
            set{ mIOSReceipt = value; }
        }



        public string CreatedAt 
        {
            get{ return mCreatedDate; }
            set{ mCreatedDate = value; }
        }

        public string DeviceIdFormat
        {
            get{ return mDeviceIdFormat; }
            set{ mDeviceIdFormat = value; }
        }

        public string DeviceId
        {
            get{ return mDeviceId; }
            set{ mDeviceId = value; }
        }
    }
}
