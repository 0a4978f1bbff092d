using System;
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA
{
	/// <summary>
	/// A key object that is also a record, so the registered instance is filled in place when it
	/// is read and raises OnUpdated.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGRecordKeyObject : SGKeyObject, ISGRecord
	{
		protected SGRecordKeyObject()
		{
			OnUpdated = new UnityEvent();
		}

		[JsonIgnore]
		public UnityEvent OnUpdated { get; private set; }

		/// <summary>
		/// Same as SGRecord: a new instance of the most derived type supplies the defaults.
		/// </summary>
		public virtual void ResetToDefaults()
		{
			object obj = Activator.CreateInstance(GetType(), true);
			JsonConvert.PopulateObject(JsonConvert.SerializeObject(obj), this);
			OnUpdated.Invoke();
		}
	}
}
