/*
 * Sends an Adjust analytics event the first time a player reaches level 9 after starting the
 * session below it, picking the event token by device platform. StartService subscribes to login
 * responses so the level at login is kept in startLevel, and OnDestroy removes that subscription.
 * PlayerLevelChanged compares each new level against that stored start level. Settings come from a
 * lookup table read from JSON and keyed by client environment.
 */
using com.adjust.sdk;
using Newtonsoft.Json;
using RENNOTIA;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSAdjustServiceSettingsLookup : SGEnvironmentLookup<SGAdjustServiceSettings>
    {

    }

	public class QHSAdjustService : SGAdjustService, IQHSCampaignTrackingService
	{
        #region Implementation of SGPushHelperService
        /// <summary>
        /// SGAdjustService Settings
        /// </summary>
        protected override SGAdjustServiceSettings Settings
        {
            get
            {
                // Resolved again on every access from the lookup for the current
                // Client.Environment, so the settings follow whatever environment is active.
                return SettingsLookup.LookupValue(Client.Environment);
            }
        }

        [JsonProperty("Settings")]
        QHSAdjustServiceSettingsLookup SettingsLookup { get; set; }
        #endregion

        /// <summary>
        /// The player level when the user logs in
        /// </summary>
        private uint startLevel;

        public override void StartService()
        {
            base.StartService();
            Add<QHSLoginResponse>(OnLoginResponse);
        }

        protected virtual void OnLoginResponse(QHSLoginResponse loginResponse)
        {
            // Kept as the baseline for PlayerLevelChanged; until a login response arrives it stays
            // at the uint default of 0.
            startLevel = loginResponse.Player.Level.Value;
        }

        /// <summary>
        /// Checkes if the player has reached a number of levels.
        /// </summary>
        /// <param name="level">Level</param>
        public void PlayerLevelChanged(int level)
        {
            // Fires only when the session began below 9 and the new level is 9 or more; for
            // example, start 7 and level 9 tracks an event, while start 9 never does. Platforms
            // not listed in the switch track nothing.
            if (startLevel < 9 && level >= 9)
            {
                switch (Client.Device.LegacyPlatform)
                {
                    case SGLegacyPlatform.android:
                    case SGLegacyPlatform.androidHD:
                        TrackEvent(new AdjustEvent("ADJUST_EVENT_TOKEN_ANDROID"));
                        break;
                    case SGLegacyPlatform.iOS:
                        TrackEvent(new AdjustEvent("ADJUST_EVENT_TOKEN_IOS"));
                        break;
                    case SGLegacyPlatform.iOSHD:
                        TrackEvent(new AdjustEvent("ADJUST_EVENT_TOKEN_IOS_HD"));
                        break;
                    case SGLegacyPlatform.kindle:
                        TrackEvent(new AdjustEvent("ADJUST_EVENT_TOKEN_KINDLE"));
                        break;

                }

            }
        }

        protected override void OnDestroy()
        {
            Remove<QHSLoginResponse>(OnLoginResponse);
            base.OnDestroy();
        }
    }
}
