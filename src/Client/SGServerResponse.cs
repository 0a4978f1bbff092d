/*
 * Defines two ISGServerResponse shapes. SGServerResponse reads "status", "reason" and "features"
 * from a reply and is ok only when status matches "ok". SGServerErrorResponse never reports ok and
 * has no features; the server service uses it to read a failed reply's "reason" code again.
 */
using System;

using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerErrorResponse : ISGServerResponse 
	{
		protected SGServerErrorResponse(){
			ErrorMessage = string.Empty;
		}
		
		public SGServerErrorResponse( int error ) {
			Error = error;
			ErrorMessage = string.Empty;
		}
		
		public SGServerErrorResponse( int error, string message ) {
			Error = error;
			ErrorMessage = message;
		}
		
		/// <summary>
		/// This constructor leaves Error at 0 and keeps only the exception's text.
		/// </summary>
		public SGServerErrorResponse( Exception ex ) {
			this.ErrorMessage = ex.ToString();
		}

		/// <summary>
		/// Only Error is bound to JSON; ErrorMessage has no JsonProperty, so under opt-in
		/// serialization it is not read from the reply.
		/// </summary>
		[JsonProperty("reason")]
		public int Error {
			get; protected set;
		}
		
		public string ErrorMessage {
			get; protected set;
		}
		
		[JsonIgnore]
		public RENNOTIA.SGKeyObjects Feature {
			get {
				return null;
			}
		}
		
		public bool IsOk {
			get {
				return false;
			}
		}
	}
	
	public class SGServerResponse : ISGServerResponse {
		
		public SGServerResponse (){}
		
		[JsonProperty(PropertyName = "status", Order = int.MinValue + 1)]
		private string Status { get; set; }
		
		[JsonProperty(PropertyName = "reason")]
		public int ErrorReason {
			get; set;
		}
		
		[JsonProperty("features")]
		public RENNOTIA.SGKeyObjects Feature {
			get; set;
		}
		
		public bool IsOk {
			get {
				// The comparison ignores case, so "OK" and "ok" both pass, while a missing status
				// gives false.
				return Status != null && Status.Equals ("ok", StringComparison.InvariantCultureIgnoreCase);
			}
		}
	}
}
