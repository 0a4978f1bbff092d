/*
 * Reward collect click event reporting the mission type's enum name as st1, with an empty base
 * JSON object as extra data.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSLuckyChestRewardCollectClickEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private Analytics.MissionType missionType;

        public override string mEventName
        {
            get { return "RewardCollectClick"; }
        }

        public QHSLuckyChestRewardCollectClickEvent(Analytics.MissionType type)
            : base()
        {
            missionType = type;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // Shares its fields with MissionStart, so queries must filter on the event name
            // RewardCollectClick.
            dictionary.Add("st1", missionType.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
