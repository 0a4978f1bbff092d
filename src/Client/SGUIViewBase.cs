/*
 * Builds a tree of UI views over a RectTransform hierarchy. It lets views be looked up by
 * GameObject name and pushes visibility, pausing and animator state changes down to nested views.
 * Awake caches components and then scans descendants to fill SubViews and SubViewsHash. AddSubView
 * and RemoveSubView change only the name index. Goto gathers one state-change coroutine per
 * animated view and runs them together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client {

public abstract class SGUIViewBase : SGMonoBehaviour {
#region Fields

	private GameObject m_gameObject;
	private RectTransform m_transform;
	private Animator m_animator;

	/// <summary>
	/// All descendant views found by RebuildSubviewHeirarchy, not only direct children; visibility,
	/// pause and transitions walk this list.
	/// </summary>
	protected List<SGUIViewBase> m_subViews;
	/// <summary>
	/// Groups views by GameObject name; a name maps to a non-empty list, and removing the last
	/// member drops the key.
	/// </summary>
	private Dictionary<string, List<SGUIViewBase>> m_subViewsHash;

	/// <summary>
	/// Animator hash of the bool parameter currently set true, so the next state change can clear
	/// it.
	/// </summary>
	private int m_currentState;

	private bool m_visible = true;

#endregion

#region Properties

	protected virtual bool IsVisible {
		get { return m_visible; }
	}

	protected virtual bool Visible {
		// The equality guard skips all work when nothing changes. Otherwise it toggles this
		// object's Graphics, sets direct children active or inactive, and recurses into every
		// subview.
		set {
			if (value != IsVisible) {
				m_visible = value;
				foreach (Graphic graphic in Graphics) {
					graphic.enabled = value;
				}
				for (int i = 0; i < Transform.childCount; ++i) {
					Transform.GetChild(i).gameObject.SetActive(value);
				}
				foreach (SGUIViewBase subview in SubViews) {
					subview.Visible = value;
				}
			}
		}
	}

	protected Graphic[] Graphics { get; private set; }

	public virtual bool IsPaused {
		get {
			return !enabled;
		}
		set {
			enabled = !value;
			if(Animator != null) {
				Animator.enabled = !value;
			}
		}
	}
	public virtual bool IsInTransition {
		get {
			return Animator != null && Animator.IsInTransition(0);
		}
	}

	protected GameObject GameObject {
		get { return m_gameObject; }
		private set { m_gameObject = value; }
	}

	protected RectTransform Transform {
		get { return m_transform; }
		private set { m_transform = value; }
	}

	protected Animator Animator {
		get { return m_animator; }
		set { m_animator = value; }
	}

	protected List<SGUIViewBase> SubViews {
		get { return m_subViews; }
		private set { m_subViews = value; }
	}

	protected Dictionary<string, List<SGUIViewBase>> SubViewsHash {
		get { return m_subViewsHash; }
		private set { m_subViewsHash = value; }
	}

	private int CurrentState {
		get { return m_currentState; }
		set { m_currentState = value; }
	}

#endregion

#region Methods

	protected virtual void Awake() {
		GameObject = gameObject;
		Transform = GetComponent<RectTransform>();
		Graphics = GetComponents<Graphic>();
		SubViewsHash = new Dictionary<string, List<SGUIViewBase>>();
		Animator = GetComponent<Animator>();
		// Starts with the hash of a null name, so the first QueueStateChange clears that parameter
		// rather than a real state's flag.
		CurrentState = Animator.StringToHash(null);

		RebuildSubviewHeirarchy();
	}

	/// <summary>
	/// Reparents the view and indexes it by name, so duplicate names share one group; SubViews
	/// itself is not updated.
	/// </summary>
	public virtual void AddSubView(SGUIViewBase subview, bool worldPositionStays = false) {
		subview.Transform.SetParent(Transform, worldPositionStays);

		List<SGUIViewBase> group;
		if(!SubViewsHash.TryGetValue(subview.name, out group)) {
			group = new List<SGUIViewBase>();
			SubViewsHash.Add(subview.name, group);
		}

		group.Add(subview);
	}

	public virtual SGUIViewBase GetSubView(string name) {
		return GetSubView<SGUIViewBase>(name);
	}

	public virtual T GetSubView<T>(string name) where T : SGUIViewBase {
		List<SGUIViewBase> group;
		if(SubViewsHash.TryGetValue(name, out group)) {
			// Returns the first view added under the name, or null when that view is not a T.
			return group[0] as T;
		}
		return null;
	}

	public virtual IEnumerable<SGUIViewBase> GetSubViews(string name) {
		foreach(SGUIViewBase subview in GetSubViews<SGUIViewBase>(name)) {
			yield return subview;
		}
	}

	public virtual IEnumerable<T> GetSubViews<T>(string name) where T : SGUIViewBase {
		List<SGUIViewBase> subviewGroup;
		if(SubViewsHash.TryGetValue(name, out subviewGroup)) {
			// The foreach casts each element to T, so a group holding another view type throws
			// InvalidCastException.
			foreach(T subview in subviewGroup)
			{
				yield return subview;
			}
		}
	}

	public virtual void RemoveSubView(SGUIViewBase subview, bool worldPositionStays = false) {
		subview.Transform.SetParent(null, worldPositionStays);

		List<SGUIViewBase> group;
		if(SubViewsHash.TryGetValue(subview.name, out group)) {
			group.Remove(subview);
			if(group.Count <= 0) {
				SubViewsHash.Remove(subview.name);
			}
		}
	}

	public virtual SGUIViewBase RemoveSubView(string name) {
		return RemoveSubView<SGUIViewBase>(name);
	}

	public virtual T RemoveSubView<T>(string name) where T : SGUIViewBase {
		T subview = null;

		List<SGUIViewBase> group;
		if(SubViewsHash.TryGetValue(name, out group)) {
			// Takes the first view in the group; when it is not a T, the cast yields null before
			// RemoveSubView is called.
			subview = group[0] as T;
			RemoveSubView(subview);
		}

		return subview;
	}

	public virtual IEnumerator Goto(string state) {
		List<IEnumerator> transitions = new List<IEnumerator>();
		// Only views with an Animator contribute a coroutine; an empty list still goes to
		// ParallelCoroutine.
		QueueTransitions(transitions, state);

		yield return StartCoroutine(ParallelCoroutine(transitions));
	}

	public void Pause() {
		if(!IsPaused) {
			IsPaused = true;
			if(Animator != null) {
				Animator.enabled = false;
			}
		}
		// Recursion runs even when this view was already paused, so nested views that were resumed
		// on their own are paused too.
		foreach(var subView in SubViews) {
			subView.Pause();
		}
	}

	public void Resume() {
		if(IsPaused) {
			IsPaused = false;
			if(Animator != null) {
				Animator.enabled = true;
			}
		}
		foreach(var subView in SubViews) {
			subView.Resume();
		}
	}

	protected virtual void QueueTransitions(List<IEnumerator> gathered, string state) {
		if(Animator != null) {
			gathered.Add(QueueStateChange(state));
		}
		foreach(SGUIViewBase subview in SubViews) {
			if(subview.Animator != null) {
				gathered.Add(subview.QueueStateChange(state));
			}
		}
	}

	protected virtual IEnumerator QueueStateChange(string state) {
		if(Animator != null) {
			int next = Animator.StringToHash(state);
			Animator.SetBool(next, true);
			// GetBool reads back false when the animator has no parameter of that name, so unknown
			// states change nothing.
			if(Animator.GetBool(next)) {
				Animator.SetBool(CurrentState, false);
				CurrentState = next;

				// Waits for the transition to begin, then for the target state to become current,
				// then for blending to finish. For example, Goto("Open") ends only once "Open" is
				// fully active on layer 0.
				while(!IsInTransition) {
					yield return null;
				}

				while(!Animator.GetCurrentAnimatorStateInfo(0).IsName(state)) {
					yield return null;
				}

				while(IsInTransition) {
					yield return null;
				}
			}
		}
	}

	protected virtual void RebuildSubviewHeirarchy() {
		List<SGUIViewBase> subviews = new List<SGUIViewBase>();
		// The result includes this component itself, hence the check against this below.
		GetComponentsInChildren(subviews);

		SubViews = new List<SGUIViewBase>();
		foreach(SGUIViewBase subview in subviews) {
			if(subview != this && subview.IsChildOf(this)) {
				SubViews.Add(subview);
			}
		}

		SubViewsHash = new Dictionary<string, List<SGUIViewBase>>();
		foreach(SGUIViewBase subview in SubViews) {
			List<SGUIViewBase> group;
			if(!SubViewsHash.TryGetValue(subview.name, out group)) {
				group = new List<SGUIViewBase>();
				SubViewsHash.Add(subview.name, group);
			}

			group.Add(subview);
		}
	}

	/// <summary>
	/// Walks up the transform parents, so this returns true for any descendant at any depth and for
	/// the view itself.
	/// </summary>
	protected virtual bool IsChildOf(SGUIViewBase parent) {
		RectTransform check = Transform;

		while(check != null) {
			if(check == parent.Transform) {
				return true;
			}

			check = check.parent as RectTransform;
		}

		return false;
	}
#endregion
}

}
