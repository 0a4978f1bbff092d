using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// /////////////////////////////////////////////////////////////////////////////////////////////////////
//  SGRecordConverter (Json.NET JsonConverter)
//      When reading JSON file data, it will map instantiate new ISGRecord objects of the right type and fill their JSON values
// /////////////////////////////////////////////////////////////////////////////////////////////////////
namespace RENNOTIA
{
    /// <summary>
    /// Converter that will map the object type to a specific instance of the object when reading in JSON.
    /// </summary>
    public class SGRecordConverter : JsonConverter
    {
        /// <summary>Creates a new SGRecordConverter</summary>
        public SGRecordConverter()
        {
            // The map holds one shared instance per type, so reading JSON fills existing records
            // and never creates new ones.
            Map = new Dictionary<Type, ISGRecord>();
        }

        /// <summary>Record type map that is used when reading/writing class to json string.</summary>
        private Dictionary<Type, ISGRecord> Map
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

        /// <summary>Indexer.  Value returned is the value attached to the type key.</summary>
        /// <param name="type">The type.</param>
        /// <returns>The indexed value.</returns>
        public object this[Type type]
        {
            get
            {
                // An unregistered type throws KeyNotFoundException instead of returning null.
                return Map[type];
            }
        }

        /// <summary>Adds an instance of type to the map.</summary>
        /// <param name="type">Type of the object instance.</param>
        /// <param name="record">
        ///     (Optional) The object record to use or instantiate.
        ///                 If it is not provided, it will be created. If one does not exists, it will be instantiated with a
        ///                 default constructor.
        /// </param>
        /// <returns>Returns the record for the type.</returns>
        public ISGRecord Add(Type type, ISGRecord record = null)
        {
            // With no record given, this behaves as get-or-create, and calling it twice for the
            // same type returns the same instance.
            if (record == null)
            {
                if (Map.TryGetValue(type, out record) == false)
                {
                    // The true argument allows a non-public parameterless constructor to be used.
                    record = Activator.CreateInstance(type, true) as ISGRecord;
                    Map.Add(type, record);
                }
            }
            else
            {
                // An explicit record for a type that is already registered makes Dictionary.Add
                // throw, so an existing entry is never replaced silently.
                Map.Add(type, record);
            }

            return record;
        }

        /// <summary>Adds an instance of type to the map.</summary>
        /// <returns>Returns the record for the type.</returns>
        /// <param name="record">
        ///     (Optional) The record.
        /// </param>
        public T Add<T>(T record = null)
            where T : class, ISGRecord
        {
            return Add(typeof(T), record) as T;
        }

        /// <summary>Query if this instance has the given type.</summary>
        /// <param name="type">Type of object instance to check for.</param>
        /// <returns>true if type, false otherwise</returns>
        public bool Has(Type type)
        {
            return Map.ContainsKey(type);
        }

        /// <summary>Query if this instance has the given type.</summary>
        /// <returns>true if type, false otherwise</returns>
        public bool Has<T>()
            where T : class, ISGRecord
        {
            return Has(typeof(T));
        }

        /// <summary>Gets the record for the given type.</summary>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">Thrown when no record is registered for the type.</exception>
        public object Get(Type type)
        {
            return this[type];
        }

        /// <summary>Gets the record for the given type.</summary>
        public T Get<T>()
            where T : class, ISGRecord
        {
            return Get(typeof(T)) as T;
        }

        /// <summary>Removes the object type from the map.</summary>
        /// <param name="type">Type of object type to remove.</param>
        /// <returns>The object instance that was removed (or null).</returns>
        public object Remove(Type type)
        {
            ISGRecord record = null;
            if (Map.TryGetValue(type, out record))
            {
                Map.Remove(type);
            }
            return record;
        }

        /// <summary>Removes the object instance type from the map.</summary>
        /// <returns>The object instance that was removed (or null).</returns>
        public T Remove<T>()
        {
            // A missing type gives null, and casting that to a value type T throws.
            return (T)Remove(typeof(T));
        }

        /// <summary>Determines if this SGRecordConverter can convert the given object.</summary>
        public override bool CanConvert(Type objectType)
        {
            // Only types registered through Add are converted, so anything else is left to the
            // serializer's default handling.
            return Map.ContainsKey(objectType);
        }

        /// <summary>Writes the JSON representation of the object.</summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The value is re-serialized with this converter's Settings and written raw, using the
            // writer's current formatting.
            string json = JsonConvert.SerializeObject(value, writer.Formatting, this.Settings);
            writer.WriteRawValue(json);
        }

        /// <summary>Reads the JSON representation of the object.</summary>
        /// <exception cref="SGException">Thrown when a RENNOTIA exception error condition occurs.</exception>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            ISGRecord record;
            if (Map.TryGetValue(objectType, out record))
            {
                // The registered instance is filled in place, so anything holding a reference to
                // it sees the new data at once.
                serializer.Populate(reader, record);
                // Listeners are notified only after the whole object has been populated.
                record.OnUpdated.Invoke();
                return record;
            }

            // Only types that CanConvert accepted reach this method, so getting here means the
            // record was removed between those two calls.
            throw new SGException("Failed for find record for type \"" + objectType.Name + "\".");
        }
    }
}
