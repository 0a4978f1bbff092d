/*
 * A Unity ScriptableObject that forwards logging and messaging to the global client of type T held
 * by the SGGlobals singleton. The client and the logger are both resolved on first use. If the
 * global client is not a T, or it has no logger, logging falls back to a new
 * SGUnityLoggingService. Every ISGLogging method passes its arguments straight to Logger. Add,
 * Broadcast and Remove go to Client, so they throw NullReferenceException when no T client is
 * available.
 */
using UnityEngine.Events;

namespace RENNOTIA.Client {
	public class SGClientScriptableObject<T> : UnityEngine.ScriptableObject, ISGLogging where T : class, ISGClient {
		T m_client = null;
		ISGLogging m_logger = null;

		protected T Client {
			get {
				if(m_client == null) {
					// GetClient returns null if the global client is not a T. Logging then falls
					// back to Unity logging.
					m_client = SGSingleton<SGGlobals>.Instance.GetClient<T>();
					if (m_client != null && m_client.Logger != null) {
						Logger = m_client.Logger;
					} else {
						Logger = new SGUnityLoggingService();
					}
				}
				return m_client;
			}
			set {
				// Setting a client does not set the logger; the logger is still resolved from the
				// globals on the first log call.
				m_client = value;
			}
		}

		ISGLogging Logger {
			get {
				if (m_logger == null) {
					// Resolving the logger also reloads m_client from the globals, so a client set
					// through the Client setter is replaced at that point.
					m_client = SGSingleton<SGGlobals>.Instance.GetClient<T>();
					if (m_client != null && m_client.Logger != null) {
						Logger = m_client.Logger;
					} else {
						Logger = new SGUnityLoggingService();
					}
				}
				return m_logger;
			}
			set {
				m_logger = value;
			}
		}

		#region ISGLogging implementation
		public void Log(string message) {
			Logger.Log(message);
		}

		public void Log(object obj) {
			Logger.Log(obj);
		}

		public void Log(LogLevel level, string message) {
			Logger.Log(level, message);
		}

		public void Log(LogLevel level, object obj) {
			Logger.Log(level, obj);
		}

		public void LogWarning(string message) {
			Logger.LogWarning(message);
		}

		public void LogWarning(object obj) {
			Logger.LogWarning(obj);
		}

		public void LogWarning(LogLevel level, string message) {
			Logger.LogWarning(level, message);
		}

		public void LogWarning(LogLevel level, object obj) {
			Logger.LogWarning(level, obj);
		}

		public void LogError(string message) {
			Logger.LogError(message);
		}

		public void LogError(object obj) {
			Logger.LogError(obj);
		}

		public void LogError(LogLevel level, string message) {
			Logger.LogError(level, message);
		}

		public void LogError(LogLevel level, object obj) {
			Logger.LogError(level, obj);
		}

		public void LogException(System.Exception ex) {
			Logger.LogException(ex);
		}

		public void LogException(LogLevel level, System.Exception ex) {
			Logger.LogException(level, ex);
		}
		#endregion

		/// <summary>
		/// The priority defaults to uint.MaxValue and is passed to Client.Add unchanged.
		/// </summary>
		public void Add<V>( UnityAction<V> receiver, uint priority = uint.MaxValue) {
			Client.Add(receiver, priority);
		}

		public bool Broadcast(object args) {
			return Client.Broadcast(args);
		}

		public void Remove<V>( UnityAction<V> receiver ) {
			Client.Remove(receiver);
		}
	}
}
