using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Process-wide holder for the active client, reached through SGSingleton.
	/// </summary>
	public class SGGlobals : SGSingleton<SGGlobals>
	{
		/// <summary>
		/// Will allow the SGSingleton class to create MonoBehaviours when calling the Instance if it doesn't exist.
		/// </summary>
		bool m_allowAddMonoBehaviourService;
		ISGClient m_client;

		protected SGGlobals() {

		}

		public bool AllowAddMonoBehaviourService {
			get {
				return m_allowAddMonoBehaviourService;
			}
			set {
				m_allowAddMonoBehaviourService = value;
			}
		}

		public ISGClient Client {
			get {
				return m_client;
			}
			set {
				m_client = value;
			}
		}

		// Dummy function to help AOT
		public void AOTDummy () {
			// Forces a concrete construction of SGGlobals so AOT platforms keep the constructor.
			// The instance is discarded.
			var testInstance = new SGGlobals ();
		}

		/// <summary>
		/// Returns null when no client is set or the stored client is not a T.
		/// </summary>
		public T GetClient<T>() where T : class, ISGClient {
			return (Client as T);
		}
	}
}
