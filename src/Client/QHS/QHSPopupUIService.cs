/*
 * Shared UI and store vocabulary: button and store-closed callbacks, and enums for lobby load
 * context, support context, slot availability, store kinds, share kinds, server error codes and
 * promotion actions.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public delegate void OnMainButtonPressed();
    public delegate void OnOptionalButtonPressed();

    public enum QHSLobbyLoadContext
    {
        AfterLogin = 0,
        BackFromSlot
    }

    public enum QHSSupportContext
    {
        SUPPORT_CONTEXT_UNKNOWN,
        SUPPORT_CONTEXT_LOBBY,
        SUPPORT_CONTEXT_PURCHASE_FAILURE
    }

    public enum SlotStatus
    {
        Closed = 0,
        Open,
        Locked,
        ComingSoon
    }

    public enum StoreTypes
    {
        /// <summary>
        /// Invalid is -1, so BuyCoins stays at 0 and the rest count up from it (OutOfCoins is 1,
        /// HappyHour is 8).
        /// </summary>
        Invalid = -1,
        BuyCoins = 0,
        OutOfCoins,
        LeadrBar,
        HotOffer,
        TimedOffer,
        SpecialOffer,
        SplashSale,
        FirstTimeBuyers,
        HappyHour
    }

    public enum ShareTypes
    {
        Tournament,
        Daily,
        Jackpot,
        lucky_chest
    }

    /// <summary>
    /// Gets the purchase data plus a flag telling whether a purchase was made.
    /// </summary>
    public delegate void OnStoreClosed( QHSVerifyPurchaseData purchaseData, bool purchased );

    /// <summary>
    /// Values are explicit numbers, so renumbering changes which code maps to which case; Unknown
    /// (-1) covers a code that could not be read.
    /// </summary>
    public enum ServerError
    {
        /// Unknown error when retrieving error code.
        Unknown = -1,

        /// <summary>
        /// Could not update user after successful purchase verification.
        /// </summary>
        PurchaseGeneralError = 10000000,

        /// <summary>
        /// Receipt verification failed.
        /// </summary>
        PurchaseVerificationFailed = 10000001,

        /// <summary>
        /// Purchase already consumed.
        /// </summary>
        PurchaseAlreadyConsumed = 10000002
    }

    public enum PromotionCubeAction
    {
        None = 0,
        TBD
    }
}
