/*
 * Theme for missions and rewards; carries only an asset name from JSON.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSMissionsAndRewardsDataTheme
	{
		public QHSMissionsAndRewardsDataTheme ()
		{
		}

		[JsonProperty("asset_name")]
		public string AssetName { get; private set; }
	}
}
