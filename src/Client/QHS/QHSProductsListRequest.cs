/*
 * Parameterless request for the shop SKU list at a fixed endpoint.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSProductsListRequest : QHSServerRequest
    {
        public QHSProductsListRequest() : base("/shop/skus")
        {
        }
    }
}
