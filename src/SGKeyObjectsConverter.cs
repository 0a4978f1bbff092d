using UnityEngine;
using System;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Reflection;

// /////////////////////////////////////////////////////////////////////////////////////////////////////
//  SGKeyObjectsConverter (Json.NET JsonConverter)
//      When reading JSON file data, it will instantiate new SGKeyObject types and allow Json serialization of those types.
// /////////////////////////////////////////////////////////////////////////////////////////////////////
namespace RENNOTIA
{
    /// <summary>Converter that will map keys to specific SGKeyObject child types when reading and save the SGKeyObject to the JSON.</summary>
    public class SGKeyObjectsConverter : JsonConverter
    {
        /// <summary>Creates a new SGKeyObjectsConverter and builds its type maps.</summary>
        public SGKeyObjectsConverter()
        {
            CreateMap();
        }

        /// <summary>SGKeyObject type map that is used when reading/writing class to json string.</summary>
        protected Dictionary<string, Type> Map
        {
            get;
            set;
        }

        /// <summary>Reverse map of type to key used for writing keys.</summary>
        protected Dictionary<Type, string> ReverseMap
        {
            get;
            set;
        }

        /// <summary>JSON Serialization settings to use.</summary>
        public JsonSerializerSettings Settings
        {
            get;
            set;
        }

        /// <summary>Creates all the hash tables needed by reading each type's attribute.</summary>
        /// <exception cref="SGException">Thrown when either no attribute is found, or a duplicate key is found is found.</exception>
        protected void CreateMap()
        {
            // Both maps are rebuilt from scratch, so calling this again drops every earlier
            // registration before scanning the types afresh.
            this.Map = new Dictionary<string, Type>();
            this.ReverseMap = new Dictionary<Type, string>();

            // Every concrete SGKeyObject type found here must carry a JsonObject attribute with a
            // unique, non-empty Id, or construction of the converter throws.
            foreach (Type type in typeof(SGKeyObject).EnumerateAssinableClasses())
            {
                // get the attribute
                if (type.IsAbstract == false)
                {
                    JsonObjectAttribute jsonObject = type.GetFirstCustomAttribute<JsonObjectAttribute>(false) as JsonObjectAttribute;
                    if (jsonObject == null)
                    {
                        throw new SGException(type.Name + " does not specify a JsonObject Attribute with a name. All SGKeyObject types must have a JsonObjectAttribute with a unique Id!");
                    }

                    // get the id and check it
                    string id = jsonObject.Id;
                    if (string.IsNullOrEmpty(id) == false)
                    {
                        // A duplicate Id throws rather than overwriting, so two types can never
                        // share a key and the reverse map stays one to one.
                        if (this.Map.ContainsKey(id) == false)
                        {
                            // add to maps
                            this.Map.Add(id, type);
                            this.ReverseMap.Add(type, id);
                        }
                        else
                        {
                            throw new SGException("Two or more SGKeyObject found with the same Id \"" + id + "\"!  Types \"" + type.Name + "\", \"" + this.Map[id].Name + "\".");
                        }
                    }
                    else
                    {
                        throw new SGException("Type \"" + type.Name + "\" must have a non-null non-empty Id that is unique between all SGKeyObject.");
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether or not this JsonConverter can deserialize the object with the given objectType.
        /// </summary>
        /// <param name="objectType">Object type.</param>
        public override bool CanConvert(Type objectType)
        {
            return typeof(SGKeyObjects).IsAssignableFrom(objectType);
        }

        /// <summary>Writes the JSON representation of the object.</summary>
        /// <param name="writer">The Newtonsoft.Json.JsonWriter to write to.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A value that is not an SGKeyObjects makes keyObjects null, and the foreach below
            // then throws.
            SGKeyObjects keyObjects = value as SGKeyObjects;
            writer.WriteStartObject();
            foreach (KeyValuePair<string, SGKeyObject> kvp in keyObjects)
            {
                // write the key
                writer.WritePropertyName(kvp.Key);

                // if the value is an convertible type, just write the value to the converter - otherwise convert the object instaed
                if (kvp.Value.GetType().ExtendsGeneric(typeof(SGConvertibleKeyObject<>)))
                {
                    Type convertibleType = kvp.Value.GetType();
                    PropertyInfo prop = convertibleType.GetProperty("Value");

                    writer.WriteValue(prop.GetValue(kvp.Value, null));
                }
                else
                {
                    // The nested object is serialized with this converter's Settings, not the
                    // calling serializer's settings.
                    writer.WriteRawValue(JsonConvert.SerializeObject(kvp.Value, Newtonsoft.Json.Formatting.None, this.Settings));
                }
            }
            writer.WriteEndObject();
        }

        /// <summary>
        /// Reads the JSON representation of the object.
        /// </summary>
        /// <param name="reader">The Newtonsoft.Json.JsonReader to read from.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>The SGKeyObjects read from the JSON.</returns>
        /// <exception cref="SGException">Thrown when a RENNOTIA exception error condition occurs.</exception>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The whole object is loaded first so that each property can be looked at by key
            // before its type is chosen.
            JObject jsonObject = JObject.Load(reader);
            SGKeyObjects keyObjects = new SGKeyObjects();

            foreach (KeyValuePair<string, JToken> kvp in jsonObject)
            {
                // The token is turned back into text, so nested objects are parsed a second time
                // by DeserializeObject and scalars go through Convert.ChangeType.
                string value = kvp.Value.ToString();
                Type valueType = typeof(object);
                // On a miss, TryGetValue sets valueType to null, not object, so the ExtendsGeneric
                // call below then receives null.
                if (this.Map.TryGetValue(kvp.Key, out valueType) == false)
                {
                    Debug.LogWarning("Unable to map object key \"" + kvp.Key + "\" to an object type.  Please ensure there is an object type with a JsonObject attribute with 'id' = \"" + kvp.Key + ".");
                }

                // if it's a convertible type, just do a convert to the value type and store that.
                if (valueType.ExtendsGeneric(typeof(SGConvertibleKeyObject<>)))
                {
                    PropertyInfo prop = valueType.GetProperty("Value");
                    SGKeyObject valueObj = null;
                    // When a shared record is registered for this type, that instance is updated
                    // in place and stored, so every key-object of this type refers to the same
                    // object.
                    if (SGSingleton<SGUtils>.Instance.RecordsConverter.Has(valueType))
                    {
                        valueObj = SGSingleton<SGUtils>.Instance.RecordsConverter[valueType] as SGKeyObject;
                        prop.SetValue(valueObj, Convert.ChangeType(value, prop.PropertyType), null);
                    }

                    if (valueObj == null)
                    {
                        // Without a registered record, the type must have a constructor that takes
                        // the converted Value as its only argument.
                        valueObj = Activator.CreateInstance(valueType, Convert.ChangeType(value, prop.PropertyType)) as SGKeyObject;
                    }

                    keyObjects.Add(kvp.Key, valueObj);
                }
                else
                {
                    keyObjects.Add(kvp.Key, JsonConvert.DeserializeObject(value, valueType, Settings) as SGKeyObject);
                }
            }

            return keyObjects;
        }
    }
}
