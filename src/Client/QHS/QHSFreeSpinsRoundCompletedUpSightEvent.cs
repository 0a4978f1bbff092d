/*
 * Bonus spins round completion event. Win, spin time, spin count and default bet go into the JSON
 * extra data. The field dictionary holds BonusPlay, the tournament-or-machine context and the slot
 * name.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
	public class QHSFreeSpinsRoundCompletedUpSightEvent : QHSUpSightEvent<QHSFreeSpinsRoundCompletedUpSightData>
	{
        public long WinAmount { get; set; }

        public string SlotName { get; set; }

        /// <summary>
        /// Public read with a protected set, unlike WinAmount, SlotName and DefaultBetAmount, which
        /// any caller can change before the event is filled.
        /// </summary>
        public long SpinTime { get; protected set; }

        public int NumberOfBonusSpins { get; protected set; }

        public long DefaultBetAmount { get; set; }

        public override string mEventName
        {
            get
            {
                return "BonusSpinsCompleted";
            }
        }
        
        public QHSFreeSpinsRoundCompletedUpSightEvent(long winAmount, string slotName, long spinTime, int numberOfBonusSpins, long defaultBetAmount)
		{
            WinAmount = winAmount;
            SlotName = slotName;
            SpinTime = spinTime;
            NumberOfBonusSpins = numberOfBonusSpins;
            DefaultBetAmount = defaultBetAmount;
        }

		protected override QHSFreeSpinsRoundCompletedUpSightData CreateExtraDataClass()
        {
            return new QHSFreeSpinsRoundCompletedUpSightData(WinAmount, SpinTime, NumberOfBonusSpins, DefaultBetAmount);
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", "BonusPlay");
            // Queries the slot service's tournament state at fill time; any status other than
            // InProgress reports Machine.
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
