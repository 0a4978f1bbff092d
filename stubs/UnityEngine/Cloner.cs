// Stand-in for the Unity engine's Instantiate: copies an object tree with its components' serialized fields; references inside the tree point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	static class Cloner
	{
		static readonly object s_skip = new object();

		internal static Object Clone (Object original, Transform parent)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null) return CloneAsset(original);
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool building = Engine.BuildingAsset;
			Engine.BuildingAsset = true;
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map.ToArray())
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			Engine.BuildingAsset = building;
			if (!building)
			{
				foreach (GameObject go in copy.SelfAndDescendants(true)) go.m_isAsset = false;
				if (parent != null) copy.transform.SetParent(parent, false);
				else Engine.AddRoot(copy);
				Engine.Refresh(copy);
			}
			else if (parent != null) copy.transform.SetParent(parent, false);
			return (Object)map[original];
		}

		static GameObject CopyTree (GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new Type[] { typeof(RectTransform) } : new Type[0]);
			map[source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.m_activeSelf = source.m_activeSelf;
			CopyProperties(source.transform, copy.transform);
			map[source.transform] = copy.transform;
			foreach (Component c in source.m_components.Skip(1))
			{
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.m_children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.m_parent = copy.transform;
				copy.transform.m_children.Add(childCopy.transform);
			}
			return copy;
		}

		static void CopyProperties (Transform from, Transform to)
		{
			foreach (PropertyInfo p in from.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (p.CanWrite && p.CanRead && p.PropertyType.IsValueType) p.SetValue(to, p.GetValue(from));
			}
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.localRotation = from.localRotation;
		}

		static Object CloneAsset (Object original)
		{
			Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
			CopyFields(original, copy, new Dictionary<object, object>());
			copy.name = original.name + "(Clone)";
			return copy;
		}

		internal static IEnumerable<FieldInfo> SerializedFields (Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
				}
			}
		}

		/// <summary>As the engine's serializer does, a serialized list, array, event or serializable class is never null.</summary>
		internal static void FillSerialized (object target)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				Type t = f.FieldType;
				if (f.GetValue(target) != null || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t) || t.IsAbstract) continue;
				if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) || typeof(UnityEventBase).IsAssignableFrom(t) || t.IsSerializable) f.SetValue(target, Activator.CreateInstance(t, true));
			}
		}

		static void CopyFields (object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
			{
				object value = CopyValue(f.GetValue(from), map);
				if (value != s_skip) f.SetValue(to, value);
			}
			if (from is Object) ((Object)to).name = ((Object)from).name;
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			if (from is Component) FillSerialized(to);
		}

		static object CopyValue (object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
			if (value is Object)
			{
				object copy;
				return map.TryGetValue(value, out copy) ? copy : value;
			}
			Type type = value.GetType();
			if (type.IsArray)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++) copy.SetValue(CopyValue(source.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && type.IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (value is UnityEventBase) return ((UnityEventBase)value).Copy(o => (Object)CopyValue(o, map));
			if (type.IsValueType) return value;
			if (!type.IsSerializable) return s_skip;
			// Nested serializable classes are copied to any depth here, unlike Unity's serializer,
			// which stops at a nesting depth of ten.
			object clone = Activator.CreateInstance(type, true);
			CopyFields(value, clone, map);
			return clone;
		}
	}
}
