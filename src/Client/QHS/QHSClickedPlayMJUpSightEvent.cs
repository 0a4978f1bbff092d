/*
 * Cross-promotion click event with no inputs. Every field is a constant, and the extra data is an
 * empty base JSON object.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
	
	public class QHSClickedPlayMJUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
	{
        public override string mEventName
		{
			get
			{
				return "clicked_play";
			}
		}

        public QHSClickedPlayMJUpSightEvent()
		{
        }
		
		/// <summary>
		/// Uses the same three constants as the cross-promotion lobby impression event; only the
		/// event name tells them apart.
		/// </summary>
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
