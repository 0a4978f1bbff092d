/*
 * JSON serialization contract built on Newtonsoft.Json. It exposes its JsonSerializerSettings and
 * converts to and from strings in three ways: generically, by a runtime Type, or by filling an
 * existing instance through Popuplate.
 */
using UnityEngine;
using System;
using RENNOTIA.Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client
{
	public interface ISGSerializationService : IDisposable, ISGLogging, ISGService
	{
		JsonSerializerSettings SerializationSettings { get; }

		string Serialize(object obj);
		T Deserialize<T>(string obj);
		void Popuplate (object instance, string json);
		object Deserialize(string obj, Type type);
	}
}
