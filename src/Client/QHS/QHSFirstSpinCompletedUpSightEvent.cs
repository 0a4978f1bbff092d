/*
 * First completed spin event. st1 comes from the inherited player's new-player flag, st2
 * classifies the spin via GetST2, and st3 is the slot name. The spin data object is also handed to
 * the JSON extra data.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
		
	public class QHSFirstSpinCompletedUpSightEvent : QHSUpSightEvent<QHSFirstSpinCompletedUpSightEventData>
	{
		private QHSAnalyticsSpinCompletedData eventData;

		public override string mEventName
		{
			get
			{
				return "FirstSpinCompleted";
			}
		}

		public QHSFirstSpinCompletedUpSightEvent(QHSAnalyticsSpinCompletedData data)
		{
			eventData = data;
		}

		protected override QHSFirstSpinCompletedUpSightEventData CreateExtraDataClass()
        {
            return new QHSFirstSpinCompletedUpSightEventData(this.eventData);
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", PlayerInfoData.IsNew ? "NewPlayer" : "ExistingPlayer");
			string st2 = GetST2(eventData);
			dictionary.Add("st2", st2);
			dictionary.Add("st3", eventData.SlotName);
		}

		/// <summary>
		/// Jackpot takes precedence over tournament: a spin flagged as both gives "ProJackpot", and
		/// neither flag gives "Machine".
		/// </summary>
		public string GetST2(QHSAnalyticsSpinCompletedData eventData)
		{
			string st2;
			if (eventData.IsJackpot == true) 
			{
				st2 = "ProJackpot";			
			}			
			else if (eventData.IsTournament == true) 
			{
				st2 = "Tournament";
			}
			else
			{
				st2 = "Machine"; 
			}
			return st2;
		}
	}
}
