using UnityEngine;
using System;
using Newtonsoft.Json;
using System.Reflection;

// ////////////////////////////////////////////////////////////////////////////////////////
//  SGPropertyChangedEventConverter (SGPropertyChangedEventConverter)
//      Converts a PropertyChangedEvent into JSON as if it was just an object itself.
// ////////////////////////////////////////////////////////////////////////////////////////
namespace RENNOTIA
{
    /// <summary>
    /// Converter that will ignore the object wrapper (from SGPropertyChangedEvent) and write the type value directly into the
    /// JSON for automatic serialization
    /// </summary>
    public class SGPropertyChangedEventConverter : JsonConverter
    {
        /// <summary>Creates a new SGPropertyChangedEventConverter.</summary>
        public SGPropertyChangedEventConverter()
        {
        }

        /// <summary>
        /// Determines if the type can be converted.  Returns 'true' if the type extends SGPropertyChangedEvent.
        /// </summary>
        /// <returns>The can convert.</returns>
        /// <param name="objectType">Object type.</param>
        public override bool CanConvert(Type objectType)
        {
            // Any closed form of SGPropertyChangedEvent<> matches, so a single converter instance
            // handles every wrapped value type.
            bool result = objectType.ExtendsGeneric(typeof(SGPropertyChangedEvent<>));
            return result;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="RENNOTIA.SGPropertyChangedEventConverter"/> can write JSON.
        /// Returns 'true' always.
        /// </summary>
        /// <value><c>true</c> if can write; otherwise, <c>false</c>.</value>
        public override bool CanWrite
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="RENNOTIA.SGPropertyChangedEventConverter"/> can read JSON.
        /// Returns 'true' always.
        /// </summary>
        /// <value><c>true</c> if can read; otherwise, <c>false</c>.</value>
        public override bool CanRead
        {
            get
            {
                return true;
            }
        }


        /// <summary>Writes the JSON representation of the object.</summary>
        /// <param name="writer">The Newtonsoft.Json.JsonWriter to write to.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // For a null value nothing is written, not even a JSON null, so the writer is left
            // without a value for the current property.
            if (value == null) { return; }

            PropertyInfo prop = value.GetType().GetProperty("Value");
            object val = prop.GetValue(value, null);

            // Only the inner Value is serialized, so the JSON shows the plain value with no
            // wrapper around it.
            serializer.Serialize(writer, val);
        }


        /// <summary>
        /// Reads the JSON representation of the object.
        /// </summary>
        /// <param name="reader">The Newtonsoft.Json.JsonReader to read from.</param>
        /// <param name="objectType">Object type.  The type of object being read. This is also the type of the object that is returned by this method.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A new wrapper is created only when the serializer supplies none; this needs a
            // parameterless constructor on objectType.
            if (existingValue == null)
            {
                existingValue = Activator.CreateInstance(objectType);
            }
            PropertyInfo prop = objectType.GetProperty("Value");

            // The current token is deserialized by the calling serializer into the Value type. For
            // example, a JSON 5 read into an int Value becomes 5, and object or array tokens are
            // read as whole values.
            prop.SetValue(existingValue, serializer.Deserialize(reader, prop.PropertyType), null);
            return existingValue;
        }
    }
}
