/*
 * Defines the request and response for a UUID/config call. The request uses NewUserEndpoint when
 * the device has no UUID and ReturningUserEndpoint otherwise. It serializes the device UUID,
 * version, repository, branch, slot asset version and manifest revision as query fields. The
 * response carries the player and an asset manifest and exposes the player's UUID through the
 * manifest-update and UUID event interfaces it implements, so it can be handled as those events
 * when the service broadcasts it.
 */
using System;

using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

using RENNOTIA.Client;

namespace RENNOTIA.Client
{
	public class SGUUIDConfigServerResponse : SGServerResponse, ISGAssetServiceManifestUpdateEvent, ISGUUIDEvent
	{
		[JsonProperty("player")]
		public RENNOTIA.Client.SGPlayer Player { get; private set; }

		[JsonProperty("manifest")]
		public SGAssetServiceManifest Manifest { get; private set; }

		/// <summary>
		/// Null when the reply has no player.
		/// </summary>
		public string UUID { get { return Player != null ? Player.UUID : null; } }
	}
	
	public class SGUUIDConfigServerRequest<T> : SGServerRequest<T> where T : SGUUIDConfigServerResponse {
		[SerializeField]
		protected string NewUserEndpoint;
		[SerializeField]
		protected string ReturningUserEndpoint;

		public override string EndPoint  {
			get {
				// Both a null and an empty UUID count as a new user.
				if(string.IsNullOrEmpty(this.Client.Device.UUID))
				{
					return NewUserEndpoint;
				}
				
				return ReturningUserEndpoint;
			}
		}

		[JsonProperty("uuid")]
		public string UUID { 
			get { 
				return	this.Client.Device.UUID; 
			} 
		}

		[JsonProperty("version")]
		protected string Version {
			get {
				// Dots are stripped, e.g. "1.2.3" is sent as "123".
				return this.Client.Version.Replace(".", string.Empty);
			}
		}

		[JsonProperty("repository")]
		protected string Fork {
			get {
				return this.Client.Fork;
			}
		}

		[JsonProperty("branch")]
		protected string Branch {
			get {
				return this.Client.Branch;
			}
		}

		[JsonProperty("slot_version")]
		protected string SlotVersion {
			get {
				return this.Client.Slots.SlotAssetVersion;
			}
		}

		[JsonProperty("revision")]
		protected int Revision {
			get {
				return this.Client.Assets.ManifestRevision;
			}
		}
	}
	
	public class SGUUIDConfigServerRequest : SGUUIDConfigServerRequest<SGUUIDConfigServerResponse> {
	}

}
