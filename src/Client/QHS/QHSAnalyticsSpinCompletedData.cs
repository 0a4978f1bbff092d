/*
 * Holds analytics data for a spin that has finished. It extends the spin-started record with the
 * outcome: spin duration, win amount, jackpot and bet-qualify flags, jackpot pot, tournament flag
 * and promo slot data. The constructor passes the shared spin fields to the base constructor and
 * stores the rest itself. Setters are protected, so only subclasses can change a value after
 * construction.
 */
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSAnalyticsSpinCompletedData : QHSAnalyticsSpinStartedData
    {
        /// <summary>
        /// The parameter order differs from the base constructor: here isFreeSpin and isAutoSpin
        /// come after the outcome values, so callers moving between the two constructors must
        /// reorder their arguments.
        /// </summary>
        public QHSAnalyticsSpinCompletedData(int slotID, string slotName, long betAmount, long lastBetAmount, long defaultBetAmount, Analytics.SpinBetType spinBetType, double spinDuration, long winAmount, bool isFreeSpin, bool isAutoSpin, bool isJackpot, bool isBetQualify, long jackpotPot, bool isTournament, Client.QHS.QHSPromoSlotFeatureData promoSlot)
            : base(slotID, slotName, betAmount, lastBetAmount, defaultBetAmount, spinBetType, isFreeSpin, isAutoSpin)
        {
            SpinDuration = spinDuration;
            WinAmount = winAmount;
            IsJackpot = isJackpot;
            IsBetQualify = isBetQualify;
            JackpotPot = jackpotPot;
			IsTournament = isTournament;
            promoSlotFeatureData = promoSlot;
        }

        public double SpinDuration { get; protected set; }

        public long WinAmount { get; protected set; }

        public bool IsJackpot { get; protected set; }

        public bool IsBetQualify { get; protected set; }

		public bool IsTournament { get; protected set; }

        public long JackpotPot { get; protected set; }

        public QHSPromoSlotFeatureData promoSlotFeatureData { get; protected set; }

    }
}
