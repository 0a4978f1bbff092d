using UnityEngine;
using System;
using Newtonsoft.Json;
using UnityEngine.Events;

/// ///////////////////////////////////////////////////////////////////////////////////////
//  SGRecord (Base Record Class)
//      Point that updates record for REST and monitors for changes
///////////////////////////////////////////////////////////////////////////////////////////
namespace RENNOTIA
{
    /// <summary>
    /// Base class to convenience implement server records that match the interface ISGRecord
    /// such as class members needed to know when to query the server for updates and such. Add
    /// new methods or properties as you need to use records with your servers.
    /// </summary>
    public abstract class SGRecord : ISGRecord
    {
        /// <summary>Creates a new SGRecord object and instantiates all members.</summary>
        public SGRecord()
        {
            OnUpdated = new UnityEvent();
        }

        /// <summary>An event that is called when OnUpdated gets called on the Web object.</summary>
        [JsonIgnore]
        public UnityEvent OnUpdated
        {
            get;
            private set;
        }

        public virtual void ResetToDefaults()
        {
            // A new instance of the most derived type supplies the default values. It must have a
            // public parameterless constructor.
            object obj = Activator.CreateInstance(GetType());
            string json = JsonConvert.SerializeObject(obj);
            // Populating from that JSON resets every serialized member while keeping this object's
            // identity and its OnUpdated listeners, which are not serialized.
            JsonConvert.PopulateObject(json, this);
            OnUpdated.Invoke();
        }
    }
}
