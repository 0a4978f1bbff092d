/*
 * Server reply to a rewards claim that adds the claimed_rewards payload to the common response
 * fields.
 */
using Newtonsoft.Json;

using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSClaimRewardsResponse : QHSServerResponse
	{
        [JsonProperty("claimed_rewards")]
        public QHSClaimRewardsData ClaimRewardsData { get;  private set; }
	}
}
