// Stand-in for the Unity engine's Component: the way from a component to its object and the other components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awoken;
		internal bool m_live;
		internal bool m_started;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return m_gameObject == null ? null : m_gameObject.transform; }
		}

		public override string name
		{
			get { return m_gameObject == null ? base.name : m_gameObject.name; }
			set { if (m_gameObject == null) base.name = value; else m_gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool CompareTag (string tag)
		{
			return gameObject.tag == tag;
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent(type);
		}

		public Component[] GetComponents (Type type)
		{
			return gameObject.GetComponents(type);
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T>();
		}

		public void GetComponents<T> (List<T> results)
		{
			gameObject.GetComponents(results);
		}

		public Component GetComponentInChildren (Type type, bool includeInactive = false)
		{
			return gameObject.GetComponentInChildren(type, includeInactive);
		}

		public T GetComponentInChildren<T> (bool includeInactive = false)
		{
			return gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren(type, includeInactive);
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void GetComponentsInChildren<T> (List<T> results)
		{
			results.Clear();
			results.AddRange(GetComponentsInChildren<T>());
		}

		public Component GetComponentInParent (Type type)
		{
			return gameObject.GetComponentInParent(type);
		}

		public T GetComponentInParent<T> ()
		{
			return gameObject.GetComponentInParent<T>();
		}

		public T[] GetComponentsInParent<T> (bool includeInactive = false)
		{
			return gameObject.GetComponentsInParent<T>(includeInactive);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}
}
