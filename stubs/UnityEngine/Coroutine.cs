// Stand-in for the Unity engine's coroutine: a stack of enumerators and what the top one waits for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_methodName;
		internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		internal bool m_waiting;
		internal object m_wait;
		int m_frame;
		float m_until;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_routine = routine;
			m_stack.Push(routine);
		}

		internal void Wait (object wait)
		{
			m_waiting = true;
			m_wait = wait;
			m_frame = Time.frameCount;
			if (wait is WaitForSeconds) m_until = Time.time + ((WaitForSeconds)wait).m_seconds;
		}

		internal bool Ready ()
		{
			if (Time.frameCount <= m_frame) return false;
			if (m_wait is WaitForSeconds) return Time.time >= m_until;
			if (m_wait is Coroutine) return ((Coroutine)m_wait).m_done;
			if (m_wait is CustomYieldInstruction) return !((CustomYieldInstruction)m_wait).keepWaiting;
			if (m_wait is AsyncOperation) return ((AsyncOperation)m_wait).isDone;
			if (m_wait is WWW) return ((WWW)m_wait).isDone;
			return true;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;

		public WaitForSeconds (float seconds)
		{
			m_seconds = seconds;
		}
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext ()
		{
			return keepWaiting;
		}

		public void Reset ()
		{
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
