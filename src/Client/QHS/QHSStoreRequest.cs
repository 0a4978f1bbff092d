/*
 * Shop-items request with the player id in the path. Json.NET's ShouldSerialize naming convention
 * omits shopType whenever it equals BuyCoins, the default argument.
 */
using RENNOTIA.Client;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSStoreRequest : QHSServerRequest
    {
        [JsonProperty("shopType")]
        private StoreTypes mStoreType;

        public QHSStoreRequest(int playerId, StoreTypes storeType = StoreTypes.BuyCoins) : base(string.Format("/shop/items/{0}", playerId))
        {
            mStoreType = storeType;
        }

        public bool ShouldSerializemStoreType()
        {
            return mStoreType != StoreTypes.BuyCoins;
        }
    }
}
