/*
 * Store reply listing product identifiers, read from the skus array into a string list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSProductsListResponse : QHSServerResponse 
    {
        [JsonProperty("skus")]
        public List<string> ProductsList { get; private set; }
    }
}
