// Stand-in for the Unity engine's player loop: the host calls Frame(); it runs the magic methods (OnGUI too), coroutines, destruction, level loads and the quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer
		{
			public float due;
			public Action action;
			public MonoBehaviour owner;
			public string name;
		}

		static List<GameObject> s_roots = new List<GameObject>();
		static List<Coroutine> s_coroutines = new List<Coroutine>();
		static List<Timer> s_timers = new List<Timer>();
		static List<Object> s_destroyQueue = new List<Object>();
		static Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		static string s_levelToLoad;

		/// <summary>Set while the objects of an asset (a view document) are built: they get no lifecycle.</summary>
		public static bool BuildingAsset { get; set; }

		/// <summary>The host's builder of the start scene, run again by Application.LoadLevel.</summary>
		public static Action SceneBuilder { get; set; }

		public static bool QuitRequested { get; internal set; }

		public static void Start (string persistentDataPath, string dataPath)
		{
			Application.persistentDataPath = persistentDataPath;
			Application.dataPath = dataPath;
			Application.loadedLevelName = "Start";
			QuitRequested = false;
			PlayerPrefs.Load();
			Time.Reset();
			if (SceneBuilder != null) SceneBuilder();
		}

		/// <summary>Destroys every object and forgets every coroutine and timer.</summary>
		public static void Stop ()
		{
			foreach (GameObject go in s_roots.ToArray()) DestroyNow(go);
			s_coroutines.Clear();
			s_timers.Clear();
			s_destroyQueue.Clear();
			s_levelToLoad = null;
		}

		/// <summary>
		/// Unlike Unity's player loop, FixedUpdate is never called here, and OnGUI runs once per
		/// frame where Unity calls it several times, once for each layout and input event.
		/// </summary>
		public static void Frame ()
		{
			Time.Advance();
			foreach (Component c in LiveComponents().Where(c => !c.m_started).ToArray())
			{
				if (!c.m_live || c.m_started) continue;
				c.m_started = true;
				IEnumerator routine = Call(c, "Start", null) as IEnumerator;
				if (routine != null) StartCoroutine((MonoBehaviour)c, routine);
			}
			foreach (Component c in LiveComponents().Where(c => c.m_started).ToArray()) if (c.m_live) Call(c, "Update", null);
			foreach (Timer t in s_timers.Where(t => t.due <= Time.time).ToArray())
			{
				s_timers.Remove(t);
				if (t.name == null || t.owner != null) t.action();
			}
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (c.m_owner == null) c.m_done = true;
				if (!c.m_done) Step(c);
			}
			s_coroutines.RemoveAll(c => c.m_done);
			foreach (Component c in LiveComponents().Where(c => c.m_started).ToArray()) if (c.m_live) Call(c, "LateUpdate", null);
			foreach (Component c in LiveComponents().Where(c => c.m_started).ToArray()) if (c.m_live) Call(c, "OnGUI", null);
			foreach (Object o in s_destroyQueue.ToArray()) DestroyNow(o);
			s_destroyQueue.Clear();
			Input.EndFrame();
			if (s_levelToLoad != null)
			{
				string level = s_levelToLoad;
				s_levelToLoad = null;
				foreach (GameObject go in s_roots.Where(r => !r.m_dontDestroyOnLoad).ToArray()) DestroyNow(go);
				Application.loadedLevelName = level;
				if (SceneBuilder != null) SceneBuilder();
				// The argument is always 0 here; Unity passes the build index of the level that
				// was loaded.
				foreach (Component c in LiveComponents().ToArray()) Call(c, "OnLevelWasLoaded", 0);
			}
		}

		/// <summary>The application quits: the live components get OnApplicationQuit, and the host stops.</summary>
		internal static void Quit ()
		{
			QuitRequested = true;
			foreach (Component c in LiveComponents().ToArray()) Call(c, "OnApplicationQuit", null);
		}

		internal static void LoadLevel (string name)
		{
			s_levelToLoad = name;
		}

		internal static void AddRoot (GameObject go)
		{
			if (!s_roots.Contains(go)) s_roots.Add(go);
		}

		internal static void RemoveRoot (GameObject go)
		{
			s_roots.Remove(go);
		}

		internal static IEnumerable<GameObject> Roots ()
		{
			return s_roots.ToArray();
		}

		internal static IEnumerable<GameObject> AllObjects ()
		{
			return s_roots.ToArray().SelectMany(r => r.SelfAndDescendants(true));
		}

		static IEnumerable<Component> LiveComponents ()
		{
			return AllObjects().SelectMany(go => go.m_components).Where(c => c.m_live);
		}

		/// <summary>Brings the lifecycle of an object's tree in line with its active and enabled state: Awake, OnEnable, OnDisable.</summary>
		internal static void Refresh (GameObject root)
		{
			if (BuildingAsset || root.m_isAsset || root.m_destroyed) return;
			foreach (GameObject go in root.SelfAndDescendants(true).ToArray())
			{
				foreach (Component c in go.m_components.ToArray())
				{
					bool active = go.activeInHierarchy;
					if (c.m_destroyed) continue;
					if (active && !c.m_awoken)
					{
						c.m_awoken = true;
						Call(c, "Awake", null);
					}
					bool live = go.activeInHierarchy && !c.m_destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled);
					if (live && !c.m_live)
					{
						c.m_live = true;
						Call(c, "OnEnable", null);
					}
					else if (!live && c.m_live)
					{
						c.m_live = false;
						Call(c, "OnDisable", null);
						if (!go.activeInHierarchy && c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, r => true);
					}
				}
			}
		}

		internal static void DestroyAtEndOfFrame (Object obj)
		{
			if (!s_destroyQueue.Contains(obj)) s_destroyQueue.Add(obj);
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj.m_destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (GameObject o in go.SelfAndDescendants(true).Reverse().ToArray())
				{
					foreach (Component c in o.m_components.ToArray()) Dispose(c);
					o.m_destroyed = true;
				}
				if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
				s_roots.Remove(go);
				return;
			}
			Component component = obj as Component;
			if (component != null && component.m_gameObject != null)
			{
				// Destroying a Transform destroys its whole object here, whereas Unity refuses it
				// with an error and destroys nothing.
				if (component is Transform) DestroyNow(component.gameObject);
				Dispose(component);
				component.m_gameObject.m_components.Remove(component);
				return;
			}
			obj.m_destroyed = true;
		}

		static void Dispose (Component c)
		{
			if (c.m_live)
			{
				c.m_live = false;
				Call(c, "OnDisable", null);
			}
			if (c.m_awoken) Call(c, "OnDestroy", null);
			c.m_destroyed = true;
			if (c is MonoBehaviour)
			{
				StopCoroutines((MonoBehaviour)c, r => true);
				CancelLater((MonoBehaviour)c, null);
			}
		}

		internal static MethodInfo FindMethod (Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo method;
			if (!s_methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod);
				}
				s_methods[key] = method;
			}
			return method;
		}

		internal static object CallOn (Object o, string name)
		{
			return Call(o, name, null);
		}

		/// <summary>Calls a magic method by name, as the engine does; an exception is logged and the frame goes on.</summary>
		internal static object Call (Object c, string name, object arg)
		{
			MethodInfo method = FindMethod(c.GetType(), name);
			if (method == null) return null;
			try
			{
				return method.Invoke(c, method.GetParameters().Length == 0 ? new object[0] : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			Step(c);
			if (!c.m_done) s_coroutines.Add(c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (Coroutine c in s_coroutines.Where(c => c.m_owner == (object)owner && match(c))) c.m_done = true;
		}

		static void Step (Coroutine c)
		{
			while (true)
			{
				if (c.m_waiting && !c.Ready()) return;
				c.m_waiting = false;
				IEnumerator top = c.m_stack.Peek();
				try
				{
					if (!top.MoveNext())
					{
						c.m_stack.Pop();
						if (c.m_stack.Count == 0)
						{
							c.m_done = true;
							// As the engine does, a coroutine waiting on this one goes on in the same frame.
							foreach (Coroutine w in s_coroutines.Where(w => !w.m_done && w.m_waiting && w.m_wait == c).ToArray()) Step(w);
							return;
						}
						continue;
					}
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.m_done = true;
					return;
				}
				if (c.m_done) return;
				object current = top.Current;
				if (current is IEnumerator)
				{
					c.m_stack.Push((IEnumerator)current);
					continue;
				}
				c.Wait(current);
				return;
			}
		}

		internal static void Later (float time, Action action, MonoBehaviour owner = null, string name = null)
		{
			s_timers.Add(new Timer { due = Time.time + time, action = action, owner = owner, name = name });
		}

		internal static void CancelLater (MonoBehaviour owner, string name)
		{
			s_timers.RemoveAll(t => t.owner == (object)owner && (name == null || t.name == name));
		}
	}
}
