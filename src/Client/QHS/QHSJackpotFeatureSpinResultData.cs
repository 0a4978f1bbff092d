/*
 * Jackpot outcome of one spin: whether the player won, whether they were eligible, and the credits
 * gained. Won and CreditsAwarded can also be changed by code.
 */
using Newtonsoft.Json;
using IFacebook;

namespace RENNOTIA.Client.QHS
{
	public class QHSJackpotFeatureSpinResultData
	{
        public QHSJackpotFeatureSpinResultData()
		{
		}

        [JsonProperty("won")]
        public bool Won { get; set; }

        [JsonProperty("eligible")]
        public bool Eligible { get; private set; }

        [JsonProperty("credits_gained")]
        public long CreditsAwarded { get; set; }
	}
}
