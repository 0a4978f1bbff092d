using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA
{
	/// <summary>
	/// A value that raises OnChanged with the new value whenever it changes. In JSON it is the
	/// plain value (see SGPropertyChangedEventConverter).
	/// </summary>
	[JsonConverter(typeof(SGPropertyChangedEventConverter))]
	public class SGPropertyChangedEvent<T>
	{
		public class SGPropertyChangedUnityEvent : UnityEvent<T> { }

		T m_value;

		public SGPropertyChangedEvent()
		{
			OnChanged = new SGPropertyChangedUnityEvent();
		}

		public T Value
		{
			get { return m_value; }
			set
			{
				if (!EqualityComparer<T>.Default.Equals(m_value, value))
				{
					m_value = value;
					OnChanged.Invoke(value);
				}
			}
		}

		public UnityEvent<T> OnChanged { get; private set; }

		public override string ToString()
		{
			return m_value == null ? string.Empty : m_value.ToString();
		}
	}
}
