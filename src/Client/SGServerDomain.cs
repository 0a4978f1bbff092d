/*
 * Holds a server address configured through JSON as a protocol, an optional subdomain and a
 * domain, and joins them into a base URL in Url().
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

using RENNOTIA.Client;

namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerDomain {
		[JsonProperty("Protocol", Order=0)]
		private string protocol;
		
		[JsonProperty("SubDomain", Order=1)]
		private string subDomain;
		
		[JsonProperty("Domain", Order=2)]
		private string domain;
		
		protected string Protocol { get { return protocol; } set { protocol = value; } }
		protected string SubDomain { get { return subDomain; } set { subDomain = value; } }
		protected string Domain { get { return domain; } set { domain = value; } }
		
		public string Url() 
		{
			return Protocol + "://" + (SubDomain != null ? SubDomain + "." : string.Empty) + Domain;
		}
	}
}
