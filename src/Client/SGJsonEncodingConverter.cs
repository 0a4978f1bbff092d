using System;
using System.Text;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Writes a text Encoding as its web name, e.g. "utf-8", and reads it back from that name.
	/// </summary>
	public class SGJsonEncodingConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return typeof(Encoding).IsAssignableFrom(objectType);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			Encoding encoding = value as Encoding;
			if (encoding == null)
			{
				writer.WriteNull();
			}
			else
			{
				writer.WriteValue(encoding.WebName);
			}
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			string name = reader.Value as string;
			return string.IsNullOrEmpty(name) ? null : Encoding.GetEncoding(name);
		}
	}
}
