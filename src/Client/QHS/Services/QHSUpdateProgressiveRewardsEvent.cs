/*
 * UnityEvent subclass carrying an array of progressive reward data; the constructor stores the
 * array reference as given.
 */
using RENNOTIA;
using RENNOTIA.Client.QHS;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS.Services
{
    public class QHSUpdateProgressiveRewardsEvent : UnityEvent
    {
        public QHSRewardData[] RewardData { get; private set; }

        public QHSUpdateProgressiveRewardsEvent(QHSRewardData[] rewardData)
        {
            RewardData = rewardData;
        }
    }
}
