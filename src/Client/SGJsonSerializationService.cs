/*
 * Builds one JsonSerializerSettings in the constructor and uses it for every call, so all of the
 * client's JSON shares the same converters.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Json.NET serialization with one set of settings. They carry this service's records (an
	/// SGRecordConverter, shared through SGUtils.RecordsConverter), the server's key objects
	/// (SGKeyObjectsConverter), property-changed values and enums written by name.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGJsonSerializationService : SGService, ISGSerializationService
	{
		JsonSerializerSettings m_serializationSettings;

		protected SGJsonSerializationService()
		{
			SGRecordConverter records = new SGRecordConverter();
			// Stored on the SGUtils singleton, so code elsewhere uses this same converter
			// instance.
			SGSingleton<SGUtils>.Instance.RecordsConverter = records;

			SGKeyObjectsConverter keyObjects = new SGKeyObjectsConverter();

			m_serializationSettings = new JsonSerializerSettings();
			// Allows types with only a non-public parameterless constructor to be created while
			// reading.
			m_serializationSettings.ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor;
			m_serializationSettings.Converters.Add(records);
			m_serializationSettings.Converters.Add(keyObjects);
			m_serializationSettings.Converters.Add(new SGPropertyChangedEventConverter());
			m_serializationSettings.Converters.Add(new StringEnumConverter());
			// Set after all converters are added, and it is the same settings object, so the
			// key-object converter sees the full list.
			keyObjects.Settings = m_serializationSettings;
		}

		public JsonSerializerSettings SerializationSettings
		{
			get { return m_serializationSettings; }
		}

		public string Serialize(object obj)
		{
			return JsonConvert.SerializeObject(obj, SerializationSettings);
		}

		public T Deserialize<T>(string obj)
		{
			return JsonConvert.DeserializeObject<T>(obj, SerializationSettings);
		}

		public object Deserialize(string obj, Type type)
		{
			return JsonConvert.DeserializeObject(obj, type, SerializationSettings);
		}

		public void Popuplate(object instance, string json)
		{
			// Fills an existing instance instead of creating one, using the same settings.
			JsonConvert.PopulateObject(json, instance, SerializationSettings);
		}
	}
}
