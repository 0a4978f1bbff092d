// Stand-in for the Unity engine's Transform: parenting, sibling order, lookup by path and plain position data.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; }
		public Quaternion localRotation { get; set; }

		public Transform ()
		{
			localScale = Vector3.one;
			localRotation = Quaternion.identity;
		}

		internal void CopyFrom (Transform other)
		{
			localPosition = other.localPosition;
			localScale = other.localScale;
			localRotation = other.localRotation;
			m_parent = other.m_parent;
			m_children = other.m_children;
			if (m_parent != null) m_parent.m_children[m_parent.m_children.IndexOf(other)] = this;
			foreach (Transform child in m_children) child.m_parent = this;
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}

		public Transform root
		{
			get { return m_parent == null ? this : m_parent.root; }
		}

		public void SetParent (Transform parent)
		{
			SetParent(parent, true);
		}

		/// <summary>
		/// The worldPositionStays argument is ignored, so the local position, scale and rotation
		/// never change; Unity, given true, recalculates them to keep the world pose.
		/// </summary>
		public void SetParent (Transform parent, bool worldPositionStays)
		{
			if (m_parent == parent) return;
			if (m_parent != null) m_parent.m_children.Remove(this);
			else Engine.RemoveRoot(gameObject);
			m_parent = parent;
			if (parent != null) parent.m_children.Add(this);
			else if (!gameObject.m_isAsset) Engine.AddRoot(gameObject);
			Engine.Refresh(gameObject);
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild (int index)
		{
			return m_children[index];
		}

		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.m_children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public bool IsChildOf (Transform parent)
		{
			for (Transform t = this; t != null; t = t.m_parent) if (t == parent) return true;
			return false;
		}

		public void SetSiblingIndex (int index)
		{
			// A root object keeps its place here, whereas Unity would reorder it among the scene's
			// root objects.
			if (m_parent == null) return;
			m_parent.m_children.Remove(this);
			m_parent.m_children.Insert(Mathf.Clamp(index, 0, m_parent.m_children.Count), this);
		}

		public void SetAsLastSibling ()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public IEnumerator GetEnumerator ()
		{
			return m_children.ToArray().GetEnumerator();
		}
	}
}
