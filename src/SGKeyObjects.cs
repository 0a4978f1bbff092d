using UnityEngine;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

/// //////////////////////////////////////////////////////////////////////////////////////////
//  SGKeyObjects (Base Class for Key-Object Serializece Container Classes)
//      Custom container class for Json deserialization key-value sets
/// //////////////////////////////////////////////////////////////////////////////////////////
namespace RENNOTIA
{
    /// <summary>
    /// Custom container class for Json deserialization key-value sets.
    /// </summary>
    public class SGKeyObjects : Dictionary<string, SGKeyObject>
    {
        /// <summary>Creates a new SGKeyObjects.</summary>
        public SGKeyObjects()
        {

        }

        /// <summary>
        /// Has the specified type.
        /// </summary>
        /// <returns><c>true</c>, if key was hased, <c>false</c> otherwise.</returns>
        /// <param name="type">Type.</param>
        public bool Has(Type type)
        {
            // The type must have a JsonObject attribute, or reading Id throws; the key is that
            // attribute's Id, not the type name.
            string key = type.GetFirstCustomAttribute<JsonObjectAttribute>(false).Id;
            return ContainsKey(key);
        }

        /// <summary>
        /// Has the specified type.
        /// </summary>
        /// <returns><c>true</c>, if key was hased, <c>false</c> otherwise.</returns>
        public bool Has<T>() where T : SGKeyObject
        {
            return Has(typeof(T));
        }

        /// <summary>
        /// Gets the specified type.
        /// </summary>
        /// <returns>The specified type.</returns>
        /// <param name="type">Type.</param>
        public object Get(Type type)
        {
            string key = type.GetFirstCustomAttribute<JsonObjectAttribute>(false).Id;
            SGKeyObject value;
            if (TryGetValue(key, out value))
            {
                return value;
            }

            // A missing key gives null instead of throwing.
            return null;
        }

        /// <summary>
        /// Gets the specified type.
        /// </summary>
        /// <returns>The specified type.</returns>
        public T Get<T>() where T : SGKeyObject
        {
            string key = typeof(T).GetFirstCustomAttribute<JsonObjectAttribute>(false).Id;
            SGKeyObject value;
            if (TryGetValue(key, out value))
            {
                // An entry stored under this key but of a different type comes back as null.
                return value as T;
            }

            return default(T);
        }
    }
}
