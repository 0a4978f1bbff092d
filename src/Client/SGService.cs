/*
 * Provides a plain-object counterpart of SGMonoBehaviourService built on SGJsonReferenceObject.
 * Initialize stores the provider as both Provider and Client, and the logging and messaging
 * helpers forward to that client. Dispose clears both references once and marks the object
 * disposed. The finalizer calls Dispose(false) and the public Dispose suppresses finalization, so
 * the cleanup runs at most once.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

using IDisposable = System.IDisposable;

namespace RENNOTIA.Client
{
	public abstract class SGService : SGJsonReferenceObject, ISGProvidableService
	{
		protected ISGClient Client { get; private set; }

		/// <summary>
		/// Serialized as "refCount" and hidden in the inspector; nothing in this class changes it.
		/// </summary>
		[JsonProperty("refCount"), HideInInspector]
		private int m_referenceCount;

		/// <summary>
		/// The finalizer path does the same reference clearing as an explicit Dispose, because
		/// Dispose(bool) does nothing extra when disposing is true.
		/// </summary>
		~ SGService(){
			Dispose(false);
		}

		protected SGService () {

		}

		public ISGClient Provider {
			get {
				return m_provider;
			}
			private set {
				m_provider = value;
			}
		}

		public int ReferenceCount {
			get {
				return m_referenceCount;
			} set {
				m_referenceCount = value;
			}
		}
		private ISGClient m_provider;

		/// <summary>
		/// Overrides should call this first, since every helper below dereferences Client.
		/// </summary>
		public virtual void Initialize (ISGClient provider)
		{
			Provider = provider;
			this.Client = provider;
		}

		public virtual void StartService ()
		{
		}

		public virtual void Log(string message) {
			this.Client.Logger.Log(message);
		}
		public virtual void Log(object obj) {
			this.Client.Logger.Log(obj);
		}
		public virtual void Log(LogLevel level, string message) {
			this.Client.Logger.Log(level, message);
		}
		public virtual void Log(LogLevel level, object obj) {
			this.Client.Logger.Log(level, obj);
		}
		
		public virtual void LogWarning(string message) {
			this.Client.Logger.LogWarning(message);
		}
		public virtual void LogWarning(object obj) {
			this.Client.Logger.LogWarning(obj);
		}
		public virtual void LogWarning(LogLevel level, string message) {
			this.Client.Logger.LogWarning(level, message);
		}
		public virtual void LogWarning(LogLevel level, object obj) {
			this.Client.Logger.LogWarning(level, obj);
		}
		
		public virtual void LogError(string message) {
			this.Client.Logger.LogError(message);
		}
		public virtual void LogError(object obj) {
			this.Client.Logger.LogError(obj);
		}
		public virtual void LogError(LogLevel level, string message) {
			this.Client.Logger.LogError(level, message);
		}
		public virtual void LogError(LogLevel level, object obj) {
			this.Client.Logger.LogError(level, obj);
		}
		
		public virtual void LogException(Exception ex) {
			this.Client.Logger.LogException(ex);
		}
		public virtual void LogException(LogLevel level, Exception ex) {
			this.Client.Logger.LogException(level, ex);
		}

		/// <summary>
		/// This and the other helpers dereference Client with no check, so they need Initialize
		/// first and cannot be used once Dispose has cleared the client.
		/// </summary>
		public void Add<U> (UnityAction<U> receiver, uint priority = uint.MaxValue) {
			this.Client.Add<U>(receiver, priority);
		}

		public bool Broadcast (object args)
		{
			return this.Client.Broadcast(args);
		}

		public void Cancel (object args)
		{
			this.Client.Cancel(args);
		}

		/// <summary>
		/// Unlike the MonoBehaviour variant, Remove does not check for a null Client.
		/// </summary>
		public void Remove<U> (UnityAction<U> receiver) {
			this.Client.Remove<U>(receiver);
		}

		private bool disposed;
		public bool Disposed { get { return disposed; } set { disposed = value; } }

		public void Dispose () {
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing) {
			// This guard makes a second Dispose, or the finalizer after an explicit Dispose, a
			// no-op.
			if (Disposed) {
				return;
			}

			if (disposing) {
			}

			// Provider is cleared only when Client is set; Initialize always sets both together.
			if (this.Client != null) {
				Provider = null;
				this.Client = null;
			}

			Disposed = true;
		}
	}
}
