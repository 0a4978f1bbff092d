/*
 * Cross-promotion impression event with no inputs. Its three constant fields match the
 * cross-promotion click event, and only the event name tells them apart.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
	
	public class QHSLobbyImpressionMJUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
	{
        public override string mEventName
		{
			get
			{
				return "impression";
			}
		}

        public QHSLobbyImpressionMJUpSightEvent()
		{
        }
		
		protected override void FillDictionary(Dictionary<string, string> dictionary) {
			dictionary.Add("st1", "xpromo_send");
			dictionary.Add("st2", "jpsc");
			dictionary.Add("st3", "mj_smoothcriminal");
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
