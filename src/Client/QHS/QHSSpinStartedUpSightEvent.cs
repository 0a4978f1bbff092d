/*
 * Reports a spin start from a QHSAnalyticsSpinStartedData snapshot. The snapshot decides the event
 * name and the slot name and builds the payload, while the st2 room type is read from live client
 * state.
 */
using Assets.Sources.SG.Client.QHS.Services;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSpinStartedUpSightEvent : QHSUpSightEvent<QHSSpinStartedUpSightEventData>
    {
        public QHSSpinStartedUpSightEvent(QHSAnalyticsSpinStartedData startData)
        {
            SpinData = startData;
        }

        /// <summary>
        /// Set only by the constructor or by a subclass.
        /// </summary>
        public QHSAnalyticsSpinStartedData SpinData { get; protected set; }

        public override string mEventName
        {
            get 
            {
                if (SpinData.IsFreeSpin)
                {
                    return "FreeSpinStarted";
                }
                return "SpinStarted";
            }
        }

        protected override QHSSpinStartedUpSightEventData CreateExtraDataClass()
        {
            return new QHSSpinStartedUpSightEventData(SpinData);
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "Slots");
            // The checks run in order, so an active jackpot reports ProJackpot even during a
            // tournament, and Machine is used only when neither applies. Both checks run at build
            // time against the current slot.
            if (Client.SlotsService.IsJackpotActiveForCurrentSlot())
            {
                dictionary.Add("st2", "ProJackpot");
            }
            else if (Client.SlotsService.Tournaments.CurrentState == QHSTournamentsLogic.TournmamentStatus.InProgress)
            {
                dictionary.Add("st2", "Tournament");
            }
            else
            {
                dictionary.Add("st2", "Machine");
            }
            dictionary.Add("st3", SpinData.SlotName);
        }
    }
}
