/*
 * Reports a click on the new-chest feature, recording in st1 whether it was a start or a close and
 * attaching an empty base JSON payload.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSNewChestClickEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public enum ChestStatus
        {
            Start,
            Close
        }
        private ChestStatus chestStatus;

        public QHSNewChestClickEvent(ChestStatus status)
        {
            chestStatus = status;
        }

        public override string mEventName
        {
            get
            {
                return "NewChestClick";
            }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // Enum ToString yields the member name, so st1 is either "Start" or "Close".
            dictionary.Add("st1", chestStatus.ToString());
        }
    }
}
