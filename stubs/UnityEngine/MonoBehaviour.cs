// Stand-in for the Unity engine's MonoBehaviour: coroutines run by the host's frames.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			object[] args = method.GetParameters().Length == 0 ? new object[0] : new object[] { value };
			Coroutine c = StartCoroutine((IEnumerator)method.Invoke(this, args));
			c.m_methodName = methodName;
			return c;
		}

		public void StopCoroutine (IEnumerator routine)
		{
			Engine.StopCoroutines(this, c => c.m_routine == routine);
		}

		public void StopCoroutine (Coroutine routine)
		{
			Engine.StopCoroutines(this, c => c == routine);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.StopCoroutines(this, c => c.m_methodName == methodName);
		}

		public void StopAllCoroutines ()
		{
			Engine.StopCoroutines(this, c => true);
		}
	}
}
