/*
 * Reports a tournament popup, recording in st1 whether it appeared in the lobby or in a slot and
 * in st2 the popup's message text.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class TournamentPop : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private bool IsLobby;
        private string PopMessage;
        public TournamentPop(bool isLobby, string popMessage)
        {
            IsLobby = isLobby;
            PopMessage = popMessage;
        }
        
        public override string mEventName
        {
            get
            {
                return "TournamentPop";
            }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // The two branch values differ in case, Lobby against lowercase slot, and analytics
            // receives them exactly as written.
            if( IsLobby)
            {
                dictionary.Add("st1", "Lobby");   
            }
            else
            {
                dictionary.Add("st1", "slot");    
            }
            dictionary.Add("st2", PopMessage);

        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }


    }
}
