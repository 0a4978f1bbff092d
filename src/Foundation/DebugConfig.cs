namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Debug constants class
    /// </summary>
    public static class DebugConfig
    {

        #region Invalid and Initialization

        /// <summary>
        ///     Used to mark uninitialized or invalid symbols.
        /// </summary>
        public const int INVALID_SYMBOL = -1;
        #endregion

        #region Any Debug IDs

        /// <summary>
        ///     Window ID for the menu command
        /// </summary>
        public const int WIN_ID_DEBUG_MAIN = 42;
        #endregion

        #region Payout Debug IDs

        /// <summary>
        ///     Window ID for payout debugging
        /// </summary>
        public const int WIN_ID_DEBUG_PAY_TESTS = 43;

        /// <summary>
        ///     Window ID for debug output
        /// </summary>
        public const int WIN_ID_DEBUG_OUTPUT = 44;
        #endregion

        #region Payline Debug IDs

        /// <summary>
        ///     Window ID for payline debugging
        /// </summary>
        public const int WIN_ID_DEBUG_PAYLINE_TESTS = 45;
        #endregion

    } // class DebugConfig

} // namespace SG.Foundation
