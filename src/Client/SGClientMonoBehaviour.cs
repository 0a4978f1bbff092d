/*
 * Base component that binds to the client of type T published in SGGlobals. Awake resolves the
 * client and adopts its logger, falling back to a new SGUnityLoggingService when the client or its
 * logger is missing. Every logging method then forwards to that logger, and the event methods
 * forward straight to the client. Subclasses that override Awake must call base.Awake before
 * logging, because Logger is null until it runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client
{
	public class SGClientMonoBehaviour<T> : SGMonoBehaviour, ISGLogging
		where T:class, ISGClient
	{
		#region Fields
		T m_client;
		ISGLogging m_logger;
		#endregion

		#region Unity Lifecycle
		/// <summary>
		/// Subclasses can replace the client found in Awake; the logger chosen there is not
		/// updated.
		/// </summary>
		protected T Client
		{
			get{ return m_client; }
			set{ m_client = value; } 
		}

		ISGLogging Logger{
			get{ return m_logger; }
			set{ m_logger = value; }
		}
		
		protected virtual void Awake ()
		{
			Client = SGSingleton<SGGlobals>.Instance.GetClient<T>();
			if(Client != null && Client.Logger != null)
				Logger = Client.Logger;
			else
				Logger = new SGUnityLoggingService ();
		}
		
		#endregion 
		#region ISGLogging Implementation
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
		/// Add, Broadcast and Remove use Client without a null check, so they need Awake to have
		/// found a client; otherwise they throw NullReferenceException.
		/// </summary>
		public void Add<V> (UnityAction<V> receiver, uint priority = uint.MaxValue)
		{
			Client.Add<V> (receiver, priority);
		}
		
		public bool Broadcast (object args)
		{
			return Client.Broadcast (args);
		}

		public void Remove<V> (UnityAction<V> receiver)
		{
			Client.Remove<V>(receiver);
		}
		
		#endregion

	}
}
