using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA
{
	/// <summary>
	/// Apart from ParallelCoroutine, these match MonoBehaviour signatures, so a MonoBehaviour
	/// subclass already provides them.
	/// </summary>
	public interface ISGMonoBehaviour
	{
		Coroutine StartCoroutine(IEnumerator coroutine);
		/// <summary>
		/// Only one argument can be passed, and it defaults to null.
		/// </summary>
		Coroutine StartCoroutine(string coroutine, object value = null);

		/// <summary>
		/// Execute multiple in parallel while still retaining a single coroutine Behaviour (preferred), rather than multiple StartCoroutine calls.
		/// Returned IEnumerator may be started with StartCoroutine (preferred)
		/// </summary>
		/// <param name="coroutines">The coroutine to execute</param>
		/// <returns>a singlular IEnumerator</returns>
		IEnumerator ParallelCoroutine(IEnumerable<IEnumerator> coroutines);
		void StopAllCoroutines();
		void StopCoroutine(IEnumerator coroutine);
		void StopCoroutine(string coroutine);
	}
}
