/*
 * Keeps four on/off settings as change-event objects and persists the whole service as one
 * serialized string in PlayerPrefs, keyed by the runtime type name. Initialize first installs
 * defaults, then fills the service from any stored string. SaveToPref writes it back and also runs
 * on application quit. Serializer has to be set before Initialize finds stored data or SaveToPref
 * runs.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS.Settings
{
	public class QHSSettingService : QHSMonoBehaviourService, IQHSSettingsService
	{

		[JsonProperty("serializer")]
		public ISGSerializationService Serializer  { get; set; }

		[JsonProperty("sound")]
		[HideInInspector]
		public SGBoolPropertyChangedEvent Sound  { get; set; }

		[JsonProperty("notifications")]
		[HideInInspector]
		public SGBoolPropertyChangedEvent Notifications  { get; set; }

		[JsonProperty("jackpot_win")]
		[HideInInspector]
		public SGBoolPropertyChangedEvent JackpotWin  { get; set; }

		[JsonProperty("slot_cheats_active")]
		[HideInInspector]
		public SGBoolPropertyChangedEvent SlotCheatsActive {get;set;}

		/// <summary>
		/// Creates a new event object for each setting, so handlers attached to the previous
		/// objects stop receiving changes.
		/// </summary>
		protected void SetDefaultSettings()
		{
			Sound = new SGBoolPropertyChangedEvent();
			Sound.Value =  true;

			Notifications = new SGBoolPropertyChangedEvent();
			Notifications.Value =  true;

			JackpotWin = new SGBoolPropertyChangedEvent();
			JackpotWin.Value =  true;

			SlotCheatsActive = new SGBoolPropertyChangedEvent();
			SlotCheatsActive.Value = false ;
		}

		public override void Initialize (ISGClient provider)
		{
			base.Initialize (provider);

			//Always set defaults values in case no data has been stored but init called
			SetDefaultSettings();

			// Because the key is GetType().Name, a subclass reads and writes its own entry, and
			// renaming the class leaves earlier stored settings unread.
			string data = PlayerPrefs.GetString(this.GetType().Name, null);
			if(!string.IsNullOrEmpty(data))
			{
				Serializer.Popuplate(this,data);
			}
		}


		/// <summary>
		/// Saves on quit; an override should call this base method so the settings are still
		/// written.
		/// </summary>
		protected virtual void OnApplicationQuit()
		{
			SaveToPref();
		}

		public void SaveToPref()
		{
			PlayerPrefs.SetString(this.GetType().Name, Serializer.Serialize(this));
			// Writes PlayerPrefs out immediately, so the value is stored even if the process ends
			// soon after.
			PlayerPrefs.Save();
		}
    }
}
