// Stand-in for the Unity engine's rendering, sound and animation components: they keep what is set; nothing is drawn or played, animations report no transition, and an animator's clip events (listed by its view document) fire the frame after their parameter is set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
		}

		public static Camera[] allCameras
		{
			get { return Object.FindObjectsOfType<Camera>(); }
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }
	}

	public sealed class Canvas : Behaviour
	{
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; }
		public bool interactable { get; set; }
		public bool blocksRaycasts { get; set; }

		public CanvasGroup ()
		{
			alpha = 1f;
			interactable = true;
			blocksRaycasts = true;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public void PlayOneShot (AudioClip clip) { }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; }
	}

	public struct AnimatorStateInfo
	{
		string m_name;

		internal AnimatorStateInfo (string name) { m_name = name; }

		public bool IsName (string name) { return m_name != null && m_name == name; }
	}

	public sealed class Animator : Behaviour
	{
		/// <summary>An animation event of the controller's clips, as a view document lists it: setting the parameter true plays a clip that ends by calling the method on the animator's object.</summary>
		[System.Serializable]
		public class ClipEvent
		{
			public string parameter;
			public string method;
		}

		static Dictionary<int, string> s_names = new Dictionary<int, string>();
		Dictionary<string, object> m_parameters = new Dictionary<string, object>();
		[SerializeField] List<ClipEvent> m_events = new List<ClipEvent>();
		string m_state;
		int m_stateFrame;

		void PlayClips (string parameter)
		{
			foreach (ClipEvent e in m_events.Where(e => e.parameter == parameter))
			{
				string method = e.method;
				Engine.Later(0f, () => { if (this != null && gameObject.activeInHierarchy) gameObject.SendMessage(method, null, SendMessageOptions.DontRequireReceiver); });
			}
		}

		public static int StringToHash (string name)
		{
			if (name == null) return 0;
			s_names[name.GetHashCode()] = name;
			return name.GetHashCode();
		}

		public void SetBool (string name, bool value) { m_parameters[name] = value; if (value) PlayClips(name); }
		/// <summary>A bool set by its hash (a view's state change) moves the animator into the state of that name; the transition lasts the frame it is set in.</summary>
		public void SetBool (int id, bool value)
		{
			string name;
			if (!s_names.TryGetValue(id, out name))
			{
				m_parameters[id.ToString()] = value;
				return;
			}
			SetBool(name, value);
			if (value)
			{
				m_state = name;
				m_stateFrame = Time.frameCount;
			}
		}
		public bool GetBool (string name) { object v; return m_parameters.TryGetValue(name, out v) && (bool)v; }
		public bool GetBool (int id) { string name; return s_names.TryGetValue(id, out name) ? GetBool(name) : GetBool(id.ToString()); }
		public void SetInteger (string name, int value) { m_parameters[name] = value; }
		public void SetTrigger (string name) { m_parameters[name] = true; PlayClips(name); }
		public void ResetTrigger (string name) { m_parameters.Remove(name); }
		public void Play (string stateName) { }
		public bool IsInTransition (int layer) { return m_state != null && m_stateFrame == Time.frameCount; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) { return new AnimatorStateInfo(m_state); }
	}

	public sealed class AnimationCurve
	{
		float m_start, m_end, m_startValue, m_endValue;

		public static AnimationCurve Linear (float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { m_start = timeStart, m_end = timeEnd, m_startValue = valueStart, m_endValue = valueEnd };
		}

		public float Evaluate (float time)
		{
			return m_end == m_start ? m_endValue : Mathf.Lerp(m_startValue, m_endValue, (time - m_start) / (m_end - m_start));
		}
	}
}

namespace UnityEngine
{
	public struct Matrix4x4
	{
		public Vector3 scale;

		public static Matrix4x4 Scale (Vector3 vector)
		{
			return new Matrix4x4 { scale = vector };
		}
	}

	public class Collision2D
	{
	}
}
