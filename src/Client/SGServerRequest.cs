/*
 * Defines two parallel request bases implementing ISGServerRequest, one over SGAsyncRequest and
 * one over SGAsyncRequestObject. Each carries an endpoint template, an optional fake JSON reply, a
 * timeout (default 10) and a retry count (default 3) that the server service reads. The service
 * serializes a request and turns its JsonProperty members into URL query pairs. The high Order
 * values put platform and then cache_defeat after every other serialized member. Reset clears
 * Response so the same request object can be sent again.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGServerRequest<T> : SGAsyncRequest, ISGServerRequest where T : ISGServerResponse
	{
		[SerializeField]
		private string m_endpoint;
		[SerializeField]
		private TextAsset m_fakeJson;

		[SerializeField]
		public float m_timeout = 10f;
		[SerializeField]
		private int m_retries = 3;

		public virtual string EndPoint {
			get {
				return m_endpoint;
			} protected set {
				m_endpoint = value;
			}
		}

		public float Timeout { get { return m_timeout; } }

		public int Retries { get { return m_retries; } }

		/// <summary>
		/// Null means no per-request headers; the service then sends only its common header, if
		/// any.
		/// </summary>
		public virtual Dictionary<string,string> Header { get { return null; } }

		public virtual object PostData { get; set; }

		/// <summary>
		/// The setter discards any value, so in this variant the response type is always T.
		/// </summary>
		public Type ResponseType { get { return typeof(T); } set {} }

		public ISGServerResponse Response { get; set; }

		public TextAsset FakeJson { get { return m_fakeJson; } set { m_fakeJson = value; } }

		[JsonProperty("platform", Order=int.MaxValue - 1)]
		protected SGLegacyPlatform Platform {
			get {
				// This dereferences Client and its Device when the request is serialized, so the
				// request needs a client by the time the service builds its URL.
				return this.Client.Device.LegacyPlatform;
			}
		}
		
		[JsonProperty("cache_defeat", Order=int.MaxValue)]
		protected string CacheDefeat {
			get {
				// A new Guid on every read gives each serialization, and therefore each built URL,
				// a different query value, so a cached reply to an earlier URL is not reused.
				return Guid.NewGuid().ToString();
			}
		}
		public override void Reset ()
		{
			base.Reset ();
			Response = null;
		}
	}
	
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerRequestObject : SGServerRequest<SGServerResponse>
	{
	}
	
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGServerRequestObject<T> : SGAsyncRequestObject, ISGServerRequest where T : ISGServerResponse
	{
		[SerializeField]
		private string m_endpoint;
		[SerializeField]
		private TextAsset m_fakeJson;

		[SerializeField]
		public float m_timeout = 10f;
		[SerializeField]
		private int m_retries = 3;
		
		public SGServerRequestObject() {
			// Here ResponseType is a settable auto-property seeded with T, unlike the other
			// variant, whose setter ignores writes.
			ResponseType = typeof(T);
		}
		
		public virtual string EndPoint {
			get {
				return m_endpoint;
			} protected set {
				m_endpoint = value;
			}
		}

		public float Timeout { get { return m_timeout; } }

		public int Retries { get { return m_retries; } }

		public virtual Dictionary<string,string> Header { get { return null; } }

		public virtual object PostData { get; set; }

		public Type ResponseType { get; set; }

		public ISGServerResponse Response { get; set; }

		public TextAsset FakeJson { get { return m_fakeJson; } set { m_fakeJson = value; } }
		
		[JsonProperty("platform", Order=int.MaxValue - 1)]
		protected SGLegacyPlatform Platform {
			get {
				return this.Client.Device.LegacyPlatform;
			}
		}
		
		[JsonProperty("cache_defeat", Order=int.MaxValue)]
		protected string CacheDefeat {
			get {
				return Guid.NewGuid().ToString();
			}
		}
		public override void Reset ()
		{
			base.Reset ();
			Response = null;
		}
	}
}
