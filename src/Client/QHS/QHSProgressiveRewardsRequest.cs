/*
 * Requests whose whole address is built into the endpoint path, with no body fields of their own.
 * For example, QHSClaimRewardsRequest(42, "daily") gives "/rewards_manager/claim/daily/42", with
 * the type before the id, while the other two requests append only the player id.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSClaimRewardsRequest : QHSServerRequest
    {
        private const string ClaimRewardEndPointPrefix = "/rewards_manager/claim/";

        public QHSClaimRewardsRequest(int playerId, string type) : base(string.Format("{0}{1}/{2}", ClaimRewardEndPointPrefix, type, playerId))
        {
        }

    }

    public class QHSNewLuckyChestMissionRequest : QHSServerRequest
    {
        private const string NewLuckyChestMissionEndPointPrefix = "/missions_manager/new_lucky_chest_mission/";

        /// <summary>
        /// Plain concatenation: player 7 gives "/missions_manager/new_lucky_chest_mission/7".
        /// </summary>
        public QHSNewLuckyChestMissionRequest(int playerId) : base(NewLuckyChestMissionEndPointPrefix + playerId)
        {
        }

    }


    public class QHSProgressiveRewardsRequest : QHSServerRequest
    {
            private const string ProgressiveRewardEndPointPrefix = "/progressive_rewards/get_current_rewards/";

            public QHSProgressiveRewardsRequest(int playerId) : base(ProgressiveRewardEndPointPrefix + playerId)
            {
            }
    }

}
