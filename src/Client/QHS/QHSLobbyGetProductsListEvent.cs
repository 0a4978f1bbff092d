/*
 * Event marking a products-list request from the lobby. It has no inputs, fixed
 * UserExperience/Lobby fields and an empty base JSON object as extra data.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSLobbyGetProductsListEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public override string mEventName
        {
            get
            {
                return "GetProductsList";
            }
        }

        public QHSLobbyGetProductsListEvent()
        {
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "Lobby");
        }
    }
}
