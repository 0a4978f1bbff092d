/*
 * Reply carrying only the promotion cube payload on top of the shared fields.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSPromotionCubeResponse : QHSServerResponse
	{
        [JsonProperty("promotion_cube")]
        public QHSPromotionCubeData PromotionCubeData { get;  private set; }
	}
}
