// Stand-in for the Unity engine's UnityEventBase: the persistent calls a view document wires and the listeners added at run time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);
	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2> (T0 arg0, T1 arg1, T2 arg2);

	[Serializable]
	public abstract class UnityEventBase
	{
		class PersistentCall
		{
			public Object target;
			public string method;
			public object argument;
		}

		List<PersistentCall> m_calls = new List<PersistentCall>();
		protected List<Delegate> m_listeners = new List<Delegate>();

		internal void AddPersistentListener (Object target, string method, object argument)
		{
			m_calls.Add(new PersistentCall { target = target, method = method, argument = argument });
		}

		internal UnityEventBase Copy (Func<Object, Object> map)
		{
			UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
			copy.m_calls = m_calls.Select(c => new PersistentCall { target = map(c.target), method = c.method, argument = c.argument }).ToList();
			return copy;
		}

		public void RemoveAllListeners ()
		{
			m_listeners.Clear();
		}

		protected void Invoke (object[] args)
		{
			foreach (PersistentCall call in m_calls.ToArray())
			{
				if (call.target == null) continue;
				// The method is picked by name alone, preferring one whose parameter count matches
				// the event's arguments; Unity looks up a persistent call's method by its recorded
				// argument type.
				MethodInfo method = call.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == call.method).OrderByDescending(m => m.GetParameters().Length == args.Length ? 1 : 0).First();
				int count = method.GetParameters().Length;
				object[] values = count == 0 ? new object[0] : count == args.Length && call.argument == null ? args : new object[] { Convert.ChangeType(call.argument, method.GetParameters()[0].ParameterType) };
				// A failing persistent call is logged and the rest still run; in Unity the
				// exception leaves Invoke and the later calls are skipped.
				try
				{
					method.Invoke(call.target, values);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
			}
			foreach (Delegate listener in m_listeners.ToArray()) listener.DynamicInvoke(args);
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener (UnityAction call) { m_listeners.Add(call); }
		public void RemoveListener (UnityAction call) { m_listeners.Remove(call); }
		public void Invoke () { Invoke(new object[0]); }
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener (UnityAction<T0> call) { m_listeners.Add(call); }
		public void RemoveListener (UnityAction<T0> call) { m_listeners.Remove(call); }
		public void Invoke (T0 arg0) { Invoke(new object[] { arg0 }); }
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener (UnityAction<T0, T1> call) { m_listeners.Add(call); }
		public void RemoveListener (UnityAction<T0, T1> call) { m_listeners.Remove(call); }
		public void Invoke (T0 arg0, T1 arg1) { Invoke(new object[] { arg0, arg1 }); }
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener (UnityAction<T0, T1, T2> call) { m_listeners.Add(call); }
		public void RemoveListener (UnityAction<T0, T1, T2> call) { m_listeners.Remove(call); }
		public void Invoke (T0 arg0, T1 arg1, T2 arg2) { Invoke(new object[] { arg0, arg1, arg2 }); }
	}
}
