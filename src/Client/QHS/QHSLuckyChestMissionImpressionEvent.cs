/*
 * Mission impression event with no inputs. Its FillDictionary adds nothing, so only the event name
 * and an empty base JSON object describe it.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSLuckyChestMissionImpressionEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public override string mEventName
        {
            get { return "MissionImpression"; }
        }

        public QHSLuckyChestMissionImpressionEvent()
        {
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
