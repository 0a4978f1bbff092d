/*
 * Mission end event. Mission type and progress become st1 and st2, and the end date string is
 * carried only in a dedicated JSON extra-data class under the endDate key.
 */
namespace RENNOTIA.Client.QHS
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class QHSLuckyChestMissionEndEvent : QHSUpSightEvent<QHSLuckyChestMissionEndEventJsonData>
    {
        private Analytics.MissionType m_missionType;

        private float m_missionProgressVal;

        private string m_missionEndDate;

        public QHSLuckyChestMissionEndEvent(Analytics.MissionType i_missionType, float i_missionProgressVal, string i_missionEndDate)
            : base()
        {
            m_missionType = i_missionType;
            m_missionProgressVal = i_missionProgressVal;
            m_missionEndDate = i_missionEndDate;
        }

        public override string mEventName
        {
            get { return "MissionEnd"; }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", m_missionType.ToString());
            // float.ToString uses the current culture and default format, so 0.5 may read "0.5" or
            // "0,5" depending on the device locale.
            dictionary.Add("st2", m_missionProgressVal.ToString());
        }

        protected override QHSLuckyChestMissionEndEventJsonData CreateExtraDataClass()
        {
            return new QHSLuckyChestMissionEndEventJsonData(m_missionEndDate);
        }
    }

    public class QHSLuckyChestMissionEndEventJsonData : QHSUpSightEventJsonData
    {
        [JsonProperty("endDate")]
        private string endDate { get; set; }

        /// <summary>
        /// The end date is stored as given, with no parsing or format check.
        /// </summary>
        public QHSLuckyChestMissionEndEventJsonData(string i_endDate)
        {
            endDate = i_endDate;
        }
    }
}
