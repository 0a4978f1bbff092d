namespace RENNOTIA.Foundation.Slot
{
    /// <sumsary>
    ///     Used in bonus round defs to describe what slot bonus round task should be activated.
    /// </sumsary>
    public enum BonusRoundTasks
    {
        NONE = 0x00,
        /// <summary>
        /// The values are small integers, not bit flags, so BONUS (0x03) is not PAYOUT combined
        /// with FREE_SPINS.
        /// </summary>
        PAYOUT = 0x01, // eDO_PAYOUT_REVEAL
        FREE_SPINS = 0x02, // eDO_FREE_SPIN_REVEAL
        BONUS = 0x03, // eDO_BONUS_REVEAL

    } // enum BonusRoundTasks
}
