/*
 * Event payload for a daily bonus claim. It copies the lottery, return-visit and friend bonus
 * figures out of one feature data object, places them next to the shared player fields the base
 * constructor gathers, and stamps each instance with a new impression id.
 */
using System;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    public class QHSDailyBonusClaimJsonData : QHSUpSightEventJsonData
    {
        /// <summary>
        /// The argument and its LotteryData.WinningBallData, ReturnBonusData and FriendBonusData
        /// are dereferenced without checks, so each must be non-null or construction throws
        /// NullReferenceException.
        /// </summary>
        public QHSDailyBonusClaimJsonData(QHSDailyBonusFeatureData dailyBonusFeatureData) : base()
        {
            // Guid.NewGuid gives every instance a different random id, so two payloads built for
            // the same claim still carry distinct ImpressionId values.
            ImpressionId = Guid.NewGuid();
            LotteryAmount = dailyBonusFeatureData.LotteryData.WinningBallData.Amount;
            ReturnAmount = dailyBonusFeatureData.ReturnBonusData.Amount;
            FriendsAmount = dailyBonusFeatureData.FriendBonusData.WinAmount;
            LotteryMultiplier = dailyBonusFeatureData.LotteryData.WinningBallData.Multiplier;
            ReturnDays = dailyBonusFeatureData.ReturnBonusData.ConsecutiveDays;
            FriendsCount = dailyBonusFeatureData.FriendBonusData.NumFriends;
        }
        
        [Newtonsoft.Json.JsonProperty("ImpressionId")]
        public Guid ImpressionId { get; set; }

        [Newtonsoft.Json.JsonProperty("LotteryAmount")]
        public int LotteryAmount { get; set; }

        [Newtonsoft.Json.JsonProperty("ReturnAmount")]
        public int ReturnAmount { get; set; }

        [Newtonsoft.Json.JsonProperty("FriendsAmount")]
        public int FriendsAmount { get; set; }


        [Newtonsoft.Json.JsonProperty("LotteryMultiplier")]
        public int LotteryMultiplier { get; set; }

        [Newtonsoft.Json.JsonProperty("ReturnDays")]
        public int ReturnDays { get; set; }

        [Newtonsoft.Json.JsonProperty("FriendsCount")]
        public int FriendsCount { get; set; }
    }
}
