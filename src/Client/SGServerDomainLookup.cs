/*
 * Gives an environment-keyed lookup of SGServerDomain values; LookupValue just defers to the base
 * resolution for the given environment.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

using RENNOTIA.Client;

namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerDomainLookup : SGEnvironmentLookup<SGServerDomain> {
		public override SGServerDomain LookupValue (SGEnvironment env)
		{
			return base.LookupValue (env);
		}
	}
}
