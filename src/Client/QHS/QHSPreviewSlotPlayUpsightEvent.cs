/*
 * Reports a play on a preview slot: st1 is tagged PreviewSlot, st2 carries the slot name, and st3
 * records where play began.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSPreviewSlotPlayUpsightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string slotName;
        private bool isFromLobby;

        public QHSPreviewSlotPlayUpsightEvent(string slot_name, bool isFromLobby)
        {
            slotName = slot_name;
            this.isFromLobby = isFromLobby;
        }

        public override string mEventName
        {
            get
            {
                return "PlayPreviewSlot";
            }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "PreviewSlot");
            dictionary.Add("st2", slotName);
            // st3 is "Lobby" when the constructor got isFromLobby true and "Slot" otherwise; no
            // third value is possible.
            dictionary.Add("st3", isFromLobby ? "Lobby" : "Slot");
        }
    }
}
