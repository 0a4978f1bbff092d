/*
 * Mission collect popup event. The mission type and the nested ClickLocation value become st1 and
 * st2 by enum name. The reward type string goes only into a dedicated JSON extra-data class.
 */
namespace RENNOTIA.Client.QHS
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class QHSLuckyChestMissionCollectPopUpCollectEvent : QHSUpSightEvent<QHSLuckyChestMissionCollectPopUpCollectEventJsonData>
    {
        private ClickLocation m_clickLocation;

        private Analytics.MissionType m_missionType;

        private string m_rewardType;

        /// <summary>
        /// The reward type is kept apart from the fields and reaches analytics only through
        /// CreateExtraDataClass.
        /// </summary>
        public QHSLuckyChestMissionCollectPopUpCollectEvent(Analytics.MissionType i_missionType, ClickLocation i_clickLocation, string i_rewardType)
            : base()
        {
            m_missionType = i_missionType;
            m_clickLocation = i_clickLocation;
            m_rewardType = i_rewardType;
        }

        public override string mEventName
        {
            get { return "MissionCollectPopUpCollect"; }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", m_missionType.ToString());
            dictionary.Add("st2", m_clickLocation.ToString());
        }

        protected override QHSLuckyChestMissionCollectPopUpCollectEventJsonData CreateExtraDataClass()
        {
            return new QHSLuckyChestMissionCollectPopUpCollectEventJsonData(m_rewardType);
        }

        /// <summary>
        /// Records where the popup was acted on; the member names Close and Collect are exactly
        /// what st2 reports.
        /// </summary>
        public enum ClickLocation
        {
            Close,
            Collect
        }
    }

    public class QHSLuckyChestMissionCollectPopUpCollectEventJsonData : QHSUpSightEventJsonData
    {
        /// <summary>
        /// The serialized key contains a space; Newtonsoft writes this private property because of
        /// the attribute.
        /// </summary>
        [JsonProperty("reward type")]
        private string rewardType { get; set; }

        public QHSLuckyChestMissionCollectPopUpCollectEventJsonData(string type)
        {
            rewardType = type;
        }
    }
}
