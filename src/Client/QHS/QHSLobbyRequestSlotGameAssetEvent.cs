/*
 * Event marking a slot game asset request from the lobby. It has no inputs, fixed
 * UserExperience/Lobby fields and an empty base JSON object.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSLobbyRequestSlotGameAssetEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public override string mEventName
        {
            get
            {
                return "RequestSlotGameAsset";
            }
        }

        public QHSLobbyRequestSlotGameAssetEvent()
        {
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "Lobby");
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
