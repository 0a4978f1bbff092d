/*
 * Bonus spins round start event. Bet and default bet become JSON extra data, while the fields
 * report BonusPlay, the tournament or machine context and the slot name.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
	public class QHSFreeSpinsRoundStartedUpSightEvent : QHSUpSightEvent<QHSFreeSpinsRoundStartedUpSightData>
	{
        private long BetAmount {  get; set; }

        private string SlotName { get; set; }

        private long DefaultBetAmount { get; set; }

        public override string mEventName
		{
			get
			{
				return "BonusSpinsStarted";
			}
		}

        public QHSFreeSpinsRoundStartedUpSightEvent(long betAmount, string slotName, long defaultBetAmount)
		{
            BetAmount = betAmount;
            SlotName = slotName;
            DefaultBetAmount = defaultBetAmount;
        }

        /// <summary>
        /// SlotName is kept out of the extra data and appears only as st3.
        /// </summary>
        protected override QHSFreeSpinsRoundStartedUpSightData CreateExtraDataClass()
        {
            return new QHSFreeSpinsRoundStartedUpSightData(BetAmount, DefaultBetAmount);
        }

        /// <summary>
        /// Tournament state is read from the slot service when this runs, so an event filled after
        /// the tournament ends reports Machine.
        /// </summary>
        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", "BonusPlay");
            if (Client.SlotsService.Tournaments.CurrentState == QHSTournamentsLogic.TournmamentStatus.InProgress)
			{
                dictionary.Add("st2", "Tournament");
			}
			else
			{
                dictionary.Add("st2", "Machine");
			}

            dictionary.Add("st3", SlotName);
        }
    }
}
