using Newtonsoft.Json;
using System.Collections.Generic;


namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Only members marked JsonProperty are read or written, since serialization is opt-in; a new
    /// field needs the attribute to round-trip.
    /// </summary>
    [JsonObject("gifts", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSGiftRequestsData : SGRecordKeyObject
    {

        /// <summary>
        /// Parameterless constructor so the JSON deserializer can create the object.
        /// </summary>
        public QHSGiftRequestsData() { }
        
        // Get availables gift for this day
        [JsonProperty("gifts_available_today")]
        public int GiftsAvailable { get;  set; }

        // gifts credits to collect    
        [JsonProperty("gifts_credits_to_collect")]
        public long TotalGiftsCreditCollected { get;  set; }

        // Already gifted friends today
        [JsonProperty("already_gifted_ids")]
		public string[] AlreadyGiftedFriends { get;  set; }

		// Already asked for help friends today
        [JsonProperty("already_asked_for_help_ids")]
		public string[] AlreadyAskedForHelpFriends { get;  set; }

        // List of players that sent us a gift
        [JsonProperty("pending")]
        public QHSGiftData[] Gifts { get;  set; }

        // List of players that we can send a help request
        [JsonProperty("pending_asked_for_help")]
        public QHSAskedForHelpData[] AskedForHelpFriends { get;  set; }

	}
}
