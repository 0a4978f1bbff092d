/*
 * Provides a request base for slot-game calls. It adds "player", read from the client's current
 * player ID at serialization time, and a settable "game" to the fields the server service turns
 * into query pairs or endpoint placeholders.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

using RENNOTIA.Client;

namespace RENNOTIA.Client
{
	public class SGSlotGameServerRequest<T> : SGServerRequest<T> where T : SGServerResponse {
		[JsonProperty("player")]
		public int Player { 
			get {
				return this.Client.Player.ID;
			} 
		}
		[JsonProperty("game")]
		public int Game { get; set; }
	}
	
	public class SGSlotGameServerRequest : SGSlotGameServerRequest<SGServerResponse> {
	}
}
