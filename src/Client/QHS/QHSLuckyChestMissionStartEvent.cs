/*
 * Mission start event reporting the mission type's enum name as st1, with an empty base JSON
 * object as extra data.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSLuckyChestMissionStartEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private Analytics.MissionType missionType;

        public override string mEventName
        {
            get { return "MissionStart"; }
        }

        /// <summary>
        /// Same shape as the collect-click and popup-impression events; only the event name tells
        /// them apart.
        /// </summary>
        public QHSLuckyChestMissionStartEvent(Analytics.MissionType type)
            : base()
        {
            missionType = type;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", missionType.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
