namespace RENNOTIA.Client.QHS.Settings
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// definition of the tough slot setting service interface
    /// </summary>
    public interface IQHSSettingsService : IDisposable, ISGLogging, ISGService, ISGJsonReference
    {
        /// <summary>
        /// setting serializable variable for: is sound enabled
        /// </summary>
        SGBoolPropertyChangedEvent Sound { get; set; }

        /// <summary>
        /// setting serializable variable for: is the push notification enabled
        /// </summary>
        SGBoolPropertyChangedEvent Notifications { get; set; }

        /// <summary>
        /// setting serializable variable for: is the show jackpot-win popup active
        /// </summary>
        SGBoolPropertyChangedEvent JackpotWin { get; set; }

        /// <summary>
        /// setting serializable variable for: are cheats for slots active (faster spins, less pop-ups, etc.)
        /// </summary>
        SGBoolPropertyChangedEvent SlotCheatsActive { get; set; }

        /// <summary>
        ///     (PlayerPref) Save current settings to preference
        /// </summary>
        void SaveToPref();
    }
}
