/*
 * Daily bonus claim event. The feature data supplies the total win for v and is also handed whole
 * to the JSON extra-data constructor, while the pressed button's label becomes st2.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
	public class QHSDailyBonusClaimEvent : QHSUpSightEvent<QHSDailyBonusClaimJsonData> 
	{
        public QHSDailyBonusFeatureData DailyBonusFeatureData;

        public string ButtonPressed;

        public override string mEventName
        {
            get
            {
                return "DailyBonusClaim";
            }
        }

        public QHSDailyBonusClaimEvent(QHSDailyBonusFeatureData dailyBonusFeatureData, string buttonPressed)
        {
            DailyBonusFeatureData = dailyBonusFeatureData;
            ButtonPressed = buttonPressed;
        }

        protected override QHSDailyBonusClaimJsonData CreateExtraDataClass()
        {
            QHSDailyBonusClaimJsonData jsonData = new QHSDailyBonusClaimJsonData(DailyBonusFeatureData);
            return jsonData;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", "CoinsSource");
            dictionary.Add("st2", ButtonPressed);
            // Dereferences DailyBonusFeatureData, so constructing the event with null makes this
            // fill throw NullReferenceException.
            dictionary.Add("v", DailyBonusFeatureData.ToatalWin.ToString());
        }
    }
}
