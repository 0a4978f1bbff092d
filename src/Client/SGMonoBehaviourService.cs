/*
 * Provides a MonoBehaviour-based service that a client registers in code rather than one added to
 * a GameObject in the editor. Awake rejects the component unless a global flag was set just before
 * it runs. Initialize stores the provider as both Provider and Client. The logging, Add, Broadcast
 * and Cancel helpers forward to that client without a null check, so they need Initialize first;
 * Remove is the exception. OnDestroy calls Dispose(false), which clears both references once and
 * marks the object disposed. Equality and hashing use the Id Guid.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

using IDisposable = System.IDisposable;

namespace RENNOTIA.Client
{
	[ExecuteInEditMode]
	public abstract class SGMonoBehaviourService : SGMonoBehaviour, ISGProvidableService
	{
		private ISGClient m_client;
		private ISGClient m_provider;
		private int m_referenceCount;
		private Guid m_id;

		protected ISGClient Client {
			get {
				return m_client;
			} private set {
				m_client = value;
			}
		}

		protected SGMonoBehaviourService ()
		{
		}

		protected virtual void Awake () {
			// The flag is a one-shot permit: code adding the component must set
			// AllowAddMonoBehaviourService to true right before, otherwise Awake throws with a
			// message pointing to ISGClient.Register.
			if(SGSingleton<SGGlobals>.Instance.AllowAddMonoBehaviourService == false) {
				throw new SGException(this.GetType().Name + " is a SGMonoBehaviourService and cannot be added to GameObjects in editor.  Please use  ISGClient.Register<" + this.GetType().Name + ">() in code instead!");
			}
			// Resetting the flag here makes the permit cover exactly one Awake; a second component
			// added without setting it again throws.
			SGSingleton<SGGlobals>.Instance.AllowAddMonoBehaviourService = false;
		}
		
		protected virtual void OnDestroy () {
			// Dispose(bool) does nothing different when disposing is true or false, so destroying
			// the object and calling Dispose clear the same references.
			Dispose(false);
		}

		public ISGClient Provider {
			get {
				return m_provider;
			}
			private set {
				m_provider = value;
			}
		}

		/// <summary>
		/// Serialized as "refCount" and hidden in the inspector; nothing in this class increments
		/// or decrements it.
		/// </summary>
		[HideInInspector, JsonProperty("refCount")]
		public int ReferenceCount {
			get {
				return m_referenceCount;
			} set {
				m_referenceCount = value;
			}
		}

		/// <summary>
		/// Provider and Client are set to the same object; overrides should call this first so the
		/// forwarding helpers have a client.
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
		/// The default priority uint.MaxValue is passed to the client unchanged.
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
		/// Unlike Add, this tolerates a released Client, e.g. after the base OnDestroy cleared it.
		/// </summary>
		public void Remove<U> (UnityAction<U> receiver) {
			if (this.Client != null) {
				this.Client.Remove<U>(receiver);
			}
		}

		//JsonReference
		public System.Guid Id { get { return m_id; } set { m_id = value; } }

		private bool disposed;
		public bool Disposed { get { return disposed; } set { disposed = value; } }

		public void Dispose () {
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing) {
			// This guard turns repeated calls into no-ops, for example an explicit Dispose
			// followed later by OnDestroy.
			if (Disposed) {
				return;
			}
			
			if (disposing) {
			}
			
			// Provider is cleared only when Client is non-null; Initialize sets both together, so
			// the two stay in step.
			if (this.Client != null) {
				Provider = null;
				this.Client = null;
			}

			Disposed = true;
		}

		public override bool Equals (object obj)
		{
			if(obj == null) {
				return false;
			}
			// Against any ISGJsonReference only the Ids are compared, so two distinct objects with
			// the same Guid count as equal; any other object falls back to base.Equals.
			if (typeof(ISGJsonReference).IsAssignableFrom(obj.GetType())) {
				return Id.Equals(((ISGJsonReference) obj).Id);
			} else {
				return base.Equals (obj);
			}
		}
		
		public override int GetHashCode ()
		{
			// The hash uses only Id, matching the Id-based branch of Equals.
			return this.Id.GetHashCode();
		}
	}
}
