// Stand-in for the Unity engine's GameObject: name, tag, active state, components and hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_dontDestroyOnLoad;
		internal bool m_isAsset;

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			tag = "Untagged";
			m_isAsset = Engine.BuildingAsset;
			Transform t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			Attach(t);
			if (!m_isAsset) Engine.AddRoot(this);
			foreach (Type c in components) if (c != typeof(RectTransform)) AddComponent(c);
		}

		/// <summary>
		/// Any string is taken as a tag and any int as a layer here; Unity throws for a tag that is
		/// not defined and rejects a layer outside 0 to 31 with an error.
		/// </summary>
		public string tag { get; set; }
		public int layer { get; set; }
		public bool isStatic { get; set; }

		public Transform transform
		{
			get { return (Transform)m_components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public bool activeInHierarchy
		{
			get { return m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			Engine.Refresh(this);
		}

		internal void Attach (Component c)
		{
			c.m_gameObject = this;
			c.name = name;
			m_components.Add(c);
		}

		public Component AddComponent (Type type)
		{
			if (type == typeof(RectTransform) && !(transform is RectTransform))
			{
				RectTransform rt = new RectTransform();
				rt.CopyFrom(transform);
				rt.m_gameObject = this;
				m_components[0] = rt;
				return rt;
			}
			// Unlike Unity, the types named by a RequireComponent attribute are not added along
			// with the component.
			Component c = (Component)Activator.CreateInstance(type, true);
			Cloner.FillSerialized(c);
			Attach(c);
			Engine.Refresh(this);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return m_components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_destroyed);
		}

		public T GetComponent<T> ()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component[] GetComponents (Type type)
		{
			return m_components.Where(c => type.IsInstanceOfType(c) && !c.m_destroyed).ToArray();
		}

		public T[] GetComponents<T> ()
		{
			return GetComponents(typeof(T)).Cast<T>().ToArray();
		}

		internal IEnumerable<GameObject> SelfAndDescendants (bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in transform.m_children.ToArray())
			{
				foreach (GameObject go in child.gameObject.SelfAndDescendants(includeInactive)) yield return go;
			}
		}

		public Component GetComponentInChildren (Type type, bool includeInactive = false)
		{
			return GetComponentsInChildren(type, includeInactive).FirstOrDefault();
		}

		public T GetComponentInChildren<T> (bool includeInactive = false)
		{
			return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		}

		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false)
		{
			return SelfAndDescendants(includeInactive).SelectMany(go => go.GetComponents(type)).ToArray();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options are ignored, and a message that no component receives passes silently;
			// Unity logs an error in that case under RequireReceiver, the default.
			foreach (Component c in m_components.ToArray()) Engine.Call(c, methodName, value);
		}

		public static GameObject Find (string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject root in Engine.Roots())
			{
				if (!root.activeInHierarchy) continue;
				if (path.Length > 1 || name.StartsWith("/"))
				{
					if (root.name != path[0]) continue;
					Transform t = root.transform.Find(string.Join("/", path.Skip(1)));
					if (path.Length == 1) return root;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				else
				{
					GameObject go = root.SelfAndDescendants(false).FirstOrDefault(o => o.name == name);
					if (go != null) return go;
				}
			}
			return null;
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.AllObjects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
