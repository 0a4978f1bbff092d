// Stand-in for the Unity engine's Object: names, destruction (at the end of the frame), fake null, Instantiate and Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;
		int m_id = ++s_nextId;
		string m_name;
		internal bool m_destroyed;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public HideFlags hideFlags { get; set; }

		public override string ToString ()
		{
			return name + " (" + GetType().Name + ")";
		}

		static bool IsNull (Object o)
		{
			return ReferenceEquals(o, null) || o.m_destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals (object other)
		{
			return other is Object ? this == (Object)other : (other == null && IsNull(this));
		}

		public override int GetHashCode ()
		{
			return m_id;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			if (IsNull(obj)) return;
			if (t > 0f) Engine.Later(t, () => Destroy(obj));
			else Engine.DestroyAtEndOfFrame(obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			// Unity honours this only for a root object or a component on one, and warns
			// otherwise; this stub instead marks the root of whatever hierarchy the target sits
			// in.
			if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate (Object original)
		{
			return Cloner.Clone(original, null);
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}
}
