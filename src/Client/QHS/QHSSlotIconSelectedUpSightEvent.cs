/*
 * Reports a click on a slot icon: st1 is tagged Slots, st2 reflects the tournament state, and st3
 * holds the slot name.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSlotIconSelectedUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public QHSSlotIconSelectedUpSightEvent(string slotName)
        {
            SlotName = slotName;
        }

        protected string SlotName { get; set; }

		public override string mEventName { get { return "ClickSlotIcon"; } }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "Slots");
            // The tournament state is read from the shared client when BuildDictionary runs, not
            // at construction. An event created before a tournament is in progress but built
            // afterwards reports Tournament.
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

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
