/*
 * Read-only result of a purchase verification: product id and player data.
 */
namespace RENNOTIA.Client.QHS
{
    using Newtonsoft.Json;

    public interface IQHSVerifyPurchaseResponse : ISGServerResponse
    {
        string ProductId { get; }
        QHSPlayerInfoData Player { get; }
    }
}
