/*
 * Mission collect popup impression event. Its only input, the mission type, is reported by enum
 * name as st1, and the extra data is an empty base JSON object.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSLuckyChestMissionCollectPopUpImpEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private Analytics.MissionType missionType;

        public override string mEventName
        {
            get { return "MissionCollectPopUpImp"; }
        }

        public QHSLuckyChestMissionCollectPopUpImpEvent(Analytics.MissionType type)
            : base()
        {
            missionType = type;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // Renaming a MissionType member changes this reported value.
            dictionary.Add("st1", missionType.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
