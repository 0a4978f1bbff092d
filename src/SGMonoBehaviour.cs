using UnityEngine;
using System.Collections.Generic;

// ///////////////////////////////////////////////////////////////////
//  SGMonoBehaviour (Mono Behaviour Base)
//      An extention of just monobehaviours but one that lets us
//      manage some aspects like auto destruction releases
// ///////////////////////////////////////////////////////////////////
namespace RENNOTIA
{
    /// <summary>
    /// A base Monobehaviour that allows for some core extended features. 
    /// This allows for developers to add functions to a monobehaviour that may not otherwise be provided by something like Unity, or some
    /// other 3rd party asset or class.
    /// </summary>
    public class SGMonoBehaviour : MonoBehaviour, ISGMonoBehaviour
    {
        /// <summary>Creates a new SGMonoBehaviour object.</summary>
        public SGMonoBehaviour()
        {

        }

        /// <summary>
        /// Destroys the game object that this component is attached to.
        /// </summary>
        public void DestroyGameObject()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Convenience method that will iterate the given set of coroutines and start them all at the same time, running all of
        /// them including this one until they all finish.
        /// </summary>
        /// <param name="coroutines">Collection of coroutines to run in parallel.</param>
        public System.Collections.IEnumerator ParallelCoroutine(IEnumerable<System.Collections.IEnumerator> coroutines)
        {
            // The list is copied so that finished coroutines can be removed without changing the
            // caller's collection.
            List<System.Collections.IEnumerator> running = new List<System.Collections.IEnumerator>(coroutines);

            while (running.Count > 0)
            {
                for (int i = 0; i < running.Count; i++)
                {
                    // Each coroutine is advanced one step per frame, and what it yields is
                    // ignored, so nested waits such as WaitForSeconds do not delay it.
                    if (running[i].MoveNext() == false)
                    {
                        running.RemoveAt(i);
                        // The index is stepped back so that the item shifted into slot i is not
                        // skipped this frame.
                        i--;
                    }
                }

                // The loop always waits one frame after each pass, so even an empty set of
                // coroutines is never finished within the same frame.
                yield return null;
            }
        }

        /// <summary>
        /// Public wrapper for the protected call 'StartCoroutine'
        /// </summary>
        /// <param name="coroutine">The coroutine to start.</param>
        Coroutine ISGMonoBehaviour.StartCoroutine(System.Collections.IEnumerator coroutine)
        {
            return StartCoroutine(coroutine);
        }

        /// <summary>
        /// Public wrapper for the protected call 'StartCoroutine'
        /// </summary>
        /// <param name="coroutine">The coroutine to start.</param>
        /// <param name="value">Value.</param>
        Coroutine ISGMonoBehaviour.StartCoroutine(string coroutine, object value)
        {
            return StartCoroutine(coroutine, value);
        }

        /// <summary>
        /// Public wrapper for the protected call 'StopAllCoroutines'
        /// </summary>
        void ISGMonoBehaviour.StopAllCoroutines()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// Public wrapper for the protected call 'StopCoroutine'
        /// </summary>
        /// <param name="coroutine">Coroutine.</param>
        void ISGMonoBehaviour.StopCoroutine(System.Collections.IEnumerator coroutine)
        {
            StopCoroutine(coroutine);
        }

        /// <summary>
        /// Public wrapper for the protected call 'StopCoroutine'
        /// </summary>
        /// <param name="coroutine">Coroutine.</param>
        void ISGMonoBehaviour.StopCoroutine(string coroutine)
        {
            StopCoroutine(coroutine);
        }
    }
}
