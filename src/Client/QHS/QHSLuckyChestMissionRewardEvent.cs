/*
 * Mission reward event. Mission type and reward type become st1 and st2, while the win value and
 * duration are turned into strings in a dedicated JSON extra-data class.
 */
namespace RENNOTIA.Client.QHS
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class QHSLuckyChestMissionRewardEvent : QHSUpSightEvent<QHSLuckyChestMissionRewardEventJsonData>
    {
        private Analytics.MissionType m_missionType;

        private string m_rewardType;

        private double m_winValue;

        private long m_duration;

        public QHSLuckyChestMissionRewardEvent(Analytics.MissionType i_missionType, string i_rewardType, double i_winValue, long i_duration)
            : base()
        {
            m_missionType = i_missionType;
            m_rewardType = i_rewardType;
            m_winValue = i_winValue;
            m_duration = i_duration;
        }

        public override string mEventName
        {
            get { return "MissionReward"; }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", m_missionType.ToString());
            // A null reward type is stored as a null value.
            dictionary.Add("st2", m_rewardType);
        }

        protected override QHSLuckyChestMissionRewardEventJsonData CreateExtraDataClass()
        {
            return new QHSLuckyChestMissionRewardEventJsonData(m_winValue,m_duration);
        }
    }

    public class QHSLuckyChestMissionRewardEventJsonData : QHSUpSightEventJsonData
    {
        /// <summary>
        /// These key names are what analytics receives; Newtonsoft serializes the private
        /// properties only because of the attributes.
        /// </summary>
        [JsonProperty("RewardType_parameter1_Amount")]
        private string m_rewardAmount { get; set; }

        [JsonProperty("RewardType_parameter2_Time")]
        private string m_rewardTime { get; set; }

        /// <summary>
        /// Both numbers are converted with ToString under the current culture, e.g. a win of 1500.5
        /// and a duration of 60 give "1500.5" (or "1500,5") and "60".
        /// </summary>
        public QHSLuckyChestMissionRewardEventJsonData(double i_rewardAmount, long i_rewardTime)
        {
            m_rewardAmount = i_rewardAmount.ToString();
            m_rewardTime = i_rewardTime.ToString();
        }
    }
}
