/*
 * Holds analytics data for a spin as it starts: slot id and name, current, last and default bet,
 * bet type, and the free-spin and auto-spin flags. The constructor sets every value once.
 * Protected setters let the completed-spin subclass build on this record, and outside code can
 * only read it.
 */
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSAnalyticsSpinStartedData
    {
        /// <summary>
        /// No argument is checked: a null slot name or a negative bet is stored exactly as passed.
        /// </summary>
        public QHSAnalyticsSpinStartedData(int slotID, string slotName, long betAmount, long lastBetAmount, long defaultBetAmount, Analytics.SpinBetType spinBetType, bool isFreeSpin, bool isAutoSpin)
        {
            SlotId = slotID;
            SlotName = slotName;
            BetAmount = betAmount;
            LastBetAmount = lastBetAmount;
            SpinBetType = spinBetType;
            IsFreeSpin = isFreeSpin;
            DefaultBetAmount = defaultBetAmount;
            IsAutoSpin = isAutoSpin;
        }

        public string SlotName { get; protected set; }

        public int SlotId { get; protected set; }

        public long BetAmount { get; protected set; }

        public long LastBetAmount { get; protected set; }

        public long DefaultBetAmount { get; protected set; }

        public bool IsFreeSpin { get; protected set; }

        public Analytics.SpinBetType SpinBetType { get; protected set; }

        public bool IsAutoSpin { get; protected set; }

    }
}
