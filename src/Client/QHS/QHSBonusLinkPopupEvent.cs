/*
 * Incentive popup event. The four constructor strings are split between the field dictionary
 * (referrer, type, amount) and a JSON extra-data object (amount, reward type).
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSBonusLinkPopupEvent : QHSUpSightEvent<QHSBonusLinkPopupJsonData>
    {
        private string Referrer;
        private string Type;
        private string Amount;
        private string RewardType;

        public QHSBonusLinkPopupEvent(string referrer, string type, string amount, string rewardType) : base() 
        {
            Referrer	= referrer;
            Type		= type;
            Amount		= amount;
            RewardType	= rewardType;
        }

        public override string mEventName
        {
            get { return "IncentivePopUp"; }
        }

        protected override QHSBonusLinkPopupJsonData CreateExtraDataClass()
        {
            QHSBonusLinkPopupJsonData jsonData = new QHSBonusLinkPopupJsonData(Amount, RewardType);
            return jsonData;
        }

        /// <summary>
        /// Amount appears twice, as v here and in the extra data. A null argument is stored as a
        /// null value rather than rejected, since Dictionary allows null values.
        /// </summary>
        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", "Incentive");
            dictionary.Add("st2", Referrer);
            dictionary.Add("st3", Type);
            dictionary.Add("v", Amount);  
		}
    }
}
