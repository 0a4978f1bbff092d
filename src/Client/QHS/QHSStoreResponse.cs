/*
 * Store reply carrying the special offer payload alongside the shared fields.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSStoreResponse : QHSServerResponse
	{
		[JsonProperty("special_offer")]
		public QHSSpecialOfferFeatureData SpecialOfferFeatureData { get;  private set; }
	}
}
