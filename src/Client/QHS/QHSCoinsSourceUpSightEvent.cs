/*
 * Coins-source analytics event whose name is the CoinsSource enum value's name. One constructor
 * takes an amount and optional last-collect text; the other takes an amount with a login method.
 * Both feed v and the extra data's Value from the same amount.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
	
	public class QHSCoinsSourceUpSightEvent : QHSUpSightEvent<QHSCoinsSourceUpSightEventJsonData>
	{
        protected long			 CoinsAmount;
        protected string		 LastCollect;
		protected LoginMethod 	 LoginMethod = RENNOTIA.Client.QHS.LoginMethod.None;

        protected Analytics.CoinsSource CoinsSource { get; set; }

        public override string mEventName
		{
			get
			{
				return CoinsSource.ToString();
			}
		}

        public QHSCoinsSourceUpSightEvent(Analytics.CoinsSource coinsSource, long coinsAmount, string lastCollect = null)
		{
			CoinsSource			 = coinsSource;
			CoinsAmount			 = coinsAmount;
			LoginMethod			 = RENNOTIA.Client.QHS.LoginMethod.None;
            this.LastCollect = lastCollect;
		}

        /// <summary>
        /// LastCollect is not set here, so it keeps its default of null.
        /// </summary>
        public QHSCoinsSourceUpSightEvent(Analytics.CoinsSource coinsSource, LoginMethod loginMethod, long incentiveBonus)
        {
            CoinsSource		 = coinsSource;
            CoinsAmount		 = incentiveBonus;
			LoginMethod		 = loginMethod;
        }
		
		protected override void FillDictionary(Dictionary<string, string> dictionary) {
			dictionary.Add("st1", "CoinsSource");
			// st2 appears only when the login-method constructor is given a value other than None;
			// the first constructor always forces None.
			if (LoginMethod != RENNOTIA.Client.QHS.LoginMethod.None) {
				dictionary.Add("st2", LoginMethod.ToString());
			}
            dictionary.Add("v", CoinsAmount.ToString());
        }

        protected override QHSCoinsSourceUpSightEventJsonData CreateExtraDataClass()
        {
            // Value mirrors v as a string, e.g. an amount of 5000 gives "5000" in both places.
            return new QHSCoinsSourceUpSightEventJsonData(this.LastCollect) { Value = this.CoinsAmount.ToString() };
        }
    }
}
