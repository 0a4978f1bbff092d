/*
 * Gives an object a Guid Id, marked for opt-in Json.NET serialization and hidden from the Unity
 * inspector.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

namespace RENNOTIA
{
	[JsonObject(MemberSerialization.OptIn)]
	public interface ISGJsonReference
	{
		[JsonProperty, HideInInspector]
		Guid Id { get; set; }
	}
}
