/*
 * Reports that a slot machine finished loading, using the same three st keys as the slot icon
 * click: Slots, then Tournament or Machine, then the slot name.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSlotLoadedUpsightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public QHSSlotLoadedUpsightEvent(string slotName)
        {
            SlotName = slotName;
        }

        protected string SlotName { get; set; }

        public override string mEventName { get { return "SlotLoaded"; } }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "Slots");
            // Every tournament state other than InProgress yields Machine. The check runs at build
            // time against the shared client, not when the event is constructed.
            if (Client.SlotsService.Tournaments.CurrentState == QHSTournamentsLogic.TournmamentStatus.InProgress)
            {
                dictionary.Add("st2", "Tournament");
            }
            else
            {
                dictionary.Add("st2", "Machine");
            }
            dictionary.Add("st3", SlotName);            
        }
    }
}
