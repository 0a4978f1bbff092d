/*
 * First started spin event, built like the completed-spin one, except that st2 is decided from
 * live slot-service state when the dictionary is filled rather than from the stored spin data.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
		
	public class QHSFirstSpinStartedUpSightEvent : QHSUpSightEvent<QHSFirstSpinStartedUpSightData>
	{
		protected QHSAnalyticsSpinStartedData spinStartedData;
		
        public override string mEventName
		{
			get
			{
				return "FirstSpinStarted";
			}
		}

		public QHSFirstSpinStartedUpSightEvent(QHSAnalyticsSpinStartedData spinStartedData)
		{
			this.spinStartedData = spinStartedData;
		}
		
        protected override QHSFirstSpinStartedUpSightData CreateExtraDataClass()
        {
            return new QHSFirstSpinStartedUpSightData(this.spinStartedData);
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", PlayerInfoData.IsNew ? "NewPlayer" : "ExistingPlayer");
			// Checked in this order, so an active jackpot reports ProJackpot even while a
			// tournament is in progress. The result reflects the state at fill time, not at
			// construction.
			if (Client.SlotsService.IsJackpotActiveForCurrentSlot() == true) {
                dictionary.Add("st2", "ProJackpot");
			} else if (Client.SlotsService.Tournaments.CurrentState == QHSTournamentsLogic.TournmamentStatus.InProgress) {
                dictionary.Add("st2", "Tournament");								
			} else {
                dictionary.Add("st2", "Machine");
			}
            dictionary.Add("st3", spinStartedData.SlotName);
		}
	}
}
