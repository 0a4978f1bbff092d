/*
 * Counterpart of SGClientMonoBehaviour for objects that are not components, giving plain objects
 * client-backed logging, event broadcasting and coroutines. The constructor resolves the client of
 * type T from SGGlobals and takes its logger with no fallback, so logging needs both to be
 * present. Coroutine methods borrow the client's MonoBehaviour, so coroutines started here belong
 * to the client and end when it is destroyed.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Object = UnityEngine.Object;

namespace RENNOTIA.Client
{
	public class SGClientObject<T> : ISGLogging, ISGMonoBehaviour
		where T:class, ISGClient
	{
        /// <summary>
        /// Resolved once at construction, so an object built while GetClient returns null keeps a
        /// null Client and Logger.
        /// </summary>
        protected SGClientObject()
		{
			Client = SGSingleton<SGGlobals>.Instance.GetClient<T>();
			if(Client != null)
				Logger = Client.Logger;
		}
		
		T m_client;
		protected T Client
		{
			get{ return m_client; }
			private set{ m_client = value; }
		}
				
		#region Logging Utility

		ISGLogging m_logger;
		ISGLogging Logger{
			get{ return m_logger; }
			set{ m_logger = value; }
		}
		
		public void Log (string message)
		{
			Logger.Log (message);
		}
		
		public void Log (object obj)
		{
			Logger.Log (obj);
		}
		
		public void Log (LogLevel level, string message)
		{
			Logger.Log (level, message);
		}
		
		public void Log (LogLevel level, object obj)
		{
			Logger.Log (level, obj);
		}
		
		public void LogWarning (string message)
		{
			Logger.LogWarning (message);
		}
		
		public void LogWarning (object obj)
		{
			Logger.LogWarning (obj);
		}
		
		public void LogWarning (LogLevel level, string message)
		{
			Logger.LogWarning (level, message);
		}
		
		public void LogWarning (LogLevel level, object obj)
		{
			Logger.LogWarning (level, obj);
		}
		
		public void LogError (string message)
		{
			Logger.LogError (message);
		}
		
		public void LogError (object obj)
		{
			Logger.LogError (obj);
		}
		
		public void LogError (LogLevel level, string message)
		{
			Logger.LogError (level, message);
		}
		
		public void LogError (LogLevel level, object obj)
		{
			Logger.LogError (level, obj);
		}
		
		public void LogException (Exception ex)
		{
			Logger.LogException (ex);
		}
		
		public void LogException (LogLevel level, Exception ex)
		{
			Logger.LogException (level, ex);
		}
		
		#endregion
		#region Event Broadcast

		/// <summary>
		/// Unlike the component version, priority has no default and must be passed.
		/// </summary>
		public void Add<V> (UnityAction<V> receiver, uint priority)
		{
			Client.Add<V> (receiver, priority);
		}
		
		public bool Broadcast (object args)
		{
			return Client.Broadcast (args);
		}
		
		public void Remove<V> (UnityAction<V> receiver)
		{
			(Client as ISGBroadcaster).Remove(receiver);
		}
		
		#endregion
		#region IMonoBehaviour
		public Coroutine StartCoroutine (IEnumerator coroutine)
		{
			return Client.StartCoroutine (coroutine);
		}

		public Coroutine StartCoroutine (string coroutine, object value)
		{
			return Client.StartCoroutine(coroutine, value);
		}

		/// <summary>
		/// Must itself be run as a coroutine; it waits on the client's ParallelCoroutine, which is
		/// started on the client.
		/// </summary>
		public IEnumerator ParallelCoroutine (IEnumerable<IEnumerator> coroutines)
		{
			yield return StartCoroutine(Client.ParallelCoroutine(coroutines));
		}

		/// <summary>
		/// Stops every coroutine on the client, including ones not started through this object.
		/// </summary>
		public void StopAllCoroutines ()
		{
			Client.StopAllCoroutines();
		}

		/// <summary>
		/// Unity stops only the exact enumerator instance that was started, so keep that reference
		/// and pass it here.
		/// </summary>
		public void StopCoroutine (IEnumerator coroutine)
		{
			Client.StopCoroutine(coroutine);
		}
		
		public void StopCoroutine (string coroutine)
		{
			Client.StopCoroutine(coroutine);
		}
		#endregion
	}
}
