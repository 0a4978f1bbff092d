/*
 * Broadcasts an object to the receivers added for its runtime type, each base type and each
 * interface. It runs them in priority order, with ties run in the order they were added. A
 * receiver can call Cancel on the same object to stop delivery to the rest. Broadcast then returns
 * false. The cancel mark lives in a set shared by all broadcasts.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace RENNOTIA
{
	/// <summary>
	/// Delivers a broadcast object to the receivers added for its runtime type, its base types and
	/// its interfaces, lower priority values first. A receiver may Cancel the object to stop the
	/// delivery.
	/// </summary>
	public class SGBroadcaster<T> : SGSingleton<T>, ISGBroadcaster
		where T : SGBroadcaster<T>
	{
		class Receiver
		{
			public Delegate Target;
			public uint Priority;
			/// <summary>
			/// Breaks ties between equal priorities, so they run in the order they were added.
			/// </summary>
			public long Order;
			public Action<object> Invoke;
		}

		Dictionary<Type, List<Receiver>> m_receivers = new Dictionary<Type, List<Receiver>>();
		HashSet<object> m_cancelled = new HashSet<object>();
		long m_order;

		public void Add<U>(UnityAction<U> receiver, uint priority = uint.MaxValue)
		{
			List<Receiver> list;
			if (!m_receivers.TryGetValue(typeof(U), out list))
			{
				list = new List<Receiver>();
				m_receivers.Add(typeof(U), list);
			}
			// The Invoke wrapper casts the object back to U. The default priority, uint.MaxValue,
			// sorts after every explicit priority.
			list.Add(new Receiver { Target = receiver, Priority = priority, Order = m_order++, Invoke = args => receiver((U)args) });
		}

		/// <summary>
		/// Returns false when a receiver cancelled the object, true otherwise.
		/// </summary>
		public bool Broadcast(object args)
		{
			if (args == null)
			{
				return true;
			}

			List<Receiver> receivers = new List<Receiver>();
			foreach (Type type in GetDeliveryTypes(args.GetType()))
			{
				List<Receiver> list;
				if (m_receivers.TryGetValue(type, out list))
				{
					receivers.AddRange(list);
				}
			}
			// Example: priorities 2, 2 and 0, added in that order, run as the third, then the
			// first, then the second.
			receivers.Sort((a, b) => a.Priority != b.Priority ? a.Priority.CompareTo(b.Priority) : a.Order.CompareTo(b.Order));

			// Clearing first means a Cancel made before this broadcast has no effect. The finally
			// block clears the mark even if a receiver throws.
			m_cancelled.Remove(args);
			try
			{
				foreach (Receiver receiver in receivers)
				{
					receiver.Invoke(args);
					if (m_cancelled.Contains(args))
					{
						return false;
					}
				}
			}
			finally
			{
				m_cancelled.Remove(args);
			}
			return true;
		}

		public void Cancel(object args)
		{
			if (args != null)
			{
				m_cancelled.Add(args);
			}
		}

		public void Remove<U>(UnityAction<U> receiver)
		{
			List<Receiver> list;
			if (m_receivers.TryGetValue(typeof(U), out list))
			{
				list.RemoveAll(r => r.Target.Equals(receiver));
			}
		}

		public void RemoveAll()
		{
			m_receivers.Clear();
		}

		public void RemoveAll<U>()
		{
			m_receivers.Remove(typeof(U));
		}

		static IEnumerable<Type> GetDeliveryTypes(Type type)
		{
			// The base chain ends at object, so a receiver added for object gets every broadcast.
			for (Type t = type; t != null; t = t.BaseType)
			{
				yield return t;
			}
			foreach (Type t in type.GetInterfaces())
			{
				yield return t;
			}
		}
	}
}
