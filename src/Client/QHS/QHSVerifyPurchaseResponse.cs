/*
 * Purchase verification reply with the product id; its explicit interface member returns the
 * inherited Player.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSVerifyPurchaseResponse : QHSServerResponse, IQHSVerifyPurchaseResponse
    {
        [JsonProperty("product_id")]
        public string ProductId { get;  private set; }

        QHSPlayerInfoData IQHSVerifyPurchaseResponse.Player { get { return Player; } }
    }
}
