/*
 * Decides whether the player should be asked to rate the app, and records when they did.
 * Initialize loads the last rating time and build from PlayerPrefs, and StartService subscribes to
 * slot loading so that each slot entry records the balance and the time. IsEligibleForRateUs
 * combines config, player progress, play time, winnings and that stored history, and OnUserRated
 * writes the new history back.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
	public class QHSRateUs : QHSService, IQHSRateUsService
	{
        public const string LOG_TAG = "RateUs - ";
        const string LastRatedTimeKey = "rateUsLastDate";
        const string LastRatedVersionKey = "LastRatedVersionKey";

        [JsonProperty("MinLevel", Order = 0)]
        int MinLevel;
        [JsonProperty("MinCreditsInPenny", Order = 1)]
        long MinCreditsInPenny;
        [JsonProperty("MinMinutesToPlaySlot", Order = 2)]
        float MinMinutesToPlaySlot;
        [JsonProperty("MinCreditsMultipler", Order = 3)]
        float MinCreditsMultipler;

        /// <summary>
        /// Stays long.MaxValue until a slot loads, so before then the credits ratio is close to
        /// zero and the multiplier test fails.
        /// </summary>
        long CreditsAtTheStartOfPlay = long.MaxValue;
        DateTime TimeEnteredSlot;
        DateTime LastTimeUserRated;
        int LastBuildUserRated;

        public override void Initialize(ISGClient provider)
        {
            base.Initialize(provider);
            // The stored date is parsed first in the current culture, the format OnUserRated
            // writes, then in the invariant culture; if both fail, a fixed fallback date keeps the
            // interval check usable.
            string savedRatedTime = PlayerPrefs.GetString(LastRatedTimeKey, "01/01/2015");
            DateTime parsedRatedTime;
            if (!DateTime.TryParse(savedRatedTime, out parsedRatedTime) &&
                !DateTime.TryParse(savedRatedTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedRatedTime))
                parsedRatedTime = new DateTime(2015, 1, 1);
            LastTimeUserRated = parsedRatedTime;
            // With no saved build the value is -2, so any build number of -1 or more counts as
            // newer.
            LastBuildUserRated = PlayerPrefs.GetInt(LastRatedVersionKey, -2);
        }

        public override void StartService()
        {
            base.StartService();
            Add<QHSSlotGameService.LoadingSlotStartedEvent>(OnLoadingSlotStarted, uint.MaxValue);
        }

        protected void OnLoadingSlotStarted(QHSSlotGameService.LoadingSlotStartedEvent evt)
        {
            CreditsAtTheStartOfPlay = Client.Account.PlayerInfo.Credits;
            TimeEnteredSlot = DateTime.Now;
            Log(string.Format("{0} Slot {1} loaded player balance: {2} Time entered slot: {3}", LOG_TAG, evt.SlotId, CreditsAtTheStartOfPlay, TimeEnteredSlot));
        }

        public bool IsEligibleForRateUs()
        {
            // Every test is strict except the interval, and && stops at the first one that fails.
            // Example: a player who entered a slot with 1000 credits and now holds 3000 has a
            // ratio of 3.0, which passes only if MinCreditsMultipler is below 3.0.
            bool isEligible = Client.AppData.ConfigData.RateUs.enabled &&
                Client.Account.PlayerInfo.Level.Value > MinLevel &&
                Client.Account.PlayerInfo.Credits > MinCreditsInPenny &&
                DateTime.Now - TimeEnteredSlot > new TimeSpan(0,2,0) &&
                (float)Client.Account.PlayerInfo.Credits / (float)CreditsAtTheStartOfPlay > MinCreditsMultipler &&
                Client.AppData.ConfigData.RateUs.intervalDays <= (DateTime.Now - LastTimeUserRated).TotalDays &&
                Client.BuildNumber > LastBuildUserRated;

            Log(string.Format(
                "{0} \n Enabeld: {1} \n Level: {2}\n Credits: {3}\n Time played: {4} \n Credits multipler: {5} \n Days passed from last rate: {6} \n Last build rate: {7} \n\n Is eligible for rate us: {8}",
                LOG_TAG,
                Client.AppData.ConfigData.RateUs.enabled,
                Client.Account.PlayerInfo.Level.Value,
                Client.Account.PlayerInfo.Credits,
                DateTime.Now - TimeEnteredSlot,
                (float)Client.Account.PlayerInfo.Credits / (float)CreditsAtTheStartOfPlay,
                (DateTime.Now - LastTimeUserRated).TotalDays,
                LastBuildUserRated,
                isEligible
            ));

            return isEligible;
        }

        public void OnUserRated()
        {
            LastTimeUserRated = DateTime.Now;
            // Written in the current culture's format, which is the format Initialize tries first
            // when reading it back.
            PlayerPrefs.SetString(LastRatedTimeKey, LastTimeUserRated.ToString());
            PlayerPrefs.SetInt(LastRatedVersionKey, Client.BuildNumber);

            PlayerPrefs.Save();
        }

        void OnDestroy()
        {
            // Removes the handler that StartService added.
            Remove<QHSSlotGameService.LoadingSlotStartedEvent>(OnLoadingSlotStarted);
        }
	}
}
