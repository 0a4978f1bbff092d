/*
 * Reports a finished tournament with the fixed lowercase tags feature and tournament, and the
 * player's rank as v.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class TournamentComplete : QHSUpSightEvent<QHSUpSightEventJsonData>
    {

        private int PlayersRank;
        public TournamentComplete(int playersRank)
        {
            PlayersRank = playersRank;
        }
        
        public override string mEventName
        {
            get
            {
                return "TournamentComplete";
            }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "feature");
            dictionary.Add("st2", "tournament");
            // The rank goes out as its decimal string, so rank 3 becomes "3". No range is checked,
            // so zero or negative values pass through.
            dictionary.Add("v", PlayersRank.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }


    }
}
