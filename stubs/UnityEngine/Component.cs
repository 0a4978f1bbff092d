// Stand-in for the Unity engine's Component: the way from a component to its object and the other components.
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

		/// <summary>
		/// Tags are compared as plain strings, with no check that the tag exists, unlike Unity,
		/// which reports an error for an undefined tag.
		/// </summary>
		public bool CompareTag (string tag)
		{
			return gameObject.tag == tag;
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T> (bool includeInactive = false)
		{
			return gameObject.GetComponentInChildren<T>(includeInactive);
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
	}
}
