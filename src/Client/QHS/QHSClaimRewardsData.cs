/*
 * Result of a reward claim: the rewards granted, the feature they came from and its theme, all set
 * only by the deserializer.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSClaimRewardsData
	{
		public QHSClaimRewardsData ()
		{
		}

		[JsonProperty("rewards")]
		public QHSRewardData[] ClaimedRewards { get; private set; }

		[JsonProperty("feature_name")]
		public string FeatureName { get; private set; }

		[JsonProperty("theme")]
		public QHSThemeData Theme { get; private set; }
	}
}
