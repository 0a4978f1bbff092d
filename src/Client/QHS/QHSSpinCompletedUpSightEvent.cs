/*
 * Reports a finished spin from a QHSAnalyticsSpinCompletedData snapshot, which feeds both the st
 * keys and the QHSSpinCompletedUpSightEventData payload. The event name comes from live client
 * state instead. QHSSpinCompletedWinUpSightEvent extends this class and reuses eventData.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSpinCompletedUpSightEvent : QHSUpSightEvent<QHSSpinCompletedUpSightEventData>
    {
        public QHSSpinCompletedUpSightEvent(QHSAnalyticsSpinCompletedData data)
        {
            eventData = data;
        }
        protected QHSAnalyticsSpinCompletedData eventData;

        public override string mEventName
        {
            get
            {
               
                // The free-spin check queries the client each time the name is read rather than
                // the snapshot, so the name reflects the state at read time.
                if (Client.SlotsService.Interface.IsDoingFreeSpins){
                    return "FreeSpinCompleted";
                }
                return "SpinCompleted";
            }
        }

        protected override QHSSpinCompletedUpSightEventData CreateExtraDataClass()
        {
            return new QHSSpinCompletedUpSightEventData(eventData);
        }

        public string GetST2(QHSAnalyticsSpinCompletedData eventData) {

            string roomTypeValue;
            // Jackpot takes priority over tournament, so a snapshot with both flags set yields
            // ProJackpot.
            if (eventData.IsJackpot)
            {
                roomTypeValue = "ProJackpot";
            }
            else if (eventData.IsTournament)
            {
                roomTypeValue = "Tournament";
            }
            else
            {
                roomTypeValue = "Machine";
            }
            return roomTypeValue;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "Slots");

            string roomTypeValue = GetST2(eventData);

            dictionary.Add("st2", roomTypeValue);

            dictionary.Add("st3", eventData.SlotName);
        }
    }
}
