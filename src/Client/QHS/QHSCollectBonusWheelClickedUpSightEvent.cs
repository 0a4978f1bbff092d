/*
 * Lobby click event for collecting the bonus wheel, carrying only the fixed UserExperience/Lobby
 * fields and an empty base JSON object.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
	
	public class QHSCollectBonusWheelClickedUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
	{
        public override string mEventName
		{
			get
			{
				return "ClickedCollectWheel";
			}
		}

        public QHSCollectBonusWheelClickedUpSightEvent()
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
