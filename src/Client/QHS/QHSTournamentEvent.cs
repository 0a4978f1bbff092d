/*
 * Reports coins won in a tournament as a coin source, sending the amount in v after truncating it
 * to an integer.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSTournamentEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {

        private int CoinsWonAmount;
        public QHSTournamentEvent(float coinsWonAmount)
        {
            // The cast drops the fraction toward zero, so 12.9 becomes 12 and -0.5 becomes 0.
            CoinsWonAmount = (int)coinsWonAmount;
        }
        
        public override string mEventName
        {
            get
            {
                return "Tournament";
            }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "CoinsSource");
            dictionary.Add("v", CoinsWonAmount.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }


    }
}
